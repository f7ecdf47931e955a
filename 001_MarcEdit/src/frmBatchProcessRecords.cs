/*
 * Collects a source folder, a list of file-name endings, an output extension and a chosen
 * conversion or saved task, then converts or edits each matching file into a processed_files
 * folder under the source. The combo box holds either seven fixed conversions followed by XML-list
 * functions (BuildList) or saved tasks (ck_bTask_CheckedChanged). In both modes, sortedList maps
 * the visible names to what they run. cmdBProcess_Click starts DoBatch on a worker thread and
 * pumps messages until the worker ends or the status window's cancel sets bcancel_process. DoBatch
 * and the recursive BatchProcess*Directory and BatchProcessFile* helpers share objMARC, glret and
 * rec_count, which carry the engine, the result count and the progress count through one run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using mengine60;
using meedit60;
using System.Xml.Serialization;

namespace MarcEdit
{
    /// <summary>
    /// Batch processes a folder of record files.
    /// </summary>
    public class frmBatchProcessRecords : System.Windows.Forms.Form
    {
        /// <summary>
        /// Receives each XML-list function record from BuildList, in sortedList key order, as the
        /// combo entries are added.
        /// </summary>
        private ArrayList xmllist = new ArrayList();
        /// <summary>
        /// Run result read by cmdBProcess_Click after the worker ends. Above 0 reports that many
        /// files, exactly 0 reports a message without a count, and below 0 reports an error line.
        /// DoBatch resets it to 0, then either assigns an engine return or adds one per file that
        /// succeeds.
        /// </summary>
        private int glret;
        /// <summary>
        /// Maps combo text to what it runs. In task mode the value is a task file path (string); in
        /// function mode it is an mglobal.xml_funct for XML-list entries only, because the seven
        /// fixed conversions are picked by index. Keys must be unique, so duplicate names get a
        /// suffix before they are added.
        /// </summary>
        private SortedList sortedList = new SortedList();
        /// <summary>
        /// Conversion engine used by both the UI thread and the worker. Its UpdateStatus event
        /// drives the progress caption, and it is disposed and recreated after a cancel.
        /// </summary>
        private mengine60.mengine60 objMARC = cglobal.mglobal.CreateMARCEngine();
        private meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject(null);
        /// <summary>
        /// Status window of the current run, created anew on each Process click;
        /// objMARC_UpdateStatus writes into it, so it must exist before any progress is reported.
        /// </summary>
        private frmStatus objStatus;
        /// <summary>
        /// Progress counter shown in the status caption; DoBatch resets it, and it grows by one per
        /// engine event or per file examined by the manual loops.
        /// </summary>
        private int rec_count = 0;
        /// <summary>
        /// Set by the status window's cancel event and polled by the wait loop in
        /// cmdBProcess_Click; cleared at the start of every run.
        /// </summary>
        private bool bcancel_process = false;

        private System.ComponentModel.IContainer components;
        private Label lb_bProccess_status;
        private CheckBox ck_bTask;
        private CheckBox ckBatchProcessSubfolders;
        private ComboBox cmb_Functions;
        private Label lb_Operation;
        internal Button cmdBClose;
        internal Button cmdBProcess;
        internal PictureBox cmdBOpen;
        internal TextBox txt_BFile;
        internal TextBox txt_BSource;
        internal Label lb_Extensions;
        internal Label lb_BSource;
        internal Label lbBTitle;
        private GroupBox groupBox1;
        private System.Windows.Forms.Timer timer1;
        internal Label label1;
        internal TextBox txtOutputType;

        public frmBatchProcessRecords()
        {
            InitializeComponent();
            // The progress handler is attached here for the first engine and again whenever the
            // engine is recreated after a cancel.
            objMARC.UpdateStatus += new mengine60.ProcessedRecord(objMARC_UpdateStatus);
        }

        private void objMARC_UpdateStatus(object sender, EventArgs e)
        {
            // Each call adds one, whether the engine raised the event or a file loop called this
            // method directly for a file it is about to examine.
            rec_count++;
            // The caption is the localized text, two dots and the counter, e.g. "Processing
            // File...Please wait...12".
            // The engine raises this on DoBatch's worker thread, so the caption is set on the
            // status window's own thread.
            objStatus.Invoke((MethodInvoker)delegate { objStatus.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmVURL/status_window", "Processing File...Please wait.") + ".." + rec_count.ToString(); });
            // Pumps pending window messages on whichever thread made this call.
            Application.DoEvents();

        }


        private void cmdBClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void cmdBOpen_Click(object sender, System.EventArgs e)
        {
            BrowseForFolder objFolder = new BrowseForFolder();
            // The folder dialog's result becomes the source directory that DoBatch and the
            // per-file helpers read from txt_BSource.
            txt_BSource.Text = objFolder.browseDialog("Source Directory:");
        }

        /// <summary>
        /// Switches the combo between saved tasks and conversion functions. When checked, it
        /// restores _tasks.txt from _tasks.bak if needed and then lists every task whose file
        /// exists in the task data folder. When unchecked, it restores the seven fixed conversions
        /// and appends the XML-list functions. The label above the combo follows the mode.
        /// </summary>
        private void ck_bTask_CheckedChanged(object sender, System.EventArgs e)
        {
            // Counts the tasks added so far; it is used only to make duplicate names unique. For
            // example, a second 'Clean' added when loop is 3 becomes 'Clean_3'.
            int loop = 0;
            StreamReader objReader = null;
            if (ck_bTask.Checked)
            {
                cmb_Functions.Items.Clear();
                // sortedList is emptied together with the items so that combo entries and keys
                // stay in step.
                sortedList.Clear(); ;

                // If the task list is missing but a backup exists, the backup is copied without
                // overwrite; a failed copy is ignored and the list stays absent.
                if (!System.IO.File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt") && System.IO.File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.bak")) {
                    try {
                        System.IO.File.Copy(cglobal.mglobal.TaskDataPath(false) + "_tasks.bak",
                                            cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", false);
                    } catch {;}
                }
                else if (System.IO.File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt") && System.IO.File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.bak")) {
                    // If both files exist, a zero-length task list is treated as lost and
                    // overwritten from the backup; copy errors are ignored.
                    FileInfo fileInfo = new FileInfo(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt");
                    if(fileInfo.Length == 0) {
                        try {
                            System.IO.File.Copy(cglobal.mglobal.TaskDataPath(false) + "_tasks.bak",
                                            cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", true);
                        } catch {;}
                    }
                }

                try
                {
                    // Each non-blank line is split on tabs into a display name and a task file
                    // name. A line with only one column makes arrLine[1] throw, and the outer
                    // catch closes the reader, leaving the tasks read so far in the combo.
                    if (System.IO.File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt")) {
                      objReader = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", Encoding.UTF8);
                      string strLine = "";
                      while (objReader.Peek() > -1)
                         {
                            strLine = objReader.ReadLine();
                            if (strLine.Trim().Length > 0) {
                                string[] arrLine = strLine.Split("\t".ToCharArray());
                                string sTaskFile = arrLine[1];
                                // Rooted paths keep only their file name, so every task file is
                                // looked up in the current task data folder; for example, a stored
                                // 'D:\old\x.txt' becomes TaskDataPath + 'x.txt'.
                                if (Path.IsPathRooted(sTaskFile)) {
                                    sTaskFile = cglobal.mglobal.TaskDataPath(false) + Path.GetFileName(sTaskFile);
                                } else {
                                    sTaskFile = cglobal.mglobal.TaskDataPath(false) + sTaskFile;
                                }

                                // Lines whose task file does not exist are skipped and do not
                                // advance loop.
                                if (File.Exists(sTaskFile)) {
                                    string sKey = arrLine[0];
                                    if (sortedList.ContainsKey(sKey)) {
                                        sKey = sKey + "_" + loop.ToString();
                                    }
                                    cmb_Functions.Items.Add(sKey);
                                    sortedList.Add(sKey, sTaskFile);
                                    loop++;
                                }
                            }
                         }
                      objReader.Close();
                      // With no task listed, selecting index 0 throws ArgumentOutOfRangeException,
                      // which the outer catch handles; the label then keeps its previous text.
                      cmb_Functions.SelectedIndex = 0;
                      lb_Operation.Text = "Task:";
                    }
                    else
                    {
                        // When there is no task list at all, the folder and an empty _tasks.txt
                        // are created so later toggles find a file; creation errors are ignored
                        // and the combo stays empty.
                        if (!Directory.Exists(cglobal.mglobal.TaskDataPath(false))) {
                            try {
                                Directory.CreateDirectory(cglobal.mglobal.TaskDataPath(false));
                                File.Create(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt").Close();
                            } catch {;}
                        } else {
                            if (!File.Exists(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt")) {
                                try {
                                    File.Create(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt").Close();
                                } catch { ;}
                            }
                        }
                    }
                }
                catch
                {
                    if (objReader != null) { objReader.Close(); }
                }
            }
            else
            {
                // The fixed conversions must keep indexes 0 to 6, which DoBatch's switch relies
                // on; XML-list functions follow from index 7.
                sortedList.Clear();
                cmb_Functions.Items.Clear();
                cmb_Functions.Items.Add("From MARC to Mnemonic");
                cmb_Functions.Items.Add("From Mnemonic to MARC");
                cmb_Functions.Items.Add("From MARC to MARCXML");
                cmb_Functions.Items.Add("From MARCXML to MARC");
                cmb_Functions.Items.Add("From MARC to JSON");
                cmb_Functions.Items.Add("From JSON to MARC");
                cmb_Functions.Items.Add("From XML to JSON");
				
                BuildList();
                cmb_Functions.SelectedIndex = 0;
                lb_Operation.Text = "Function:";
            }
        }

       /// <summary>
       /// Reads the XML function list named by the configs/xml_function_list setting, relative to
       /// the config data folder, as code page 1252 text. Each non-blank line is tab-separated:
       /// name, stylesheet path, start type, end type, then optional toMarc8, getRemote and engine
       /// number. Entries go into sortedList and are appended to the combo after any items already
       /// there. If the file is missing, the combo keeps only those items.
       /// </summary>
       private void BuildList()
        {
            // Seven slots match the seven columns. Array.Clear before each line resets trailing
            // optional columns to null, so a short line does not inherit the previous line's
            // values. A line with more than seven columns makes CopyTo throw.
            string[] arrCollection = new string[7];
            string sPath="";
            string sLine="";
            int loop = 0;
            
            mglobal.xml_funct objFunct = new mglobal.xml_funct();

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs" , "xml_function_list" , "" , ref sPath);
            sPath = cglobal.mglobal.ConfigDataPath() + sPath;

            if (System.IO.File.Exists(sPath))
            {
                FileStream fieldFile = new FileStream(sPath, FileMode.Open, FileAccess.Read);
                StreamReader objReader = new StreamReader(fieldFile, Encoding.GetEncoding(1252));
       
                while (objReader.Peek() > -1)
                {
                    sLine = objReader.ReadLine();
                    if (sLine.Trim().Length > 0) {
                        Array.Clear(arrCollection, 0, arrCollection.Length);
                        sLine.Split('\t').CopyTo(arrCollection, 0);
                        objFunct.sname = arrCollection[0];
                        objFunct.spath = arrCollection[1];
                        // A missing start or end column converts to 0, since Convert.ToInt32 of a
                        // null string gives 0; a non-numeric value throws FormatException.
                        objFunct.start = (mglobal.xml_type)Convert.ToInt32(arrCollection[2]);
                        objFunct.end = (mglobal.xml_type)Convert.ToInt32(arrCollection[3]);

                        // Missing optional columns default to empty for toMarc8 and getRemote and
                        // to '0' for the engine, which DoBatch reads as 'use the global
                        // xslt_engine setting'.
                        if (arrCollection[4] == null) {
                            arrCollection[4] = "";
                        }

                        if (arrCollection[5] == null) {
                            arrCollection[5] = "";
                        }

                        if (arrCollection[6] == null) {
                            arrCollection[6] = "0";
                        }

                        objFunct.toMarc8 = arrCollection[4];
                        objFunct.getRemote = arrCollection[5];
                        objFunct.lEngine = Convert.ToInt32(arrCollection[6]);

                        // A duplicate name gets '_' plus the count of entries added so far; for
                        // example, a second 'Export' added when loop is 4 becomes 'Export_4'. The
                        // combo then shows the suffixed name, and the suffixed name is the lookup
                        // key.
                        if (sortedList.IndexOfKey(objFunct.sname) > -1)
                        {
                            objFunct.sname = objFunct.sname + "_" + loop.ToString();
                        }
                        sortedList.Add(objFunct.sname, objFunct);
                        loop++;
                    }
                }

               // SortedList enumerates keys in sorted order, so functions appear ordered by key,
               // not in file order.
               foreach (string strDel in sortedList.Keys)
               {
                 objFunct = (mglobal.xml_funct)sortedList[strDel];
                 cmb_Functions.Items.Add(objFunct.sname);
                 xmllist.Add(objFunct);
               }
           
               objReader.Close();
               fieldFile.Close();
            }
        }

        /// <summary>
        /// Starts DoBatch on a new thread while this UI thread loops on Application.DoEvents, so
        /// the form and status window stay responsive and a cancel can be seen. After the worker
        /// ends or is aborted, glret decides which report is shown.
        /// </summary>
        private void cmdBProcess_Click(object sender, System.EventArgs e)
        {
            string source;
            string sfile;   
            string status;

            source = txt_BSource.Text;
            sfile = txt_BFile.Text;

            lb_bProccess_status.Text = "";
            lb_bProccess_status.Visible = true;

            //Spin off background process
            bcancel_process = false;
            // Each run gets a new status window; its UpdateStatus event is the cancel signal,
            // handled by objStatus_UpdateStatus.
            frmStatus objStatusTemp = new frmStatus();
            objStatus = objStatusTemp;
            objStatus.ShowInTaskbar = true;
            objStatus.UpdateStatus += new ProcessedRecord(objStatus_UpdateStatus);
            string status_msg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmUtilities/status_message", "Processing records...");
            // An empty source stops the click after the message; the status window created above
            // is never shown.
            if (source == "")
            {
                System.Windows.Forms.MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "global/source_undefined", "Source/Input file cannot be left undefined."));
                return;
            }
            objStatusTemp.lbCaption.Text = status_msg;
            objStatusTemp.cmdCancel.Visible = true;
            objStatusTemp.Show();
            Application.DoEvents();

            // Without a selected function or task, no worker is started.
            if (cmb_Functions.SelectedIndex < 0)
            {
                return;
            }

            System.Threading.Thread BatchThread = new System.Threading.Thread(new ThreadStart(DoBatch));
            bcancel_process = false;
            BatchThread.Start();

            // Polls the cancel flag while pumping messages. Without DoEvents, the status window's
            // cancel click could not run, and bcancel_process would never be set.
            do
            {
                if (bcancel_process)
                {
                    try
                    {
                        // Any exception from aborting the worker is swallowed so that the engine
                        // is still replaced below.
                        BatchThread.Abort();
                    }
                    catch
                    {
                        
                    }
                    objMARC.Dispose();
                    // The disposed engine has lost its status handler; later runs get a new one.
                    objMARC = cglobal.mglobal.CreateMARCEngine();
                    objMARC.UpdateStatus += new mengine60.ProcessedRecord(objMARC_UpdateStatus);
                    break;
                }
                Application.DoEvents();
            } while (BatchThread.IsAlive);

            if (BatchThread != null)
                BatchThread=null;

            // Completed work...
            if (glret > 0)
            {
                // With glret above 0, the status window closes and the count replaces the
                // placeholder; for example, glret 12 gives '12 files have been generated.'
                objStatusTemp.Close();

                status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                                                       "frmUtilities/txtSplitProgress_Success",
                                                       "{record_number} files have been generated.");
                status = status.Replace("{record_number}", glret.ToString());

                MessageBox.Show(status);

                // The default text already has the source path filled in; the Replace after it
                // covers a localized string that still holds {file_path}.
                status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,
                                                       "messages",
                                                       "frmUtilities/lb_status",
                                                       "Files have been processed and saved to:\n {file_path}".Replace("{file_path}",source));

                status = status.Replace("{file_path}", source);
                 
                lb_bProccess_status.Text = status;
                Application.DoEvents();
            } else if(glret==0) {
                // With glret exactly 0, the same message is used without a count: ' files have
                // been generated.' is trimmed to 'files have been generated.' and sent through
                // RaiseMessage instead of a message box.
                objStatusTemp.Close();

                status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                                                        "frmUtilities/txtSplitProgress_Success",
                                                        "{record_number} files have been generated.");
                status = status.Replace("{record_number}", "").Trim();
                cglobal.mglobal.RaiseMessage(status);

                status = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,
                                                       "messages",
                                                       "frmUtilities/lb_status",
                                                       "Files have been processed and saved to:\n {file_path}".Replace("{file_path}", source));

                status = status.Replace("{file_path}", source);
                 
                lb_bProccess_status.Text = status;
                Application.DoEvents();
            }else {
                // Any negative glret is shown only as an error line on the form.
                lb_bProccess_status.Text = "Error: No files processed";
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Raised by the status window; it only sets the flag that the wait loop in
        /// cmdBProcess_Click polls.
        /// </summary>
        private void objStatus_UpdateStatus(object sender, EventArgs e)
        {
            bcancel_process = true;
        }

        /// <summary>
        /// Worker body. In function mode, indexes 0 to 3 hand the whole folder to
        /// objMARC.BatchProcess and add its return to glret. Indexes 4 to 6 and the XML-list
        /// functions walk the files themselves, filter by ending, write into source\processed_files
        /// and add one to glret per success. Failed paths are shown in a results window. In task
        /// mode, each matching file is loaded, run through the task and saved as .mrk.
        /// </summary>
        private void DoBatch()
        {
            string source = txt_BSource.Text;
            string sfile = txt_BFile.Text;
            string sXSLT = "";
            string outputExtension = "";
            // Any text other than '[use default]' (compared case-insensitively) becomes the output
            // extension, with a leading dot added if absent; for example, 'json' becomes '.json'.
            // If it stays empty, each branch supplies its own default.
            if (txtOutputType.Text.ToLower() != "[use default]") {
                outputExtension = txtOutputType.Text;
                if (!outputExtension.StartsWith(".")) {
                    outputExtension = "." + outputExtension;
                }
            }

            int ret = 0;                                       
            int processed = 0;
            string filename = "";
            bool bremote = false;
           
            // Both counters are reset for each run; glret is read by the UI thread only after this
            // method returns.
            rec_count = 0;
            glret = 0;
            objMARC.local_TempPath = cglobal.mglobal.GetTempPath();
            // Clears the engine's cancel flag, which the per-file loops check before each file.
            objMARC.b_CancelEvent = false;
            string xsltEngineSetting = "";
            // Global xslt_engine setting, defaulting to msxml; only 'saxon' in any case selects
            // SAXON. An XML-list entry can override this later in the default case.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings" , "xslt_engine" , "msxml" , ref xsltEngineSetting);
            if (xsltEngineSetting.ToLower() == "saxon")
                objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
            else
                objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;

            if (ck_bTask.Checked == false)
            {
                try
                {
                    int iSelection = cmb_Functions.SelectedIndex;
                    switch (iSelection)
                    {
                        // Indexes 0 to 2 pass an empty extension, so the output-type box has no
                        // effect on them, and glret takes the engine's return as the file count.
                        case 0:
                            //1 = MARC to Mnemonic
            				ret = objMARC.BatchProcess(ref source, ref sfile, mengine60.mengine60.BATCH_FUNCTIONS.MARC_MNEMONIC, out processed, ckBatchProcessSubfolders.Checked, "");
                            glret += ret;
                            break;
                        case 1:
                            //2 = Mnemonic to MARC
                            ret = objMARC.BatchProcess(ref source, ref sfile, mengine60.mengine60.BATCH_FUNCTIONS.MNEMONIC_MARC, out processed, ckBatchProcessSubfolders.Checked, "");
                            glret += ret;
                            break;
                        case 2:
                            //3 = MARC to MARCXML
                            ret = objMARC.BatchProcess(ref source, ref sfile, mengine60.mengine60.BATCH_FUNCTIONS.MARC_MARCXML, out processed, ckBatchProcessSubfolders.Checked, "");
                            glret += ret;
                            break;
                        case 3:
                            //4 = MARCXML to MARC
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt" , "marcxml" , "" , ref sXSLT);
                            string useSax = "";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings" , "marcxml_sax" , "1" , ref useSax);
                            if (useSax == "1") { sXSLT = ""; }
                            ret = objMARC.BatchProcess(ref source, ref sfile, ref sXSLT, mengine60.mengine60.BATCH_FUNCTIONS.MARCXML_MARC, out processed, ckBatchProcessSubfolders.Checked, outputExtension);
                            glret += ret;
                            break;
                        // Cases 4, 5 and 6 share one body and are told apart by iSelection inside
                        // the file loop.
                        case 4:
                            //5 = MARC to JSON
                        case 5:
                            //6 = JSON to MARC
                        case 6:
                            //7 = XML to JSON
                            string remote = "";
                            processed = 0;
                            // An empty or missing source sets ret to -1 and leaves glret at 0, so
                            // the UI shows the message without a count.
                            if (source.Length == 0) { ret = -1; } else if (!Directory.Exists(source)) { ret = -1; }
                            else {
                                try {
                                    // The trailing separator is added before 'processed_files' is
                                    // appended, so the output folder lands inside the source
                                    // rather than beside it. If it cannot be created, the case
                                    // ends with ret -1.
                                    if (!source.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                        source = source + Path.DirectorySeparatorChar.ToString();
                                    Directory.CreateDirectory(source + "processed_files");
                                } catch {
                                    ret = -1;
                                    break;
                                }

                                // File types are ';'-separated endings matched case-insensitively
                                // against the whole path; for example, '.mrc;.dat' takes 'A.MRC'.
                                // A completely empty field matches every file.
                                string[] arr_sfile = sfile.Split(";".ToCharArray());
                                glret = 0;
                                string strError = "";

                                // With subfolders, every file below the source is taken, but
                                // none from processed_files.
                                foreach (String path in Directory.GetFiles(source, "*", ckBatchProcessSubfolders.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)) {
                                    remote = "";
                                    if (path.StartsWith(source + "processed_files" + Path.DirectorySeparatorChar)) {
                                        continue;
                                    }
                                    // Stops between files once the engine's cancel flag is set;
                                    // the file in progress is not interrupted.
                                    if (objMARC.b_CancelEvent) {
                                        break;
                                    }
                                    // Progress is counted before the filter, so the caption counts
                                    // files examined, whether they match or not.
                                    objMARC_UpdateStatus(this, new System.EventArgs());
                                    if (arr_sfile.Length == 1 && arr_sfile[0] == "") {
                                        remote = path;
                                    }

                                    if (remote.Length == 0) {
                                        for (int pi = 0; pi < arr_sfile.Length; pi++) {
                                            if (path.ToLower().EndsWith(arr_sfile[pi].ToLower())) {
                                                remote = path;
                                                break;
                                            }
                                        }
                                    }

                                    if (remote != "") {
                                        // Each output keeps the input's base name with the chosen
                                        // or default extension, and the name is passed through
                                        // NextAvailableFilename before writing; for example, a.mrc
                                        // becomes processed_files\a.json.
                                        if (iSelection == 4) {
                                            // The default is stored in outputExtension itself, so
                                            // once set it applies to every later file in the run.
                                            if (outputExtension == "") {
                                                outputExtension = ".json";
                                            }
                                            filename = source + "processed_files" + Path.DirectorySeparatorChar.ToString() + Path.GetFileNameWithoutExtension(path) + outputExtension;
                                            filename = cglobal.mglobal.NextAvailableFilename(filename);
                                            
                                            ret = objMARC.ReadMARCtoJSON(ref remote, ref filename, out processed);
                                        } else if (iSelection == 5) {
                                            if (outputExtension == "") {
                                                outputExtension = ".mrc";
                                            }
                                            filename = source + "processed_files" + Path.DirectorySeparatorChar.ToString() + Path.GetFileNameWithoutExtension(path) + outputExtension;
                                            filename = cglobal.mglobal.NextAvailableFilename(filename);
   
                                            ret = objMARC.ReadJSONtoMARC(ref remote, ref filename, out processed);
                                        } else if (iSelection == 6) {
                                            if (outputExtension == "") {
                                                outputExtension = ".mrc";
                                            }  
                                            filename = source + "processed_files" + Path.DirectorySeparatorChar.ToString() + Path.GetFileNameWithoutExtension(path) + outputExtension;
                                            filename = cglobal.mglobal.NextAvailableFilename(filename);
                                            
                                            // The return value of ReadXMLtoJSON is not read; ret
                                            // is set to 0, so every matched file in this case
                                            // counts as a success.
                                            objMARC.ReadXMLtoJSON(ref remote, ref filename, out processed);
                                            ret = 0;
                                        }

                                        // A negative return marks a failure: the input path is
                                        // listed for the results window instead of being counted.
                                        if (ret < 0) {
                                            strError += remote + Environment.NewLine;
                                        }
                                        else
                                            glret++;
                                    }

                                }
                                if (strError.Trim().Length > 0) {
                                    // The results window is made on the form's thread, not this worker's.
                                    this.Invoke((MethodInvoker)delegate {
                                        frmResults objResult = new frmResults();
                                        objResult.rEdit.Text = "Error Processing Files:" + Environment.NewLine + strError;
                                        objResult.Show();
                                    });
                                }
                                // Returns directly, so the case's break and the outer catch are
                                // bypassed, and glret holds the success count.
                                return;
                            }
                            break;
                        // Any index past 6 is an XML-list function, looked up in sortedList by its
                        // combo text.
                        default:
                            string[] arr_sfilex;
                            string remotex = "";
                            processed = 0;
                            if (source.Length == 0) { ret = -1; } else if (!Directory.Exists(source)) { ret = -1; }
                            else {
                                string sep = Path.DirectorySeparatorChar.ToString();
                                try {
                                    if (!source.EndsWith(sep))
                                        source = source + sep;
                                    Directory.CreateDirectory(source + "processed_files");
                                } catch {
                                    ret = -1;
                                    break;
                                }
                                
                                arr_sfilex = sfile.Split(";".ToCharArray());
                                mglobal.xml_funct xmlR = new mglobal.xml_funct();

                                // Only XML-list names are keys in function mode, which is why the
                                // fixed conversions are handled by index above.
                                xmlR = (mglobal.xml_funct)sortedList[cmb_Functions.Items[cmb_Functions.SelectedIndex].ToString()];

                                // Engine column: 0 re-reads the global setting, 1 forces MSXML,
                                // and any other value forces SAXON.
                                if (xmlR.lEngine == 0)
                                {
                                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml", ref xsltEngineSetting);
                                    if (xsltEngineSetting.ToLower() == "saxon")
                                        objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
                                    else
                                        objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
                                }
                                else if (xmlR.lEngine == 1)
                                    objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
                                else
                                    objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;

                                // getRemote 'yes' in any case sets bremote, which is passed to
                                // every engine read call below.
                                if (xmlR.getRemote.ToLower() == "yes") {
                                    bremote = true;
                                }

                                // MARC to MARCXML and MARCXML to MARC list entries are run through
                                // BatchProcess on the whole folder with subfolders off, whatever
                                // the checkbox says, and glret takes the engine's return.
                                if (xmlR.start == mglobal.xml_type.marc && xmlR.end == mglobal.xml_type.xmlmarc) {
                                    glret = objMARC.BatchProcess(ref source, ref sfile, mengine60.mengine60.BATCH_FUNCTIONS.MARC_MARCXML, out processed, false, outputExtension);
                                } else if (xmlR.start == mglobal.xml_type.xmlmarc && xmlR.end == mglobal.xml_type.marc) {
                                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt" , "marcxml" , "" , ref sXSLT);
                                    glret = objMARC.BatchProcess(ref source, ref sfile, ref sXSLT, mengine60.mengine60.BATCH_FUNCTIONS.MARCXML_MARC, out processed, false, outputExtension);
                                } else {
                                    // Other start/end pairs are processed file by file: the top
                                    // folder only here, or recursively through
                                    // BatchProcessDirectory when subfolders are on.
                                    glret = 0;
                                    string strError = "";

                                    if (ckBatchProcessSubfolders.Checked==false) {
                                        foreach (String path in Directory.GetFiles(source)) {
                                            remotex = "";
                                            if (objMARC.b_CancelEvent) {
                                                break;
                                            }
                                            objMARC_UpdateStatus(this, new System.EventArgs());
                                            if (arr_sfilex.Length == 1 && arr_sfilex[0] == "") {
                                                remotex = path;
                                            }

                                            if (remotex.Length == 0) {
                                                for (int pi = 0; pi < arr_sfilex.Length; pi++) {
                                                    if (path.ToLower().EndsWith(arr_sfilex[pi].ToLower())) {
                                                        remotex = path;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (remotex != "") {
                                                // A marc-to-other entry transforms MARC with the
                                                // entry's stylesheet; the default extension is .xml.
                                                if (xmlR.start == mglobal.xml_type.marc && xmlR.end == mglobal.xml_type.other) {
                                                    if (outputExtension == "") {
                                                        outputExtension = ".xml";
                                                    }

                                                    filename = source + "processed_files" + sep + Path.GetFileNameWithoutExtension(path) + outputExtension;
                                                    filename = cglobal.mglobal.NextAvailableFilename(filename);

                                                    sXSLT = xmlR.spath;
                                                    ret = objMARC.ReadMARCtoXML(ref remotex, ref filename, ref sXSLT, bremote, out processed);
                                                } else {
                                                    // Pairs from xmlmarc or other to other or xmlmarc
                                                    // run XML-to-XML with the entry's stylesheet;
                                                    // marc/xmlmarc pairs were already taken by the
                                                    // BatchProcess branches.
                                                    if ((xmlR.start == mglobal.xml_type.xmlmarc || xmlR.start == mglobal.xml_type.other) &&
                                                        (xmlR.end == mglobal.xml_type.other || xmlR.end == mglobal.xml_type.xmlmarc))
                                                    {
                                                        if (outputExtension =="") {
                                                            outputExtension = ".xml";
                                                        }
                                                        filename = source + "processed_files" + sep + Path.GetFileNameWithoutExtension(path) + outputExtension;
                                                        filename = cglobal.mglobal.NextAvailableFilename(filename);

                                                        string xslPath = xmlR.spath;
                                                        ret = objMARC.ReadXMLtoXML(ref remotex, ref filename, ref xslPath, bremote, out processed);

                                                    } else if (xmlR.start == mglobal.xml_type.other && xmlR.end == mglobal.xml_type.marc) {
                                                        // An other-to-marc entry uses the entry's stylesheet
                                                        // together with the xslt/marcxml stylesheet. The
                                                        // last argument is 5 when toMarc8 is 'yes' and 1
                                                        // otherwise.
                                                        sXSLT = "";
                                                        string local = xmlR.spath; 
                                                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt" , "marcxml" , "" , ref sXSLT);
                                                        if (outputExtension == "") {
                                                            outputExtension = ".mrc";
                                                        }
                                                        filename = source + "processed_files" + sep + Path.GetFileNameWithoutExtension(path) + outputExtension;
                                                        filename = cglobal.mglobal.NextAvailableFilename(filename);

                                                        if (xmlR.toMarc8.ToLower() == "yes") {
                                                            ret = objMARC.ReadXMLtoMARC(ref remotex, ref filename, ref local, ref sXSLT, bremote, out processed, 5);
                                                        } else {
                                                            ret = objMARC.ReadXMLtoMARC(ref remotex, ref filename, ref local, ref sXSLT, bremote, out processed, 1);
                                                        }
                                                    }
                                                }

                                                if (ret < 0) {
                                                    strError += remotex + Environment.NewLine;
                                                }
                                                else
                                                    glret++;
                                            }
                                        }
                                    } else {
                                        // BatchProcessDirectory returns the failed paths as text
                                        // and adds its successes to glret itself.
                                        strError = BatchProcessDirectory(source, arr_sfilex);
                                    }
                                    if (strError.Trim().Length > 0) {
                                        this.Invoke((MethodInvoker)delegate {
                                            frmResults objResult = new frmResults();
                                            objResult.rEdit.Text = "Error Processing Files:" + Environment.NewLine + strError;
                                            objResult.Show();
                                        });
                                    }
                                }
                            }
                            break;
                    }
                }
                catch (Exception er)
                {
                    // Any exception in function mode is shown in a message box raised from this
                    // worker thread.
                    System.Windows.Forms.MessageBox.Show(er.ToString());
                }
            }
            else
            {
                string[] arr_sfile;
                string remote = "";
                processed = 0;
                // In task mode, an empty or missing source ends the worker with glret still 0.
                if (source.Length == 0)
                {
                    ret = -1;
                    return;
                }
                else if (!System.IO.Directory.Exists(source))
                {
                    ret = -1;
                    return;
                }
                else
                {
                    string sep = System.IO.Path.DirectorySeparatorChar.ToString();
                    try
                    {
                        if (source.EndsWith(sep) == false) source = source + sep;
                        Directory.CreateDirectory(source + "processed_files");
                    }
                    catch
                    {
                        ret = -1;
                        return;
                    }

                    
                        arr_sfile = sfile.Split(";".ToCharArray());

                        // The combo text is the key to the task file path stored by
                        // ck_bTask_CheckedChanged.
                        string tasklocation = (string)sortedList[cmb_Functions.Items[cmb_Functions.SelectedIndex].ToString()];

                        glret = 0;
                        string strError = "";
                        if (ckBatchProcessSubfolders.Checked == false)
                        {
                            foreach (String path in System.IO.Directory.GetFiles(source))
                            {
                                remote = "";
                                if (objMARC.b_CancelEvent)
                                {
                                    break;
                                }
                                objMARC_UpdateStatus(this, new System.EventArgs());
                                if (arr_sfile.Length == 1 && arr_sfile[0] == "") { remote = path; }
                                if (remote.Length == 0)
                                {
                                    for (int pi = 0; pi < arr_sfile.Length; pi++)
                                    {
                                        if (path.ToLower().EndsWith(arr_sfile[pi].ToLower()))
                                        {
                                            remote = path;
                                            break;
                                        }
                                    }
                                }
                                if (remote != "")
                                {
                                    try
                                    {
                                            // Each file gets its own editor: load, run the task,
                                            // save under processed_files, then dispose. Any
                                            // exception in these steps lists the file as failed.
                                            meEditor oEdit = new meEditor(null);
                                            oEdit.LoadFile(remote, false, true, false);
                                            oEdit.RunTask(tasklocation, true, null, true);
                                            // Task output is always .mrk; the output-type box is
                                            // not read in task mode.
                                            filename = source + "processed_files" + sep + System.IO.Path.GetFileNameWithoutExtension(remote) + ".mrk";
                                            filename = cglobal.mglobal.NextAvailableFilename(filename);
                                            oEdit.SaveFile(filename);
                                            oEdit.Dispose();
                                            glret++;
                                    }
                                    catch
                                    {
                                        strError += remote + Environment.NewLine;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Recursive task processing; failures come back as text and successes
                            // are added to glret.
                            strError = BatchProcessTaskDirectory(source, arr_sfile);
                        }

                         if (strError.Trim().Length > 0)
                         {
                            this.Invoke((MethodInvoker)delegate {
                                frmResults objResult = new frmResults();
                                objResult.rEdit.Text = "Error Processing Files:" + Environment.NewLine + strError;
                                objResult.Show();
                            });
                         }
                         return;
                }
            }
        }

        /// <summary>
        /// Depth-first walk for task mode: files of this folder first, then each subfolder except
        /// any named processed_files (in any case) at any depth. The failed-path lines from every
        /// level are concatenated into one string.
        /// </summary>
        public string BatchProcessTaskDirectory(string targetDirectory, string[] extensions)
        {
            string strReturn = "";
            foreach (string fileName in System.IO.Directory.GetFiles(targetDirectory))
            {
                strReturn += BatchProcessFileTask(fileName, extensions);
            }

            foreach (string subdirectory in System.IO.Directory.GetDirectories(targetDirectory))
            {
                // The output folder is not walked, so files written by this run are not taken again.
                if (Path.GetFileName(subdirectory).ToLower() == "processed_files") continue;
                strReturn += BatchProcessTaskDirectory(subdirectory, extensions);
            }
            return strReturn;
        }

        /// <summary>
        /// Same walk as BatchProcessTaskDirectory, but each file goes through BatchProcessFile for
        /// the selected XML-list function.
        /// </summary>
        public string BatchProcessDirectory(string targetDirectory, string[] extensions)
        {
            string strReturn = "";
            foreach (string fileName in System.IO.Directory.GetFiles(targetDirectory))
            {
                // process the file
                strReturn += BatchProcessFile(fileName, extensions);
            }

            foreach(string subdirectory in System.IO.Directory.GetDirectories(targetDirectory))
            {
                if (Path.GetFileName(subdirectory).ToLower() == "processed_files") continue;
                strReturn += BatchProcessDirectory(subdirectory, extensions);
            }
            return strReturn;
        }

        /// <summary>
        /// Handles one file in recursive task mode: filters by ending, then loads the file, runs
        /// the task, saves it as .mrk and adds one to glret. Output always goes to the top source
        /// folder's processed_files, so files from different subfolders share one output folder.
        /// </summary>
        public string BatchProcessFileTask(string path, string[] arr_Extensions)
        {
            string source = txt_BSource.Text;
            string sep = System.IO.Path.DirectorySeparatorChar.ToString();
            // As in DoBatch, the separator is appended before "processed_files" is joined on.
            if (!source.EndsWith(sep)) source = source + sep;
            string tasklocation = (string)sortedList[cmb_Functions.Items[cmb_Functions.SelectedIndex].ToString()];

            string filename;
            string error = "";
            string remote = "";

            // Once cancelled, this returns no error text, so the recursion keeps walking without
            // processing anything.
            if (objMARC.b_CancelEvent)
            {
                return "";
            }
            objMARC_UpdateStatus(this, new System.EventArgs());
            // An empty file-type field matches every file; otherwise the endings are compared
            // case-insensitively with the whole path.
            if (arr_Extensions.Length == 1 && arr_Extensions[0] == "") { remote = path; }
            if (remote.Length == 0)
            {
                for (int pi = 0; pi < arr_Extensions.Length; pi++)
                {
                    if (path.ToLower().EndsWith(arr_Extensions[pi].ToLower()))
                    {
                        remote = path;
                        break;
                    }
                }
            }
            meEditor oEdit = new meEditor(null);

            if (remote != "")
            {
                try
                {
                   oEdit.LoadFile(remote, false, true, false);
                   oEdit.RunTask(tasklocation, true, null, true);
                   filename = source + "processed_files" + sep + System.IO.Path.GetFileNameWithoutExtension(remote) + ".mrk";
                   filename = cglobal.mglobal.NextAvailableFilename(filename);
                   oEdit.SaveFile(filename);
                   oEdit.Dispose();
                   glret++;
                }
                catch
                {
                   error = error + remote + Environment.NewLine;
                }
            }
            return error;
        }

        /// <summary>
        /// Handles one file in recursive XML-list mode. Output goes to the top source folder's
        /// processed_files with a fixed .xml or .mrc extension, and a failure comes back as a path
        /// line.
        /// </summary>
        public string BatchProcessFile(string path, string[] arr_Extensions)
        {
            string source = txt_BSource.Text;
            string sep = System.IO.Path.DirectorySeparatorChar.ToString();
            // As in DoBatch, the separator is appended before "processed_files" is joined on.
            if (!source.EndsWith(sep)) source = source + sep;
            string sXSLT;
            string outputExtension = "";
            if (txtOutputType.Text.ToLower() != "[use default]") {
                outputExtension = txtOutputType.Text;
                if (!outputExtension.StartsWith(".")) {
                    outputExtension = "." + outputExtension;
                }
            }
           
            mglobal.xml_funct xmlR = new mglobal.xml_funct();
            xmlR = (mglobal.xml_funct)sortedList[cmb_Functions.Items[cmb_Functions.SelectedIndex].ToString()];
            
            string xpath;
            string filename;
            bool bremote = false;
            string error = "";
            int ret = 0;
            int processed = 0;
            
            // Same getRemote rule as in DoBatch: 'yes' in any case sets bremote.
            if (xmlR.getRemote.ToLower() == "yes") {
                bremote = true;
            }           
            
            string remote = "";

            // Once cancelled, this returns no error text, so the directory walk continues without
            // processing anything.
            if (objMARC.b_CancelEvent)
            {
                return "";
            }
            objMARC_UpdateStatus(this, new System.EventArgs());
            if (arr_Extensions.Length == 1 && arr_Extensions[0] == "") { remote = path; }
            if (remote.Length == 0)
            {
                for (int pi = 0; pi < arr_Extensions.Length; pi++)
                {
                    if (path.ToLower().EndsWith(arr_Extensions[pi].ToLower()))
                    {
                        remote = path;
                        break;
                    }
                }
            }
            if (remote != "")
            {
                // A marc-to-other entry transforms MARC with the entry's stylesheet into a .xml
                // file.
                if (xmlR.start == mglobal.xml_type.marc && xmlR.end == mglobal.xml_type.other)
                {
                   filename = source + "processed_files" + sep + System.IO.Path.GetFileNameWithoutExtension(remote) + ".xml";
                   filename = cglobal.mglobal.NextAvailableFilename(filename);
                   xpath = xmlR.spath;
                   ret = objMARC.ReadMARCtoXML(ref remote, ref filename, ref xpath,bremote, out processed);
                   glret += ret;
                }
                else if(xmlR.start==mglobal.xml_type.xmlmarc || xmlR.start==mglobal.xml_type.other)
                  { 
                     if(xmlR.end==mglobal.xml_type.other || xmlR.end==mglobal.xml_type.xmlmarc)
                     {//process with a supplied xsl
                       filename = source + "processed_files" + sep + System.IO.Path.GetFileNameWithoutExtension(remote) + ".xml";
                       filename = cglobal.mglobal.NextAvailableFilename(filename);

                       xpath = xmlR.spath;
                       ret = objMARC.ReadXMLtoXML(ref remote, ref filename, ref xpath, bremote, out processed);
                       glret += ret;
                     }
                  } if(xmlR.start == mglobal.xml_type.other && xmlR.end == mglobal.xml_type.marc) {
                       // An other-to-marc entry uses the entry's stylesheet together with the
                       // xslt/marcxml stylesheet; the last argument is 5 when toMarc8 is 'yes' and
                       // 1 otherwise.
                       sXSLT = "";  
                       string local = xmlR.spath; 
                       cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt" , "marcxml" , "" , ref sXSLT);
                       filename = source + "processed_files" + sep + System.IO.Path.GetFileNameWithoutExtension(remote) + ".mrc";
                       filename = cglobal.mglobal.NextAvailableFilename(filename);

                       if (xmlR.toMarc8.ToLower() == "yes") {
                            ret = objMARC.ReadXMLtoMARC(ref remote, ref filename, ref local, ref sXSLT, bremote, out processed,5);
                       } else {
                            ret = objMARC.ReadXMLtoMARC(ref remote, ref filename, ref local, ref sXSLT, bremote, out processed,1);
                       }
                       glret += ret;
                    }
                  // A negative ret lists the input path as failed.
                  if (ret < 0) {
                     error = error + remote + Environment.NewLine;
                  }
                  else
                     glret++;
                }

            return error;
        }

        /// <summary>
        /// The designer already holds the seven fixed conversions, so BuildList only appends the
        /// XML-list entries before the first item is selected. The engine's normalization and
        /// MARC21 flags are copied from the global settings once, here, for every run made from
        /// this form.
        /// </summary>
        private void frmBatchProcessRecords_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });
            cglobal.mglobal.SizeLabels(this, false);

            BuildList();
            cmb_Functions.SelectedIndex = 0;
            objMARC.UTFNormalization = cglobal.UTFNormalization;
            objMARC.IsMARC21 = cglobal.IsMARC21Format;
        }
#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which owns timer1, only when called with disposing
			// set.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer layout. The combo starts with the seven fixed conversions in the index order
		/// that DoBatch's switch expects, and txtOutputType starts as '[use default]', the value
		/// DoBatch treats as no override.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBatchProcessRecords));
            this.lb_bProccess_status = new System.Windows.Forms.Label();
            this.ck_bTask = new System.Windows.Forms.CheckBox();
            this.ckBatchProcessSubfolders = new System.Windows.Forms.CheckBox();
            this.cmb_Functions = new System.Windows.Forms.ComboBox();
            this.lb_Operation = new System.Windows.Forms.Label();
            this.cmdBClose = new System.Windows.Forms.Button();
            this.cmdBProcess = new System.Windows.Forms.Button();
            this.cmdBOpen = new System.Windows.Forms.PictureBox();
            this.txt_BFile = new System.Windows.Forms.TextBox();
            this.txt_BSource = new System.Windows.Forms.TextBox();
            this.lb_Extensions = new System.Windows.Forms.Label();
            this.lb_BSource = new System.Windows.Forms.Label();
            this.lbBTitle = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOutputType = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmdBOpen)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb_bProccess_status
            // 
            this.lb_bProccess_status.Location = new System.Drawing.Point(32, 392);
            this.lb_bProccess_status.Name = "lb_bProccess_status";
            this.lb_bProccess_status.Size = new System.Drawing.Size(481, 70);
            this.lb_bProccess_status.TabIndex = 72;
            this.lb_bProccess_status.Text = "Status:\r\n\r\n\r\n";
            // 
            // ck_bTask
            // 
            this.ck_bTask.AutoSize = true;
            this.ck_bTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ck_bTask.Location = new System.Drawing.Point(13, 163);
            this.ck_bTask.Name = "ck_bTask";
            this.ck_bTask.Size = new System.Drawing.Size(118, 24);
            this.ck_bTask.TabIndex = 71;
            this.ck_bTask.Text = "Load Tasks";
            this.ck_bTask.UseVisualStyleBackColor = true;
            this.ck_bTask.CheckedChanged += new System.EventHandler(this.ck_bTask_CheckedChanged);
            // 
            // ckBatchProcessSubfolders
            // 
            this.ckBatchProcessSubfolders.AutoSize = true;
            this.ckBatchProcessSubfolders.Location = new System.Drawing.Point(35, 122);
            this.ckBatchProcessSubfolders.Margin = new System.Windows.Forms.Padding(4);
            this.ckBatchProcessSubfolders.Name = "ckBatchProcessSubfolders";
            this.ckBatchProcessSubfolders.Size = new System.Drawing.Size(169, 24);
            this.ckBatchProcessSubfolders.TabIndex = 70;
            this.ckBatchProcessSubfolders.Text = "Include Subfolders";
            this.ckBatchProcessSubfolders.UseVisualStyleBackColor = true;
            // 
            // cmb_Functions
            // 
            this.cmb_Functions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Functions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            object[] temporaryArray0 = new Object[] {
            "From MARC to Mnemonic",
            "From Mnemonic to MARC",
            "From MARC to MARCXML",
            "From MARCXML to MARC",
            "From MARC to JSON",
            "From JSON to MARC",
            "From XML to JSON"};
            this.cmb_Functions.Items.AddRange(temporaryArray0);
            this.cmb_Functions.Location = new System.Drawing.Point(11, 125);
            this.cmb_Functions.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_Functions.Name = "cmb_Functions";
            this.cmb_Functions.Size = new System.Drawing.Size(420, 28);
            this.cmb_Functions.TabIndex = 69;
            // 
            // lb_Operation
            // 
            this.lb_Operation.AutoSize = true;
            this.lb_Operation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Operation.Location = new System.Drawing.Point(9, 99);
            this.lb_Operation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Operation.Name = "lb_Operation";
            this.lb_Operation.Size = new System.Drawing.Size(78, 20);
            this.lb_Operation.TabIndex = 68;
            this.lb_Operation.Text = "Function:";
            // 
            // cmdBClose
            // 
            this.cmdBClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdBClose.Location = new System.Drawing.Point(561, 134);
            this.cmdBClose.Margin = new System.Windows.Forms.Padding(4);
            this.cmdBClose.Name = "cmdBClose";
            this.cmdBClose.Size = new System.Drawing.Size(109, 35);
            this.cmdBClose.TabIndex = 67;
            this.cmdBClose.Text = "&Close";
            this.cmdBClose.UseVisualStyleBackColor = false;
            this.cmdBClose.Click += new System.EventHandler(this.cmdBClose_Click);
            // 
            // cmdBProcess
            // 
            this.cmdBProcess.BackColor = System.Drawing.SystemColors.Control;
            this.cmdBProcess.Location = new System.Drawing.Point(561, 84);
            this.cmdBProcess.Margin = new System.Windows.Forms.Padding(4);
            this.cmdBProcess.Name = "cmdBProcess";
            this.cmdBProcess.Size = new System.Drawing.Size(109, 36);
            this.cmdBProcess.TabIndex = 66;
            this.cmdBProcess.Text = "&Process";
            this.cmdBProcess.UseVisualStyleBackColor = false;
            this.cmdBProcess.Click += new System.EventHandler(this.cmdBProcess_Click);
            // 
            // cmdBOpen
            // 
            this.cmdBOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdBOpen.Image")));
            this.cmdBOpen.Location = new System.Drawing.Point(495, 86);
            this.cmdBOpen.Margin = new System.Windows.Forms.Padding(4);
            this.cmdBOpen.Name = "cmdBOpen";
            this.cmdBOpen.Size = new System.Drawing.Size(32, 32);
            this.cmdBOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdBOpen.TabIndex = 65;
            this.cmdBOpen.TabStop = false;
            this.cmdBOpen.Click += new System.EventHandler(this.cmdBOpen_Click);
            // 
            // txt_BFile
            // 
            this.txt_BFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_BFile.Location = new System.Drawing.Point(12, 52);
            this.txt_BFile.Margin = new System.Windows.Forms.Padding(4);
            this.txt_BFile.MaxLength = 65536;
            this.txt_BFile.Name = "txt_BFile";
            this.txt_BFile.Size = new System.Drawing.Size(103, 27);
            this.txt_BFile.TabIndex = 64;
            // 
            // txt_BSource
            // 
            this.txt_BSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_BSource.Location = new System.Drawing.Point(34, 89);
            this.txt_BSource.Margin = new System.Windows.Forms.Padding(4);
            this.txt_BSource.Name = "txt_BSource";
            this.txt_BSource.Size = new System.Drawing.Size(453, 27);
            this.txt_BSource.TabIndex = 63;
            // 
            // lb_Extensions
            // 
            this.lb_Extensions.AutoSize = true;
            this.lb_Extensions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Extensions.Location = new System.Drawing.Point(7, 28);
            this.lb_Extensions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Extensions.Name = "lb_Extensions";
            this.lb_Extensions.Size = new System.Drawing.Size(158, 20);
            this.lb_Extensions.TabIndex = 62;
            this.lb_Extensions.Text = "Process File Types:";
            // 
            // lb_BSource
            // 
            this.lb_BSource.AutoSize = true;
            this.lb_BSource.Location = new System.Drawing.Point(29, 65);
            this.lb_BSource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_BSource.Name = "lb_BSource";
            this.lb_BSource.Size = new System.Drawing.Size(141, 20);
            this.lb_BSource.TabIndex = 61;
            this.lb_BSource.Text = "Source Directory:";
            // 
            // lbBTitle
            // 
            this.lbBTitle.AutoSize = true;
            this.lbBTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBTitle.Location = new System.Drawing.Point(28, 15);
            this.lbBTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbBTitle.Name = "lbBTitle";
            this.lbBTitle.Size = new System.Drawing.Size(305, 25);
            this.lbBTitle.TabIndex = 60;
            this.lbBTitle.Text = "Batch Process MARC Records";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtOutputType);
            this.groupBox1.Controls.Add(this.lb_Extensions);
            this.groupBox1.Controls.Add(this.txt_BFile);
            this.groupBox1.Controls.Add(this.ck_bTask);
            this.groupBox1.Controls.Add(this.lb_Operation);
            this.groupBox1.Controls.Add(this.cmb_Functions);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(33, 170);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(487, 202);
            this.groupBox1.TabIndex = 73;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(268, 28);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 20);
            this.label1.TabIndex = 72;
            this.label1.Text = "Output File Type:";
            // 
            // txtOutputType
            // 
            this.txtOutputType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOutputType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutputType.Location = new System.Drawing.Point(273, 52);
            this.txtOutputType.Margin = new System.Windows.Forms.Padding(4);
            this.txtOutputType.MaxLength = 65536;
            this.txtOutputType.Name = "txtOutputType";
            this.txtOutputType.Size = new System.Drawing.Size(132, 27);
            this.txtOutputType.TabIndex = 73;
            this.txtOutputType.Text = "[use default]";
            // 
            // frmBatchProcessRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(687, 491);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lb_bProccess_status);
            this.Controls.Add(this.ckBatchProcessSubfolders);
            this.Controls.Add(this.cmdBClose);
            this.Controls.Add(this.cmdBProcess);
            this.Controls.Add(this.cmdBOpen);
            this.Controls.Add(this.txt_BSource);
            this.Controls.Add(this.lb_BSource);
            this.Controls.Add(this.lbBTitle);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBatchProcessRecords";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Batch Process Records";
            this.Load += new System.EventHandler(this.frmBatchProcessRecords_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdBOpen)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	#endregion
    }
}
