/*
 * Runs the utility panels of a form: batch conversion of a folder's files, a builder for an
 * ordered list of MARC field arguments that is saved to and loaded from text files, and a merge
 * wizard with text-matching helpers. DoBatch reads a folder and an extension filter from text
 * boxes and picks the XSLT engine from settings. It then either passes the folder to the engine's
 * BatchProcess, or loops over the files itself using the function records BuildList stored in
 * sortedList, or runs an editor task on each file. Results go to a processed_files subfolder, and
 * failed file paths are collected and shown in a results window. BuildList must fill cmb_Functions
 * and sortedList before DoBatch can look a selection up, and the rec_count field drives the status
 * label through objMARC_UpdateStatus.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mengine60;
using System.Text.RegularExpressions;

namespace MarcEdit
{
	public partial class frmUtilities : System.Windows.Forms.Form
	{
		/// <summary>
		/// Takes the source folder from txt_BSource and a semicolon-separated extension list from
		/// txt_BFile. With ck_bTask cleared it converts files using the function selected in
		/// cmb_Functions. With ck_bTask checked it treats the selected entry as a task and runs it
		/// on each file in an editor control. Success counts end up in the glret field; lret holds
		/// the result of the latest call.
		/// </summary>
		private void DoBatch()
		{
            string strDir;
            string extensions;

            strDir = txt_BSource.Text;
            extensions = txt_BFile.Text;

            string xsltdoc = "";
            string strDest = "";
            int lret=0;
            // This local shadows the rec_count field. The out parameters of the engine calls write
            // to this local, while the field reset below is the one objMARC_UpdateStatus
            // increments for the status label.
            int rec_count;
            bool remote_query = false;

            this.rec_count = 0;

            this.objMARC.local_TempPath = cglobal.mglobal.GetTempPath();

// Clears the engine's cancel flag so that a cancel from an earlier run does not stop this run at
// the first file; both per-file loops check this flag before each file.
objMARC.b_CancelEvent = false;
            string engine = "";
            // The xslt_engine setting defaults to "msxml" and is lowercased before comparing, so
            // "Saxon" or "SAXON" selects Saxon and any other value selects MSXML.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml", ref engine);
            string etemp =engine.ToLower();
            if (etemp == "saxon"){
                this.objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
            }
            else
            {
                this.objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
            }

            // Cleared means conversion through the selected function; checked means task
            // processing in the else branch further down.
            if (ck_bTask.Checked == false)
            {
                try
                {
                    // Indexes 0 to 3 are mapped by position to fixed engine batch functions. Any
                    // other index is looked up by its displayed text in sortedList, which decides
                    // the conversion per file.
                    switch (cmb_Functions.SelectedIndex)
                    {
                        //Batch process based on the selected function
                        //since we are going to have a user-definable list...
                        //I am going to hardcode the values into these, this way
                        //the config file cannot be modified...and our code won't
                        //have to maintain complicated joins to the values

                        case 0: //MARC Tags to ASCII
                            // The engine's return value is added to the running total in glret
                            // rather than replacing it.
                            lret = this.objMARC.BatchProcess(ref strDir, ref extensions, mengine60.mengine60.BATCH_FUNCTIONS.MARC_MNEMONIC, out rec_count, this.ckBatchProcessSubfolders.Checked);
                            glret += lret;
                            break;

                        case 1: //MARC in XML to MARC
                            lret = this.objMARC.BatchProcess(ref strDir, ref extensions, mengine60.mengine60.BATCH_FUNCTIONS.MARCXML_MARC, out rec_count, this.ckBatchProcessSubfolders.Checked);
                            glret += lret;
                            break;

                        case 2: //MARC to MARC in XML
                            lret = this.objMARC.BatchProcess(ref strDir, ref extensions, mengine60.mengine60.BATCH_FUNCTIONS.MARC_MARCXML, out rec_count, this.ckBatchProcessSubfolders.Checked);
                            glret += lret;
                            break;

                        case 3: //MARC to MODS
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xsltdoc);
                            string use_sax = "";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref use_sax);
                            // With marcxml_sax at its default "1", the stylesheet path is blanked
                            // and an empty string goes to BatchProcess; only another value passes
                            // the configured marcxml stylesheet.
                            if (use_sax == "1")
                            {
                                xsltdoc = "";
                            }
                            lret = this.objMARC.BatchProcess(ref strDir, ref extensions, ref xsltdoc, mengine60.mengine60.BATCH_FUNCTIONS.MARCXML_MARC, out rec_count, this.ckBatchProcessSubfolders.Checked);
                            glret += lret;
                            break;

                        default:
                            string sname="";
                            string spath="";
                            rec_count=0;
                            // An empty or missing folder sets lret to -1 and leaves the switch
                            // with no message to the user.
                            if (strDir.Length==0)
                            {
                                lret=-1;
                                break;
                            }
                            if (Directory.Exists(strDir)==false)
                            {
                                lret=-1;
                                break;
                            }

                            string sdir;
                            // A trailing separator is added so later concatenations form paths;
                            // for example "C:\in" becomes "C:\in\" and outputs go to
                            // "C:\in\processed_files\name.xml".
                            char slast=System.IO.Path.DirectorySeparatorChar;
                            sdir=slast.ToString();

                            try {
                                if (strDir.EndsWith(sdir)==false){
                                    strDir += sdir;
                                }
                                // CreateDirectory also succeeds when the folder already exists, so
                                // reruns write into the same processed_files folder.
                                Directory.CreateDirectory(strDir + "processed_files");
                            }
                            catch
                            {
                                lret=-1;
                                break;
                            }
 
                            string[] extTemp;
                            // For example ".mrc;.dat" gives {".mrc", ".dat"}. An empty text box
                            // gives one empty string, which the loop treats as all files. An empty
                            // entry such as the one after a trailing ";" also matches every file,
                            // because EndsWith("") is true.
                            extTemp = extensions.Split(";".ToCharArray());

                            mglobal.xml_funct itmXML;
                            itmXML = new mglobal.xml_funct();
                            // The record created on the line above is replaced by this lookup; the
                            // key is the combo's display text, which BuildList set to the
                            // sortedList key.
                            itmXML = (mglobal.xml_funct)sortedList[cmb_Functions.Items[cmb_Functions.SelectedIndex].ToString()];
                            

                            //Check the engine
                            if (itmXML.lEngine==0)
                            {
                                 // lEngine 0 re-reads the global engine setting, 1 forces MSXML,
                                 // and any other value forces Saxon.
                                 cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml", ref engine);
                                 etemp = engine.ToLower();
                                    
                                 if (etemp == "saxon"){
                                    this.objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
                                 }
                                 else
                                 {
                                    this.objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
                                 }
                            }
                            else if (itmXML.lEngine == 1)
                            {
                                this.objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;

                            }
                            else
                            {
                                this.objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
                            }

                            // getRemote is compared case-insensitively with "yes"; the resulting
                            // flag is passed to each per-file read call.
                            if (itmXML.getRemote.ToLower() == "yes")
                            {
                                remote_query = true;
                            }

                            if (itmXML.start == mglobal.xml_type.marc && itmXML.end == mglobal.xml_type.xmlmarc) {
                                // The two MARC/MARCXML pairs go straight to the engine's folder
                                // batch. glret is assigned here, not added to, and subfolders are
                                // not searched whatever ckBatchProcessSubfolders says.
                                glret = this.objMARC.BatchProcess(ref strDir, ref extensions, mengine60.mengine60.BATCH_FUNCTIONS.MARC_MARCXML, out rec_count, false);
                            }
                            else if (itmXML.start == mglobal.xml_type.xmlmarc && itmXML.end == mglobal.xml_type.marc)
                            {
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xsltdoc);
                                glret = this.objMARC.BatchProcess(ref strDir, ref extensions, ref xsltdoc, mengine60.mengine60.BATCH_FUNCTIONS.MARCXML_MARC, out rec_count, false);
                            }
                            else
                            {
                                // In the per-file path glret is reset and then counts files whose
                                // conversion returned zero or more.
                                glret = 0;
                                string err = "";
                                string[] sFiles;
                                // Unchecked means only the top-level files from GetFiles; checked
                                // hands the whole tree to BatchProcessDirectory with the same
                                // extension list.
                                if (this.ckBatchProcessSubfolders.Checked == false) {
                                    sFiles = System.IO.Directory.GetFiles(strDir);
                                    for (int i = 0; i < sFiles.Length; i++)
                                    {
                                        string file = sFiles[i];
                                        sname = "";
                                        // Cancellation is checked before each file, so the file in
                                        // progress is finished before the loop stops.
                                        if (this.objMARC.b_CancelEvent == true) { break; }
                                        // The status counter advances for every file in the
                                        // folder, including files the extension filter then skips.
                                        this.objMARC_UpdateStatus(this, new System.EventArgs());
                                        if (extTemp.Length == 1 && extTemp[0] == "")
                                        {
                                            sname = file;
                                        }
                                        if (sname.Length == 0)
                                        {
                                            foreach (string o in extTemp)
                                            {
                                                // The match is a case-insensitive suffix test, so
                                                // "Rec.MRC" matches ".mrc".
                                                if (file.ToLower().EndsWith(o.ToLower()))
                                                {
                                                    sname=file;
                                                    break;
                                                }
                                            }
                                        }

                                        if (sname != "")
                                        {
                                            // MARC to another format writes an .xml file named
                                            // after the source; the name is passed through
                                            // NextAvailableFilename before use, and spath is the
                                            // function's stylesheet.
                                            if (itmXML.start == mglobal.xml_type.marc && itmXML.end == mglobal.xml_type.other)
                                            {
                                                //Marc to X
                                                strDest = strDir + "processed_files" + sdir + System.IO.Path.GetFileNameWithoutExtension(file) + ".xml";
                                                strDest = cglobal.mglobal.NextAvailableFilename(strDest);

                                                //Retrieve the transformation doc
                                                spath = itmXML.spath;
                                                lret = this.objMARC.ReadMARCtoXML(ref sname, ref strDest, ref spath, remote_query, out rec_count);
                                                //End Marc to X

                                            } /* MARC to Other */
                                            else if ((itmXML.start == mglobal.xml_type.xmlmarc && (itmXML.end == mglobal.xml_type.other || itmXML.end == mglobal.xml_type.xmlmarc)) || (itmXML.start == mglobal.xml_type.other && (itmXML.end == mglobal.xml_type.xmlmarc || itmXML.end == mglobal.xml_type.other))) {
                                                // Any XML-to-XML pairing (MARCXML or other on either
                                                // side, except MARCXML to MARC) is handled by
                                                // ReadXMLtoXML with the function's stylesheet.
                                                strDest = strDir + "processed_files" + sdir + System.IO.Path.GetFileNameWithoutExtension(file) + ".xml";
                                                strDest = cglobal.mglobal.NextAvailableFilename(strDest);
                                                string spath7 = itmXML.spath;
                                                lret = this.objMARC.ReadXMLtoXML(ref sname, ref strDest, ref spath7, remote_query, out rec_count);
                                            }
                                            else if (itmXML.start == mglobal.xml_type.other && itmXML.end == mglobal.xml_type.marc) {
                                                // Other to MARC first applies the function's
                                                // stylesheet and also passes the configured marcxml
                                                // stylesheet; output is an .mrc file.
                                                xsltdoc = "";
                                                string spath2 = itmXML.spath;
                                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xsltdoc);
                                                strDest = strDir + "processed_files" + sdir + System.IO.Path.GetFileNameWithoutExtension(file) + ".mrc";
                                                strDest = cglobal.mglobal.NextAvailableFilename(strDest);
                                                // toMarc8 equal to "yes", in any case, passes 5 to
                                                // ReadXMLtoMARC; any other value passes 1.
                                                if (itmXML.toMarc8.ToLower() == "yes")
                                                {
                                                    lret = this.objMARC.ReadXMLtoMARC(ref sname, ref strDest,ref spath2,ref xsltdoc, remote_query, out rec_count, 5, null);
                                                }
                                                else
                                                {
                                                    lret = this.objMARC.ReadXMLtoMARC(ref sname, ref strDest, ref spath2, ref xsltdoc, remote_query, out rec_count, 1, null);
                                                }
                                            }
                                            if (lret < 0)
                                            {
                                                // A negative result appends the file path on its own
                                                // line to the error text; other results count as one
                                                // success in glret.
                                                err += sname + System.Environment.NewLine;
                                            }
                                            else
                                            {
                                                glret += 1;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    BatchProcessDirectory(strDir, extTemp);
                                    
                                }
                                // The results window opens only when at least one file failed.
                                if (err.Trim().Length > 0)
                                {   
                                    MarcEdit.frmResults frm = new frmResults();
                                    frm.rEdit.Text = "Error Processing Files:" + System.Environment.NewLine + err;
                                    frm.Show();
                                    
                                }
                            }
                            break;

                    }
                }
                catch (Exception B_ex)
                {
                    // Any exception ends the whole conversion run and is shown as its full text in
                    // a message box.
                    System.Windows.Forms.MessageBox.Show(B_ex.ToString());
                }
            }
            else
            {
                //Task Processing
                string sname = "";
                // The task branch repeats the folder checks, but returns from the method instead
                // of leaving a switch.
                rec_count = 0;


                if (strDir.Length == 0)
                {
                    lret = -1;
                    return;
                }
                if (Directory.Exists(strDir) == false)
                {
                    lret = -1;
                    return;
                }

                string sdir;
                char slast = System.IO.Path.DirectorySeparatorChar;
                sdir = slast.ToString();

                try
                {
                    if (strDir.EndsWith(sdir) == false)
                    {
                        strDir += sdir;
                    }
                    Directory.CreateDirectory(strDir + "processed_files");
                }
                catch
                {
                    lret = -1;
                    return;
                }
 
                string[] extTemp1;
                extTemp1 = extensions.Split(";".ToCharArray());

                //spath represents the task being processed
                string spath = (string)sortedList[cmb_Functions.Items[cmb_Functions.SelectedIndex].ToString()];
                // glret counts files whose load, task and save all finished without an exception.
                glret = 0;
                string err1 = "";

                string[] sFiles1;
                if (this.ckBatchProcessSubfolders.Checked == false)
                {
                    sFiles1 = System.IO.Directory.GetFiles(strDir);
                    for (int i = 0; i < sFiles1.Length; i++)
                    {
                        string file = sFiles1[i];
                        sname = "";
                        if (this.objMARC.b_CancelEvent == true) { break; }
                        this.objMARC_UpdateStatus(this, new System.EventArgs());
                        if (extTemp1.Length == 1 && extTemp1[0] == "")
                        {
                            sname = file;
                        }
                        if (sname.Length == 0)
                        {
                            foreach (string o in extTemp1)
                            {
                                if (file.ToLower().EndsWith(o.ToLower()))
                                {
                                    sname = file;
                                    break;
                                }
                            }
                        }

                        if (sname != "")
                        {
                            try
                            {
                                // Each file gets its own editor control: the file is loaded, the
                                // task named by spath is run, the result is saved as an .mrk file
                                // in processed_files, and the control is disposed.
                                MarcEdit.meEditor NewEditControl = new MarcEdit.meEditor(null);
                                NewEditControl.LoadFile(sname, false, true, false);
                                NewEditControl.RunTask(spath, true, null, true);
                                strDest = strDir + "processed_files" + sdir + System.IO.Path.GetFileNameWithoutExtension(sname) + ".mrk";
                                strDest = cglobal.mglobal.NextAvailableFilename(strDest);
                                NewEditControl.SaveFile(strDest);
                                NewEditControl.Dispose();
                                // The success count is increased only after the save and dispose
                                // both return.
                                glret += 1;
                            }
                            catch
                            {
                                // An exception at any step records the file path and moves on to
                                // the next file.
                                err1 += sname + System.Environment.NewLine;
                                continue;
                            }                                          
                        }
                    }

                }
                else
                {
                    BatchProcessDirectory(strDir, extTemp1); 

                }
                // As in the conversion branch, the error window appears only when some file
                // failed.
                if (err1.Trim().Length > 0)
                {
                    MarcEdit.frmResults frm = new frmResults();
                    frm.rEdit.Text = "Error Processing Files:" + System.Environment.NewLine + err1;
                    frm.Show();
 
                }

            }

	    } //End Function DoBatch()

        private void frmUtilities_Load(object sender, System.EventArgs e)
		{
            // BuildList runs before the selection is set because it is what fills cmb_Functions;
            // the engine then takes the global normalization and MARC21 flags.
            cglobal.mglobal.SizeLabels(this);
            
			BuildList();
            cmb_Functions.SelectedIndex = 0;
            objMARC.UTFNormalization = cglobal.UTFNormalization;
            objMARC.IsMARC21 = cglobal.IsMARC21Format;
		}

		private void frmUtilities_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape closes the form from any focused control.
			if (e.KeyCode == Keys.Escape) {
				this.Close();
			}
		}


		//Save and Load Files Menu Item
		private void mnusave_Click(System.Object sender, System.EventArgs e)
		{
			// Writes a UTF-8 text file with a first line "#NORMAL:#true" or "#NORMAL:#false" for
			// ck_normalize, followed by one lst_args item per line; mnuLoad_Click reads this same
			// format. Any exception, including a cancelled or unwritable save, is swallowed with
			// no message.
			try {
				string strMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File");
				string strPath = "";
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref strPath);
				
				string strTemp = cglobal.mglobal.SaveFile(strPath, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "*.txt", strMessage);
				if (strTemp != "") {
					// The folder part, up to the last mglobal.gslash, is stored as the next
					// default save location.
					cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", strTemp.Substring(0, strTemp.LastIndexOf(mglobal.gslash)));
					System.IO.StreamWriter sw = new System.IO.StreamWriter(strTemp, false, System.Text.Encoding.UTF8);
					
					//Write Normalization State
					if (ck_normalize.Checked == true) {
						sw.WriteLine("#NORMAL:#true");
					} else {
						sw.WriteLine("#NORMAL:#false");
					}
					
					for (int i = 0; i <= lst_args.Items.Count - 1; i++) {
						sw.WriteLine(lst_args.Items[i].ToString());
					}
					sw.Close();
				}
			} catch {
			}
			
		}
		
		private void mnuLoad_Click(System.Object sender, System.EventArgs e)
		{
			// Reads a file written by mnusave_Click back into ck_normalize and lst_args; any
			// exception is swallowed silently.
			try {
				string strMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File");
				string strPath = "";
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strPath);
				string strTemp = cglobal.mglobal.OpenFile(strPath, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "*.txt", strMessage);
				string strLine;
				if (strTemp != "") {
					// The list is cleared only once a file has been chosen, so cancelling the open
					// keeps the current list.
					lst_args.Items.Clear();
					// The chosen file's folder becomes the next default open location.
					cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", strTemp.Substring(0, strTemp.LastIndexOf(mglobal.gslash)));
					System.IO.StreamReader objFRead = new System.IO.StreamReader(strTemp, System.Text.Encoding.UTF8);
					
					while (objFRead.Peek() > -1) {
						strLine = objFRead.ReadLine();
						
						//Normalization State
						if (strLine.IndexOf("#NORMAL:#") > - 1)
						{
							// Any line containing the marker sets the checkbox. Only the exact
							// text "true" that remains after removing the marker and trimming
							// checks it, so "TRUE" clears it.
							strLine = strLine.Replace("#NORMAL:#", "").Trim();
							if (strLine == "true") {
								ck_normalize.Checked = true;
							} else {
								ck_normalize.Checked = false;
							}
						} else if (strLine.IndexOf("#MARC:#") <= - 1 & strLine.Trim().Length > 0) {
							// Blank lines and lines containing "#MARC:#" are skipped; every other
							// line becomes a list item in file order.
							lst_args.Items.Add(strLine);
						}
					}
					objFRead.Close();
				}
			} catch {
			}
		}
	
		/// <summary>
		/// Loads the function list named by the xml_function_list setting from the configs folder
		/// under UserDataPath. Each non-blank line is tab-separated: name, stylesheet path, start
		/// type, end type, toMarc8, getRemote and engine number. Each record is stored in
		/// sortedList by name and shown in cmb_Functions. If the file is missing, nothing is added.
		/// </summary>
		private void BuildList()
		{
			string[] Items = new string[7];
			string strBuild = "";
			string line = "";
			int i = 0;
			
			mglobal.xml_funct tempStruct = new mglobal.xml_funct();
			
			//First get the path to the xml_function_list
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "", ref strBuild);
			strBuild = cglobal.mglobal.UserDataPath() + @"configs" + mglobal.gslash + strBuild;
			if (System.IO.File.Exists(strBuild) == true) {
				System.IO.FileStream objFile = new System.IO.FileStream(strBuild, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				// The function list is read as Windows-1252, not UTF-8.
				System.IO.StreamReader objRead = new System.IO.StreamReader(objFile, System.Text.Encoding.GetEncoding(1252));
				
				
				while (objRead.Peek() > -1) {
					line = objRead.ReadLine();
					
					if (line.Trim().Length > 0)
					{
						Items = new string[7];
						// A fresh seven-slot array for each line means missing trailing columns
						// stay null instead of keeping the previous line's values; a line with
						// more than seven columns makes CopyTo throw.
						line.Split('\t').CopyTo(Items, 0);
						
					//The Items have been copied, begin parsing back out the values.
						tempStruct.sname = Items[0];
						tempStruct.spath = Items[1];
						// Convert.ToInt32 returns 0 for null, so a line with fewer than three or
						// four columns gets type 0 for the missing start or end.
						tempStruct.start = (mglobal.xml_type) Convert.ToInt32(Items[2]);
						tempStruct.end = (mglobal.xml_type) Convert.ToInt32(Items[3]);

                        // Missing toMarc8 and getRemote columns default to empty strings, which
                        // the batch code treats as "no", and a missing engine column defaults to
                        // 0, which means use the global setting.
                        if (Items[4] == null) {Items[4] = "";}
                        if (Items[5] == null) {Items[5] = "";}
                        if (Items[6] == null) {Items[6] = "0";}
						
						tempStruct.toMarc8 = Items[4];
						tempStruct.getRemote = Items[5];
						tempStruct.lEngine =Convert.ToInt32(Items[6]);

						// A duplicate name gets "_" and the count of records read so far; for
						// example, a second "MODS" read as the fourth record becomes "MODS_3".
						if (sortedList.IndexOfKey(tempStruct.sname) > - 1) {
							tempStruct.sname = tempStruct.sname + "_" + i.ToString();
						}

						sortedList.Add(tempStruct.sname, tempStruct);
						
						i++;
					}
				}
				
				// The combo and xmllist receive the records in the order sortedList.Keys
				// enumerates them, not in file order, and the combo text equals the key DoBatch
				// later looks up.
				foreach (string k in sortedList.Keys)
				{
					tempStruct = (mglobal.xml_funct) sortedList[k];
					cmb_Functions.Items.Add(tempStruct.sname);
					xmllist.Add(tempStruct);
				}

				objRead.Close();
				objFile.Close();
	
			}
		}

        private void PSplit_Paint(object sender, PaintEventArgs e)
        {

        }
        //Incremental Labels
		private void objMARC_UpdateStatus(object sender, System.EventArgs e)
		{
			// Increments the form's rec_count and shows it after the localized "Processing
			// File...Please wait." text. DoEvents lets the form repaint and handle clicks during
			// the long batch loops.
			rec_count++;
			objStatus.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"messages","frmVURL/status_window","Processing File...Please wait.") + ".." + rec_count.ToString();
			Application.DoEvents();
		}

		private void objStatus_UpdateStatus(object sender, System.EventArgs e)
		{
			// Only sets bcancel_process; the batch loops above stop on objMARC.b_CancelEvent.
			bcancel_process = true;
		}

		private void lnkDeleteField_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			
		}

		private void cmdTClose2_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdTNext_Click(System.Object sender, System.EventArgs e)
		{
			// Only emptiness is checked here, not whether the files exist, before moving on to the
			// field list panel.
			if (txtTSource.Text.Length == 0) {
				System.Windows.Forms.MessageBox.Show("Source File cannot be left blank", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (txtTDest.Text.Length == 0) {
				System.Windows.Forms.MessageBox.Show("Destination File cannot be left blank", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			SetPanelVisible(PTab2);
		}
		//Button.Click Event
			
		//Tab2 events
		private void lnkAddField_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string strTemp = cmbTMARC.Text;
			// Field 880 is asked for its linking field, which is added as a $6 subfield. For
			// example tag "880", linking "245" and subfield "a" give "880$6245$a".
			if (strTemp == "880") {
				string value = "";
				MarcEdit.InputBox.ShowInputBox("What is the Linking field", "880 Linking Field", out value, "");
				if (!string.IsNullOrEmpty(value)){
					strTemp += "$6" + value;
				}
			}
			
			// An empty tag adds nothing, but both inputs are cleared either way.
			if (strTemp.Length > 0) {
				
				if (txtTabSubfield.Text.Length > 0) {
					strTemp = strTemp + "$" + txtTabSubfield.Text;
				}
				lst_args.Items.Add(strTemp);
			}
			cmbTMARC.Text = "";
			txtTabSubfield.Text = "";
		}
		
		private void lnkDeleteField_LinkClicked_1(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Nothing is removed unless the selected item has non-whitespace text; otherwise a
			// localized message is raised.
			if (lst_args.SelectedItem != null && lst_args.SelectedItem.ToString().Trim().Length > 0) {
				lst_args.Items.RemoveAt(lst_args.SelectedIndex);
			} else {
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/item_undefined", "Operation cannot be completed.  No item was selected."));
			}
		}

		private void lst_args_SelectedIndexChanged_1(System.Object sender, System.EventArgs e)
		{
			// The delete link is enabled only while an item is selected.
			if (lst_args.SelectedIndex > -1) {
				lnkDeleteField.Enabled = true;
			} else {
				lnkDeleteField.Enabled = false;
			}
		}

		//Menu Events

		private void lnkSettings_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The context menu opens at the mouse position converted to the link's coordinates.
			cmenu1.Show(lnkSettings, lnkSettings.PointToClient(Control.MousePosition));
		}
		
		//Set Panel Visible
		public void SetPanelVisible(Panel p)
		{
			// Shows only the given panel out of these nine and hides the other eight. A panel not
			// in this list leaves all nine hidden and is only brought to front.
			Panel[] Panels = new Panel[] {
				this.PBatch,
				this.PJOIN,
				this.PMARC8toUTF8,
				this.PSplit,
				this.PTabbed,
				this.PTab2,
				this.PMerge1,
				this.P_Merge_SelectFields,
				this.P_Merge_Final
			};
			foreach (Panel itm in Panels) {
				if (itm == p) {
					itm.Visible = true;
				} else {
					itm.Visible = false;
				}
			}
			p.BringToFront();
		}
		private void cmd_tab2_back_Click(System.Object sender, System.EventArgs e)
		{
			SetPanelVisible(PTabbed);
		}
		
		
		//Drag and Drop code
		private void lst_args_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (lst_args.SelectedIndex > - 1) {
				lnkDeleteField.Enabled = true;
			}

			// Every press over an item starts a move drag whose data is the item's index as text;
			// lst_args_DragDrop reads that index back.
			int index = lst_args.IndexFromPoint(e.Location);
			if (index != ListBox.NoMatches) {
				lst_args.DoDragDrop(index.ToString(), DragDropEffects.Move);
			}
		}

		private void lst_args_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text) == true) {
				// For example, with A, B, C, dropping index 0 on index 2 removes A to give B, C
				// and then inserts at 2 to give B, C, A.
				int oldIndex = Convert.ToInt32(e.Data.GetData(DataFormats.Text));
				// Drop coordinates arrive in screen space and are converted to the list's client
				// space before the hit test.
				int newIndex = lst_args.IndexFromPoint(lst_args.PointToClient(new Point(e.X, e.Y)));
				
				//newIndex will be NoMatches if the user dropped off list
				if (newIndex != ListBox.NoMatches) {
					object temp = lst_args.Items[oldIndex];
					lst_args.Items.Remove(temp);
					lst_args.Items.Insert(newIndex, temp);
				}
			}

		}

		private void lst_args_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text) == true) {
				// Only text data gets the Move effect; other data keeps the default effect, so it
				// cannot be dropped.
				e.Effect = DragDropEffects.Move;
			}
		}

		
		//========================================================================
		// Merge Files
		private void cmd_merge_cancel_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		
		private void ck_merge_repeatable_CheckedChanged(object sender, System.EventArgs e)
		{
			// The options dialog opens modally only when the identifier is "marc21", in any case,
			// and the repeatable box has just been checked.
			if (cmb_merge_id.Text.ToLower() == "marc21" && ck_merge_repeatable.Checked == true) {
				MarcEdit.frm_merge_options frm = new MarcEdit.frm_merge_options(this);
				frm.ShowDialog();
			}


		}

        private void cmd_merge_cancel_2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            this.Close();

        }

        private void cmd_merge_next_Click(object sender, EventArgs e)
        {
            // After the first replacement the placeholder is gone, so later clicks leave the label
            // showing the first save path.
            this.label15.Text = this.label15.Text.Replace("{merge_results_file}",this.txt_merge_save.Text);

            if (txt_merge_Source.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Source file cannot be left blank.", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (System.IO.File.Exists(txt_merge_Source.Text) == false)
            {
                System.Windows.Forms.MessageBox.Show("Source file doesn't exist", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (txt_merge_merge.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Merge file cannot be left blank.", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (System.IO.File.Exists(txt_merge_merge.Text) == false)
            {
                System.Windows.Forms.MessageBox.Show("Merge file doesn't exist", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The field list is loaded only after both files are confirmed to exist.
            cglobal.mglobal.LoadList(lst_merge_select_field);
            SetPanelVisible(P_Merge_SelectFields);
        }

        //If the user chooses marc21, we want to check and drop the end set 
        //punctuation so that the compare is more accurate
        //making all fields lower case so the case doesn't impact the compare
        private string Normalize(string t) 
        {
            // For example "Title /" becomes "title"; only the listed characters at either end are
            // trimmed, and inner punctuation stays.
            return t.ToLower().Trim(".:/\\ {}-?!;".ToCharArray());
        }

        private string Normalize_all(string t)
        {
            if (t == null) { return ""; }
            // Removes every character that is not a word character, '.', '@' or '-', and keeps
            // case; for example "0-123 456 (pbk.)" becomes "0-123456pbk.".
            return Regex.Replace(t, @"[^\w\.@-]", "");
        }

        /// <summary>
        /// Returns val when s and m match after Normalize_all, 0 when they do not, and .01 when
        /// either is null. Tab-separated values match if any part of one equals any part of the
        /// other.
        /// </summary>
        private double CalcScore(string s, string m, double val)
        {
            string uTemp = s;
            string strD1 = m;
            if (strD1 == null) { strD1 = "null"; }

            if (s == null || m == null) { return .01; }
            if (m == null) { return .01; }

            // Trailing tabs are removed first, so "x\t" is compared as the single value "x".
            s = s.TrimEnd("\t".ToCharArray());
            m = m.TrimEnd("\t".ToCharArray());

            if (s.IndexOf("\t") > -1 || m.IndexOf("\t") > -1)
            {
                // Parts are compared case-sensitively here, so "a\tb" against "B" scores 0.
                string[] temp1 = s.Split("\t".ToCharArray());
                string[] temp2 = m.Split("\t".ToCharArray());

                foreach (string t1 in temp1)
                {
                    foreach (string t2 in temp2)
                    {
                        if (Normalize_all(t1) == Normalize_all(t2))
                        {
                            return val;

                        }
                    }
                }
                return 0;

            }
            else
            {
                s = Normalize_all(s);
                m = Normalize_all(m);

                if (s == m)
                {
                    return val;
                }
            
                // The single-value case also accepts a match that differs only in case, so "ISBN"
                // against "isbn" scores val.
                if (s.ToLower() == m.ToLower())
                {
                    return val;
                }
                else
                {
                    return 0;
                }
            }
        }
	}
}
