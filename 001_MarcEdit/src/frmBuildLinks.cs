/*
 * Resolves headings in a chosen source to linked-data links. Three sources are accepted: MARC data
 * from a file, MARC data from an attached editor, or one column of a workbook or tab-delimited
 * text file. For MARC input, cmdProcess_Click stages the source in temp files and runs
 * meedit60.BuildLinks on a worker thread. It then polls with DoEvents until bThreadStillAlive
 * clears, while a 45-second timer compares icount with picount to spot a stalled run. For
 * spreadsheet input, one column is resolved row by row on the UI thread through BibFrameTools, and
 * each result is written beside the term. PopulateLinkedData presets the options and can run the
 * process unattended; bTask turns Process into building a task string instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.Xml;

using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;


namespace MarcEdit
{
public partial class frmBuildLinks : Form
{
    /// <summary>
    /// When set, the source is the editor's content, saved to a temp file. The editor's log handle
    /// is reused, and the result is pushed back with UpdateEditor instead of being written to
    /// txtSave.
    /// </summary>
    internal meEditor gmeEditor;
    /// <summary>
    /// Receives the tab-delimited option string when bTask is true; that is the only use of it
    /// here.
    /// </summary>
    public frmTaskEditor pTEdit;
    public bool bTask = false;
    /// <summary>
    /// Set only by PopulateLinkedData when it runs unattended. It turns off the messages from
    /// ValidateInput and sends the final status to gmeEditor.TaskStatusMessage instead of a message
    /// box.
    /// </summary>
    private bool SuppressMessages = false;
    /// <summary>
    /// Counts UpdateStatus events, one per processed record, and is reset to 0 at the start of each
    /// run.
    /// </summary>
    int icount = 0;
    /// <summary>
    /// Holds the icount seen at the last stall-check tick. If a tick finds the two equal, no record
    /// finished during the 45-second interval.
    /// </summary>
    int picount = 0;

    /// <summary>
    /// One-shot timer that clears the "Rules file was updated." notice 2.5 seconds after Load shows
    /// it.
    /// </summary>
    private System.Windows.Forms.Timer gticks;
    /// <summary>
    /// Stall-check timer for the threaded MARC run, created anew on each Process click.
    /// </summary>
    private System.Windows.Forms.Timer pticks;
    Thread linking_thread;
    /// <summary>
    /// When true, a stall tick returns without prompting; it is cleared at the start of each run
    /// and on ticks.
    /// </summary>
    bool bMessVisible = false;
    /// <summary>
    /// Keeps the polling loop in cmdProcess_Click spinning. Only CancelThread clears it, either
    /// when the worker finishes or when the user cancels from the stall dialog.
    /// </summary>
    bool bThreadStillAlive = false;
    /// <summary>
    /// Blocks a second stall prompt while one is open. MessageBox pumps messages, so pticks can
    /// tick again during the dialog.
    /// </summary>
    bool bShowDialog = false;
    /// <summary>
    /// Delegate types used by SetLabel and SetText to re-enter themselves on the UI thread through
    /// Invoke.
    /// </summary>
    delegate void SetLabelCallback(Label c, string text);
    delegate void SetTextCallback(TextBox c, string text);


    public frmBuildLinks()
    {
        InitializeComponent();
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        // Only a thread whose state equals Running triggers the confirmation; in any other state
        // the form closes straight away.
        if (linking_thread != null && linking_thread.ThreadState == System.Threading.ThreadState.Running)
        {
            if (MessageBox.Show("The resolution thread is still running.  Are you sure you want to exit?", "Abort Linking Thread In Process?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Answering Yes aborts the worker and falls through to Close; answering No returns
                // and leaves the form open.
                linking_thread.Abort();
            }
            else
                return;
        }

        this.Close();
    }
    private void pictSave_Click(object sender, EventArgs e)
    {
        // The source file's extension picks which spreadsheet filter sits between the MARC filters
        // and "All Files". For example, "list.txt" adds the tab-delimited filter, while a .mrc
        // source adds none.
        string sTemp = string.Empty;
        string excel_filter = "";
        if (txtSource.Text.ToLower().EndsWith("xls"))
        {
            excel_filter = "Binary Excel File (*.xls)|*.xls|";
        }
        else if (txtSource.Text.ToLower().EndsWith("xlsx"))
        {
            excel_filter = "XML Excel File (*.xlsx)|*.xlsx|";
        }
        else if (txtSource.Text.ToLower().EndsWith("txt"))
        {
            excel_filter = "Tab Delimited Text (*.txt)|*.txt|";
        }

        // Starts the dialog in the last save directory, defaulting to UserDataPath; it is stored
        // under the "save" key below.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sTemp);
        txtSave.Text = cglobal.mglobal.SaveFile(sTemp, "MARC File (*.mrc)|*.mrc|Mnemonic MARC File (*.mrk)|*.mrk|" + excel_filter + "All Files (*.*)|*.*", ".mrc", "Save File");

        // The directory is remembered only when a path came back.
        if (txtSave.Text.Length > 0)
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", Path.GetDirectoryName(txtSave.Text));
    }
    private void pictOpen_Click(object sender, EventArgs e)
    {
        string sTemp = string.Empty;

        string excel_filter = "";
        // Here the filter follows the save box's extension. When it matches none of the three, all
        // three spreadsheet filters are offered.
        if (txtSave.Text.ToLower().EndsWith("xls"))
        {
            excel_filter = "Binary Excel File (*.xls)|*.xls|";
        }
        else if (txtSave.Text.ToLower().EndsWith("xlsx"))
        {
            excel_filter = "XML Excel File (*.xlsx)|*.xlsx|";
        }
        else if (txtSave.Text.ToLower().EndsWith("txt"))
        {
            excel_filter = "Tab Delimited Text (*.txt)|*.txt|";
        }
        else
        {
            excel_filter = "Binary Excel (*.xls)|*.xls|" +
                            "XML Excel File (*.xlsx)|*.xlsx|" +
                            "Tab Delimited Text (*.txt)|*.txt|";
        }

        // The last open directory is read and stored under the "open" key, separate from the save
        // directory.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sTemp);
        txtSource.Text = cglobal.mglobal.OpenFile(sTemp, "MARC File (*.mrc)|*.mrc|Mnemonic MARC File (*.mrk)|*.mrk|" + excel_filter + "All Files (*.*)|*.*", ".mrc", "Open File");

        if (txtSource.Text.Length > 0)
        {
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", Path.GetDirectoryName(txtSource.Text));
            // Spreadsheet and text sources switch the form to column mode. The column picker is
            // shown, and the MARC-only options (ck_loc, ck3xxFields, ckAutodetect) are unchecked
            // and disabled.
            if (txtSource.Text.ToLower().EndsWith("xls") || txtSource.Text.ToLower().EndsWith("xlsx") || txtSource.Text.ToLower().EndsWith("txt"))
            {
                //Worksheet option
                cmb2Process.Visible = true;
                label6.Visible = true;
                label7.Visible = true;
                // Only workbooks have named sheets, so the worksheet picker stays hidden for
                // tab-delimited text.
                if (!txtSource.Text.ToLower().EndsWith("txt"))
                {
                    label7.Visible = true;
                    cmbWorksheet.Visible = true;
                }
                else
                {
                    label7.Visible = false;
                    cmbWorksheet.Visible = false;
                }

                ck_loc.Enabled = false;
                ck_loc.Checked = false;

                ck3xxFields.Enabled = false;
                ck3xxFields.Checked = false;

                ckAutodetect.Enabled = false;
                ckAutodetect.Checked = false;

                cmbWorksheet.Items.Clear();

                // Reads the .xls workbook from a read-only stream and lists its sheet names in
                // index order. Setting SelectedIndex to 0 already fires
                // cmbWorksheet_SelectedIndexChanged, which fills the columns. The explicit
                // PopulateColumns call after it yields the same list, because PopulateColumns
                // clears cmb2Process first.
                if (txtSource.Text.ToLower().EndsWith(".xls"))
                {
                    //HSSF Workbook--at least this is how it seems to be.
                    try
                    {
                        HSSFWorkbook hssfworkbook;
                        using (FileStream file = new FileStream(txtSource.Text, FileMode.Open, FileAccess.Read))
                        {
                            hssfworkbook = new HSSFWorkbook(file);
                        }

                        for (int i = 0; i < hssfworkbook.NumberOfSheets; i++)
                        {
                            cmbWorksheet.Items.Add(hssfworkbook.GetSheetName(i));
                        }
                        cmbWorksheet.SelectedIndex = 0;
                        PopulateColumns(txtSource.Text, cmbWorksheet.Text);
                    }
                    catch { }
                }
                else if (txtSource.Text.ToLower().EndsWith(".xlsx"))
                {
                    //XML workbook...
                    XSSFWorkbook xssfworkbook;
                    // Same sheet listing for .xlsx files through XSSFWorkbook; this branch has no
                    // try/catch around the read.
                    using (FileStream file = new FileStream(txtSource.Text, FileMode.Open, FileAccess.Read))
                    {
                        xssfworkbook = new XSSFWorkbook(file);
                    }

                    for (int i = 0; i < xssfworkbook.NumberOfSheets; i++)
                    {
                        cmbWorksheet.Items.Add(xssfworkbook.GetSheetName(i));
                    }
                    cmbWorksheet.SelectedIndex = 0;
                    PopulateColumns(txtSource.Text, cmbWorksheet.Text);

                }
                else if (txtSource.Text.ToLower().EndsWith(".txt"))
                {
                    // The column count comes from the first line alone, split on tabs. For
                    // example, "title\tauthor\tdate" yields Column0, Column1 and Column2.
                    using (var reader = new StreamReader(txtSource.Text, new UTF8Encoding(false), detectEncodingFromByteOrderMarks: false))
                    {
                        string first_line = reader.ReadLine();
                        for (int i = 0; i < first_line.Split("\t".ToCharArray()).Length; i++)
                        {
                            cmb2Process.Items.Add("Column" + i.ToString());
                        }                           
                    }
                }
            }
            else
            {
                // Any other source restores MARC mode, with the three MARC options enabled and
                // checked again, matching their initial state.
                cmb2Process.Visible = false;
                label6.Visible = false;
                label7.Visible = false;
                cmbWorksheet.Visible = false;

                ck_loc.Enabled = true;
                ck_loc.Checked = true;

                ck3xxFields.Enabled = true;
                ck3xxFields.Checked = true;

                ckAutodetect.Enabled = true;
                ckAutodetect.Checked = true;

            }
        }
    }

    /// <summary>
    /// Lists the columns of the first row that exists in the named sheet, then stops; null rows
    /// above it are skipped. NPOI's LastCellNum is one past the last cell. So a first row with
    /// cells in B through D gives FirstCellNum 1 and LastCellNum 4, which lists Column1 to Column3.
    /// The number is the zero-based cell index, which cmdProcess_Click recovers by stripping
    /// "column".
    /// </summary>
    private void PopulateColumns(string filename, string worksheetname)
    {
        cmb2Process.Items.Clear();
        if (filename.ToLower().EndsWith(".xls"))
        {
            //HSSF Workbook--at least this is how it seems to be.
            try
            {
                HSSFWorkbook hssfworkbook;
                ISheet sheet;

                using (FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    hssfworkbook = new HSSFWorkbook(file);
                }

                sheet = hssfworkbook.GetSheet(worksheetname);
                for (int i = 0; i <= sheet.LastRowNum; i++)
                {
                    if (sheet.GetRow(i) != null)
                    {
                        // Cells are counted from the first row only, so columns that start in
                        // later rows are not offered.
                        for (int c = sheet.GetRow(i).FirstCellNum; c < sheet.GetRow(i).LastCellNum; c++)
                        {
                            cmb2Process.Items.Add("Column" + c.ToString());
                        }
                        break;
                    }
                }
            }
            catch { }
        }
        else if (filename.ToLower().EndsWith(".xlsx"))
        {
            XSSFWorkbook xssfworkbook;
            ISheet sheet;
            // Same logic for .xlsx files, without the try/catch used for .xls.
            using (FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                xssfworkbook = new XSSFWorkbook(file);
            }
            sheet = xssfworkbook.GetSheet(worksheetname);
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                if (sheet.GetRow(i) != null)
                {
                    for (int c = sheet.GetRow(i).FirstCellNum; c < sheet.GetRow(i).LastCellNum; c++)
                    {
                        cmb2Process.Items.Add("Column" + c.ToString());
                    }
                    break;
                }
            }

        }
    }

    private void cmdProcess_Click(object sender, EventArgs e)
    {
        bMessVisible = false;
        // Loaded back into cmb_viaf_index by frmBuildLinks_Load the next time the form opens.
        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "viaf_index", this.cmb_viaf_index.Text);
        
        if (bTask == true)
        {
            // Fields in order are ck_loc, ckAutodetect, ck_viaf, ckWorkId, the number field,
            // ck3xxFields and the rules path, with booleans written as 0 or 1. This order matches
            // option1 to option7 in PopulateLinkedData, so the two must change together. With the
            // defaults the string reads "LINKEDDATA\t1\t1\t0\t0\t001\t1\t" followed by the rules
            // path.
            pTEdit.SetTask = "LINKEDDATA" + "\t" +
                             Convert.ToInt32(this.ck_loc.Checked).ToString() + "\t" +
                             Convert.ToInt32(this.ckAutodetect.Checked).ToString() + "\t" +
                             Convert.ToInt32(this.ck_viaf.Checked).ToString() + "\t" +
                             Convert.ToInt32(this.ckWorkId.Checked).ToString() + "\t" +
                             this.txtOCLCNum.Text + "\t" +
                             Convert.ToInt32(this.ck3xxFields.Checked).ToString() + "\t" +
                             this.txtRules.Text;

            this.Close();
            return;
        }

        string OldRules = "";

        // If the rules path differs, ignoring case, from the saved xmlrulesfile default, it is
        // stored as last_xmlrulesfile. Load prefers that value whenever it differs from the
        // default.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xmlrulesfile", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", ref OldRules);
        if (OldRules.ToLower() != txtRules.Text.ToLower())
        {
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "last_xmlrulesfile", this.txtRules.Text);
        }

        string sVIAF_INDEX = "";
        // Maps the lowercased label from cmb_viaf_index to the index code sent as VIAFINDEX. "All
        // VIAF", any unknown label and an unchecked ck_viaf all give an empty code. A new label
        // added to the combo needs its own case here, or it falls to the default.
        if (ck_viaf.Checked)
        {
            switch (cmb_viaf_index.Text.ToLower())
            {
                case "all viaf":
                    sVIAF_INDEX = "";
                    break;
                case "australia":
                    sVIAF_INDEX = "nla";
                    break;
                case "belgium (flemish)":
                    sVIAF_INDEX = "vlacc";
                    break;
                case "canada":
                    sVIAF_INDEX = "lac";
                    break;
                case "catalunya":
                    sVIAF_INDEX = "bnc";
                    break;
                case "croatia":
                    sVIAF_INDEX = "nsk";
                    break;
                case "czech":
                    sVIAF_INDEX = "nkc";
                    break;
                case "denmark (dbc)":
                    sVIAF_INDEX = "dbc";
                    break;
                case "egypt":
                    sVIAF_INDEX = "egaxa";
                    break;
                case "france (bnf)":
                    sVIAF_INDEX = "bnf";
                    break;
                case "france (sudoc)":
                    sVIAF_INDEX = "sudoc";
                    break;
                case "germany":
                    sVIAF_INDEX = "dnb";
                    break;
                case "getty (ulan)":
                    sVIAF_INDEX = "jpg";
                    break;
                case "hispánica":
                    sVIAF_INDEX = "bnc+bne";
                    break;
                case "hungary":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_HUNGARY;
                    break;
                case "isni":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_ISNI;
                    break;
                case "japan (ndl)":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_JAPAN_NDL;
                    break;
                case "israel":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_ISRAEL;
                    break;
                case "italy":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_ITALY;
                    break;
                case "latvia":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_LATVIA;
                    break;
                case "lebanon":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_LEBANNON;
                    break;
                case "lc (naco)":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_LC_NACO;
                    break;
                case "netherlands":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_NETHERLANDS;
                    break;
                case "norway":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_NORWAY;
                    break;
                case "perseus":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_PERSEUS;
                    break;
                case "poland (national library)":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_POLAND_NATIONAL_LIBRARY;
                    break;
                case "poland (nukat)":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_POLAND_NUKAT;
                    break;
                case "portugal":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_PORTUGAL;
                    break;
                case "singapore":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_SINGAPORE;
                    break;
                case "spain":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_SPAIN;
                    break;
                case "sweden":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_SWEDEN;
                    break;
                case "swiss (national library)":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_SWISS_NATIONAL_LIBRARY;
                    break;
                case "syriac":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_SYRIAC;
                    break;
                case "swiss (rero)":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_SWISS_RERO;
                    break;
                case "russia":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_RUSSIA;
                    break;
                case "vatican":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_VATICAN;
                    break;
                case "wikipedia":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_WIKIPEDIA;
                    break;
                case "xa":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_XA;
                    break;
                case "xr":
                    sVIAF_INDEX = melinked_data.KnownValues.VIAF_INDEX_XR;
                    break;
                default:
                    sVIAF_INDEX = "";
                    break;
            }
        }

        // This engine is used twice: ReadMarc stages the MARC source before linking, and
        // ReadMnemonic writes the MARC output afterwards.
        mengine60.mengine60 objE = cglobal.mglobal.CreateMARCEngine();



        // "[MarcEditor]" is the placeholder that PopulateLinkedData puts in both boxes. File
        // validation is skipped for it because the data comes from gmeEditor.
        if (txtSource.Text.ToLower() != "[marceditor]")
        {
            bool performMessage = true;
            if (SuppressMessages)
                performMessage = false;

            if (!cglobal.mglobal.ValidateInput(txtSource.Text, txtSave.Text, performMessage))
                return;
        }


        this.cmdProcess.Cursor = System.Windows.Forms.Cursors.WaitCursor;

        string sSource = txtSource.Text;
        string sSave = txtSave.Text;
        // This first temp name is replaced in the staging branches below, and in the threaded path
        // finally by the worker's returned path.
        string tmpDest = cglobal.mglobal.GenerateTempFile("");
        bool isMarc = false;
        StreamWriter log = null;

        // The editor's log writer is borrowed and not closed here. Otherwise a new UTF-8 log
        // without a BOM is opened in the configured logging path, and it is closed after a
        // successful threaded run.
        if (gmeEditor != null)
            log = gmeEditor.logfilehandle;
        else
        {
            string sLoggingPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", cglobal.mglobal.LogDataPath(), ref sLoggingPath);
            StreamWriter writer = new StreamWriter(cglobal.mglobal.GenerateLogFile(sLoggingPath),
                false,
                new System.Text.UTF8Encoding(false));
            log = writer;
        }

        if (gmeEditor == null)
        {
            // A MARC source is passed through ReadMarc into a temp file, which replaces sSource
            // only when the call returns a positive count. isMarc records that the output must go
            // back through ReadMnemonic.
            if (cglobal.mglobal.IsMARC(sSource) == true)
            {
                isMarc = true;
                string sTemp = cglobal.mglobal.GenerateTempFile("");
                tmpDest = cglobal.mglobal.GenerateTempFile("");
                int pRow = 0;

                if (objE.ReadMarc(ref sSource, ref sTemp, out pRow) > 0)
                    sSource = sTemp;
            }
        }
        else
        {
            string sTemp = cglobal.mglobal.GenerateTempFile("");
            tmpDest = cglobal.mglobal.GenerateTempFile("");
            // Editor content is saved to a temp file, which becomes the source for BuildLinks.
            gmeEditor.SaveFile(sTemp, false, false);
            sSource = sTemp;
        }     

        this.lbstatus.Text = "Starting Processing...Please Wait.";
        // Lets the status label paint before the long work begins.
        Application.DoEvents();

        string sCollectionLimit = "";
        // A collection limit is passed only when ckLimiter is checked and the combo holds
        // non-blank text.
        if(ckLimiter.Checked && cmb_collection.Text.Trim().Length > 0)
        {
            sCollectionLimit = cmb_collection.Text;
        }

        // Resets the record counter so that stall detection measures this run alone.
        icount = 0;
        meedit60.meedit60 objE2 = cglobal.mglobal.CreateMEditObject(null);
        objE2.LogFileHandle = log;
        objE2.MARCEDIT_VERSION = MarcEdit.Properties.Settings.Default["Version"].ToString();
        // UpdateStatus may be raised on the worker thread, which is why its handler writes the
        // label through SetLabel.
        objE2.UpdateStatus += new meedit60.ProcessedRecord(objE_UpdateStatus);


        // Option keys read by BuildLinks on the MARC path and by BibFrameTools.PreLoadData on the
        // spreadsheet paths.
        Hashtable hOptions = new Hashtable();
        hOptions["VIAF"] = ck_viaf.Checked;
        hOptions["VIAFINDEX"] = sVIAF_INDEX;
        hOptions["LCID"] = ck_loc.Checked;
        hOptions["OCLCWORKID"] = ckWorkId.Checked;
        hOptions["AUTOSUBJECT"] = ckAutodetect.Checked;
        hOptions["OCLCFIELD"] = txtOCLCNum.Text;
        hOptions["F3xx"] = ck3xxFields.Checked;
        hOptions["LIMITCOLLECTION"] = sCollectionLimit;

        // RULESFILE comes from the chosen rules profile when that file exists, otherwise from the
        // profile in the config directory when that file exists.
        if (File.Exists(txtRules.Text))
        {
            hOptions["RULESFILE"] = txtRules.Text;
        }
        else if (File.Exists(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"))
        {
            // When neither file exists, the RULESFILE key is left unset.
            hOptions["RULESFILE"] = cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml";

        }

        // Captured by the worker lambda, which stores the path returned by ProcessBuildLinks. If
        // the run is cancelled before that assignment, it keeps its initial empty string.
        object linked_file = "";
        if (sSource.ToLower().EndsWith("xls") || sSource.ToLower().EndsWith("xlsx"))
        {
            // The picker text is lowercased and "column" is removed, so "Column3" becomes 3. Any
            // remainder that is not numeric stops the run with an error.
            int process_column = -1;
            string strcolumn = cmb2Process.Text.ToLower().Replace("column", "");
            if (cglobal.mglobal.IsNumeric(strcolumn, ""))
            {
                process_column = Convert.ToInt32(strcolumn);
            }
            else
            {
                cglobal.mglobal.RaiseError("Column must be a numeric...stopping");
                return;
            }

            // Spreadsheet runs are synchronous on the UI thread. They write straight to
            // txtSave.Text and return before the worker, timer and MARC output steps.
            ProcessExcelData(sSource, txtSave.Text, cmbWorksheet.Text, process_column, hOptions);
            return;
        }
        else if(sSource.ToLower().EndsWith("txt"))
        {
            int process_column = -1;
            string strcolumn = cmb2Process.Text.ToLower().Replace("column", "");
            if (cglobal.mglobal.IsNumeric(strcolumn, ""))
            {
                process_column = Convert.ToInt32(strcolumn);
            }
            else
            {
                cglobal.mglobal.RaiseError("Column must be a numeric...stopping");
                return;
            }

            // Tab-delimited text takes the same column rule; the worksheet argument is passed
            // empty.
            ProcessDelimitedTextData(sSource, txtSave.Text, "", process_column, hOptions);
            return;
        }

        // Used for the elapsed minutes shown once the run completes.
        DateTime dtStart = DateTime.Now;

        linking_thread = new System.Threading.Thread(() => { linked_file = this.ProcessBuildLinks(objE2, sSource, tmpDest, hOptions); });
        linking_thread.Priority = ThreadPriority.Highest;
        linking_thread.Start();

        // Set here before polling starts, so the loop cannot exit before the worker reaches its
        // own assignment of the flag.
        bThreadStillAlive = true;

        //Set a timer...
        pticks = new System.Windows.Forms.Timer();
        pticks.Interval = 45000; //not sure what a good amount of time is
        pticks.Tick += new EventHandler(pticks_Tick);
        pticks.Start();

        do
        {
            // Waits 1.5 seconds on an event that is never signalled, purely as a delay, then pumps
            // messages. The pumping lets pticks tick and lets the worker's SetLabel Invoke calls
            // complete on this thread.
            new System.Threading.ManualResetEvent(false).WaitOne(1500);
            Application.DoEvents();

        }
        while (bThreadStillAlive);

        // An exception in BuildLinks gives null, and a cancel from the stall dialog leaves the
        // empty string. Either case leads to the "could not be completed" message and an early
        // return.
        tmpDest = (string)linked_file;
        pticks.Stop();
        if (String.IsNullOrEmpty(tmpDest))
        {
            //Unable to complete
            if (linking_thread != null)
            {
                try { linking_thread.Abort(); }
                catch { }
            }

            if (!SuppressMessages)
            {
                cglobal.mglobal.RaiseMessage("Linked data process could not be completed..No changes were made.");
            }
            else
            {
                gmeEditor.TaskStatusMessage += "Linked data process could not be completed..No changes were made.";
            }
            return;
        }

        // File mode closes the log it opened and writes the output. Editor mode hands the source
        // temp and the result to UpdateEditor instead.
        if (gmeEditor == null)
        {
            log.Close();

            if (isMarc)
            {
                // For MARC input, a save path not ending in .mrk is written through ReadMnemonic.
                // A .mrk target receives a plain copy of the result file.
                if (!txtSave.Text.ToLower().EndsWith(".mrk"))
                {
                    int i = 0;
                    objE.ReadMnemonic(ref tmpDest, ref sSave, out i);
                }
                else
                {
                    try
                    {
                        System.IO.File.Copy(tmpDest, sSave, true);
                        System.IO.File.Delete(tmpDest);
                    }
                    catch { }
                }
            }
            else
            {
                //Need to convert back to a marc file
                if (txtSave.Text.ToLower().EndsWith(".mrc"))
                {
                    string tTemp = cglobal.mglobal.GenerateTempFile("");
                    System.IO.File.Copy(tmpDest, tTemp, true);
                    int i = 0;
                    objE.ReadMnemonic(ref tmpDest, ref sSave, out i);
                    try
                    {
                        System.IO.File.Delete(tTemp);
                        System.IO.File.Delete(tmpDest);
                    }
                    catch { }
                }
                else
                {
                    //Source Save temp file...
                    try
                    {
                        // An existing target is deleted first because File.Move fails when the
                        // destination exists. If the move still fails, an overwriting copy is
                        // tried, then the temp file is removed if it is still there.
                        if (System.IO.File.Exists(txtSave.Text))
                            System.IO.File.Delete(txtSave.Text);

                        System.IO.File.Move(tmpDest, txtSave.Text);
                    }
                    catch
                    {
                        try
                        {
                            System.IO.File.Copy(tmpDest, txtSave.Text, true);
                        }
                        catch { }
                    }
                    if (System.IO.File.Exists(tmpDest))
                        try
                        {
                            System.IO.File.Delete(tmpDest);
                        }
                        catch { }
                }
            }
        }
        else
        {
            cglobal.mglobal.UpdateEditor(gmeEditor, sSource, tmpDest, 1, true, false);
        }

        this.cmdProcess.Cursor = System.Windows.Forms.Cursors.Default;
        TimeSpan ts = DateTime.Now - dtStart;
        // The elapsed time is rounded to two decimals and placed before the last progress text.
        // For example, 150 seconds and "URL Lookups: x; Processing Record 120...Please Wait."
        // become "Process completed in: 2.5 minutes; URL Lookups: x; Processing Record 120".
        lbstatus.Text = "Process completed in: " + Math.Round(ts.TotalMinutes, 2).ToString() + " minutes; " + lbstatus.Text.Replace("...Please Wait.", "");
        Application.DoEvents();

        if (!SuppressMessages)
        {
            cglobal.mglobal.RaiseMessage("Finished Processing");
        }
        else
        {
            gmeEditor.TaskStatusMessage += "Linked Data Task has been completed.";
        }
    }

    /// <summary>
    /// Runs on linking_thread, so its parameters are plain objects cast back inside. An exception
    /// leaves the result null. CancelThread always runs at the end, which releases the polling loop
    /// in cmdProcess_Click.
    /// </summary>
    private object ProcessBuildLinks(object objE, object sSource, object tmpDest, object hOptions)
    {
        bThreadStillAlive = true;
        object rSet = null;

        try
        {
            rSet = ((meedit60.meedit60)objE).BuildLinks((String)sSource, (String)tmpDest, (Hashtable)hOptions, true);
        }
        catch { bThreadStillAlive = false; }

        CancelThread();
        return rSet;
    }

    /// <summary>
    /// Only clears the polling flag; it does not stop the thread itself.
    /// </summary>
    private void CancelThread()
    {
        bThreadStillAlive = false;
    }

    private void pticks_Tick(object sender, EventArgs e)
    {
        // Runs every 45 seconds. Equal counts mean no record finished since the last tick. For
        // example, icount 30 at one tick sets picount to 30, and icount still 30 at the next tick
        // brings up the prompt. A first tick with no records done prompts only when picount is
        // still 0.
        if (icount == picount)
        {
            Application.DoEvents();
            if (bMessVisible)
                return;
            if (bShowDialog) 
                return;
            
            // Set before the dialog opens, because MessageBox runs its own message loop and the
            // timer can fire again meanwhile.
            bShowDialog = true;
            if (MessageBox.Show("The resolution services appear to be experiencing poor performance.  This can cause the linking tool to run slowly.  Would you like to cancel the process?", "Slow Resolution Service Performance", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                bShowDialog = false;
                // Aborting the worker skips its CancelThread call, so the flag is cleared here
                // instead. The polling loop then exits with an empty result.
                linking_thread.Abort();
                CancelThread();
                lbstatus.Text = "Process aborted.";
                this.cmdProcess.Cursor = System.Windows.Forms.Cursors.Arrow;
                pticks.Stop();
                Application.DoEvents();
                bMessVisible = false;
            }
            else
            {
                bShowDialog = false;
                // Choosing to continue stops the timer for the rest of this run, so there is no
                // second stall check.
                picount = 0;
                bMessVisible = false;
                bShowDialog = false;
                pticks.Stop();
            }
        }
        else
        {
            bMessVisible = false;
            picount = icount;
        }
    }

    private void objE_UpdateStatus(object sender, EventArgs e)
    {
        // icount is the progress signal for pticks_Tick. The text shown comes from the sender's
        // internal_update_message.
        icount++;
        string sTxt = ((meedit60.meedit60) sender).internal_update_message;

        SetLabel(lbstatus, "URL Lookups: " + sTxt + "; Processing Record " + icount.ToString() + "...Please Wait.");
        Application.DoEvents();
    }

    private void SetLabel(Label c, string text)
    {
        // When called off the UI thread, the method re-invokes itself through the form's Invoke.
        // Invoke waits until the UI thread handles the call, which here means until the polling
        // loop's DoEvents runs. The second call then takes the direct branch.
        if (c.InvokeRequired)
        {
            SetLabelCallback d = new SetLabelCallback(SetLabel);
            this.Invoke(d, new object[] { c, text });
        }
        else
        {
            c.Text = text;
        }
    }
    private void SetText(TextBox c, string text)
    {
        if (c.InvokeRequired)
        {
            SetTextCallback d = new SetTextCallback(SetText);
            this.Invoke(d, new object[] { c, text });
        }
        else
        {
            c.Text = text;
        }
    }
    private void frmBuildLinks_Load(object sender, EventArgs e)
    {
        // The rules path defaults to xmlrulesfile, itself defaulting to the
        // linked_data_profile.xml in ConfigDataPath. last_xmlrulesfile wins when it is non-blank
        // and differs ignoring case. For example, a default of A with a last value of B shows B,
        // while a last value of "a" shows A.
        cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });

        string txtOldRules = "";
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xmlrulesfile", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", ref txtOldRules);

        string txtLastRules = "";
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "last_xmlrulesfile", txtOldRules, ref txtLastRules);
        if (txtLastRules.Trim().Length > 0 && txtLastRules.ToLower() != txtOldRules.ToLower())
            this.txtRules.Text = txtLastRules;
        else
            this.txtRules.Text = txtOldRules;


        System.IO.FileInfo f = new FileInfo(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml");
        System.IO.FileInfo f1 = new FileInfo(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml");

        try
        {
            // The config profile is seeded from the shadow copy when missing. It is refreshed when
            // the two sizes differ and the config copy is older; only the refresh shows a notice,
            // cleared after 2.5 seconds by gticks. Any exception in these file checks is ignored.
            if (!System.IO.File.Exists(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"))
            {
                if (System.IO.File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml"))
                    System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
            }
            else if (f.Length != f1.Length && f.LastWriteTime < f1.LastWriteTime)
            {
                System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                lbstatus.Text = "Rules file was updated.";
                Application.DoEvents();

                //Set a timer...
                gticks = new System.Windows.Forms.Timer();
                gticks.Interval = 2500; //not sure what a good amount of time is
                gticks.Tick += new EventHandler(ticks_Tick);
                gticks.Start();
            }
        }
        catch { }

        // Each label child of every /marcedit_linked_data_profile/collections/collection node
        // becomes one entry in cmb_collection. A collection with three labels therefore adds three
        // entries.
        if (System.IO.File.Exists(txtRules.Text))
        {
            string rulesdata = System.IO.File.ReadAllText(txtRules.Text, System.Text.Encoding.UTF8);
            XmlDocument rules = new XmlDocument();
            rules.LoadXml(rulesdata);

            XmlNodeList xNodes = rules.SelectNodes("/marcedit_linked_data_profile/collections/collection");
            foreach (XmlNode xNode in xNodes)
            {
                XmlNode xnType = xNode.SelectSingleNode("name");
                XmlNodeList xnLabel = xNode.SelectNodes("label");
                XmlNode xnUri = xNode.SelectSingleNode("uri");
                XmlNode xnPath = xNode.SelectSingleNode("path");
                XmlNode xnPattern = xNode.SelectSingleNode("pattern");

                if (xnLabel != null)
                {
                    foreach (XmlNode xL in xnLabel)
                    {
                        this.cmb_collection.Items.Add(xL.InnerText);
                    }
                }
            }
        }

        string viaf_index = "";

        cglobal.mglobal.SizeLabels(this, false);
        // Restores the last VIAF index choice, defaulting to "LC (NACO)"; a blank stored value
        // leaves the combo as it is.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "viaf_index", "LC (NACO)", ref viaf_index);
        if (viaf_index.Trim().Length > 0)
            this.cmb_viaf_index.Text = viaf_index;
    }

    private void ticks_Tick(object sender, EventArgs e)
    {
        lbstatus.Text = "";
        this.gticks.Stop();
    }

    /// <summary>
    /// Fills the work ID flag (option4) with "0" and delegates.
    /// </summary>
    internal void PopulateLinkedData(String p1, String p2, String p3, bool brun)
    {
        PopulateLinkedData(p1, p2, p3, "0", brun);
    }

    internal void PopulateLinkedData(String p1, String p2, String p3, String p4, bool brun)
    {
        Hashtable args = new Hashtable();
        args["option1"] = p1;
        args["option2"] = p2;
        args["option3"] = p3;
        args["option4"] = p4;
        // The number field defaults to "001" and 3xx processing to off. option7 is not set here,
        // so the rules box receives a null value.
        args["option5"] = "001";
        args["option6"] = "0";
        PopulateLinkedData(args, brun);
    }

    //0 = linked data
    //1 = autodetect subject
    //2 = viaf
    //3 = embed owrk id
    //4 = oclc number field
    //5 = 3xxProcessing
    //6 = Profile
    internal void PopulateLinkedData(Hashtable option, bool brun)
    {
        // Each flag is read as an integer string, then converted to a boolean, so "1" is true and
        // "0" false. A missing key converts from null to 0 and so to false. Non-numeric text
        // throws and is reported through RaiseError.
        try
        {
            // The placeholder makes cmdProcess_Click skip file validation and read from gmeEditor.
            this.txtSave.Text = "[MarcEditor]";
            this.txtSource.Text = "[MarcEditor]";

            bool loc = Convert.ToBoolean(Convert.ToInt32(option["option1"]));
            bool subject = Convert.ToBoolean(Convert.ToInt32(option["option2"]));
            bool viaf = Convert.ToBoolean(Convert.ToInt32(option["option3"]));

            bool work_id = Convert.ToBoolean(Convert.ToInt32(option["option4"]));
            string oclcnum = (string)option["option5"];
            bool f3xx = Convert.ToBoolean(Convert.ToInt32(option["option6"]));
            string strrules = (string)option["option7"];

            ck_loc.Checked = loc;
            ck_viaf.Checked = viaf;
            ckAutodetect.Checked = subject;
            ckWorkId.Checked = work_id;

            txtOCLCNum.Text = oclcnum;
            ck3xxFields.Checked = f3xx;

            txtRules.Text = strrules;

            if (brun)
            {
                // Unattended runs suppress messages, run Process synchronously and close the form
                // when it returns.
                SuppressMessages = true;
                cmdProcess_Click(new object(), new EventArgs());
                this.Close();
            }
        }
        catch (Exception er)
        {
            cglobal.mglobal.RaiseError(er);
        }
    }

    private void toolTip1_Popup(object sender, PopupEventArgs e)
    {

    }

    private void lbstatus_Click(object sender, EventArgs e)
    {

    }

    private void cmdRules_Click(object sender, EventArgs e)
    {
        string sTemp = string.Empty;
        // Starts from the shared "open" directory but does not update it. The chosen file becomes
        // xmlrulesfile, the default that Load and cmdProcess_Click compare against.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sTemp);
        txtRules.Text = cglobal.mglobal.OpenFile(sTemp, "XML Rules File (*.xml)|*.xml|All Files (*.*)|*.*", ".mrc", "Select Rules File");

        if (txtRules.Text.Length > 0)
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "xmlrulesfile", this.txtRules.Text);
    }

    private void frmBuildLinks_Activated(object sender, EventArgs e)
    {
        System.Windows.Forms.Application.DoEvents();
    }

    private void txtSource_DragDrop(object sender, DragEventArgs e)
    {
        //handle the source...
        string sFile = ((string[])e.Data.GetData("FileName"))[0];
        if (cglobal.IsWindows == true)
        {
            StringBuilder sb = new StringBuilder(255);
            sFile = cglobal.mglobal.ToLongName(sFile);
        }
        txtSource.Text = sFile;
    }

    private void txtSource_DragEnter(object sender, DragEventArgs e)
    {
        // Accepts the drop as a copy only when file-name data is present.
        e.Effect = e.Data.GetDataPresent("FileName") ? DragDropEffects.Copy : DragDropEffects.None;
    }

    private void txtSave_DragEnter(object sender, DragEventArgs e)
    {
        e.Effect = e.Data.GetDataPresent("FileName") ? DragDropEffects.Copy : DragDropEffects.None;
    }

    private void txtSave_DragDrop(object sender, DragEventArgs e)
    {
        string sFile = ((string[])e.Data.GetData("FileName"))[0];
        if (cglobal.IsWindows == true)
        {
            StringBuilder sb = new StringBuilder(255);
            sFile = cglobal.mglobal.ToLongName(sFile);
        }
        txtSave.Text = sFile;
    }

    private void ck_viaf_CheckedChanged(object sender, EventArgs e)
    {
        // The index picker is shown only while the VIAF option is checked.
        cmb_viaf_index.Visible = this.ck_viaf.Checked;
    }

    private void cmdStatus_Click(object sender, EventArgs e)
    {
        cglobal.mglobal.PingLinkedDataServers();
    }

    private void label5_Click(object sender, EventArgs e)
    {

    }

    private void txtRules_TextChanged(object sender, EventArgs e)
    {

    }

    private void txtSave_TextChanged(object sender, EventArgs e)
    {

    }

    private void label3_Click(object sender, EventArgs e)
    {

    }

    private void txtSource_TextChanged(object sender, EventArgs e)
    {

    }

    private void cmbWorksheet_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Changing the sheet rebuilds the column list for that sheet.
        PopulateColumns(txtSource.Text, cmbWorksheet.Text);
    }

    private void ProcessDelimitedTextData(string sSource, string sDest, string v, int tcol, Hashtable hOptions)
    {
        meedit60.BibFrameTools btTools = new meedit60.BibFrameTools();
        // Terms are resolved against cmb_collection.Text as typed, whether or not ckLimiter is
        // checked.
        btTools.PreLoadData("", hOptions, this.cmb_collection.Text);

        try
        {
            StreamReader reader = new StreamReader(sSource, new UTF8Encoding(false), detectEncodingFromByteOrderMarks: false);
            StreamWriter writer = new StreamWriter(sDest,
                false,
                new System.Text.UTF8Encoding(false));
            string line = "";
            int i = 0;
            // Empty lines are dropped, and lines too short to hold column tcol are copied
            // unchanged. Otherwise the resolved link is inserted right after the term, shifting
            // later cells right. With tcol 0, "Twain, Mark\t1910" becomes "Twain, Mark\t" followed
            // by the link and then "\t1910".
            while (reader.Peek() > -1)
            {
                line = reader.ReadLine();
                if (!String.IsNullOrEmpty(line))
                {
                    string[] vals = line.Split("\t".ToCharArray());
                    List<string> z = new List<string>();
                    z.AddRange(vals);

                    if (vals.Length > tcol)
                    {
                        string prefterm = vals[tcol];
                        string link = btTools.Resolve1Term(btTools.NormalizeOpenTerm(prefterm), "", cmb_collection.Text);
                        z.Insert(tcol + 1, link);
                        vals = z.ToArray();

                        writer.WriteLine(String.Join("\t", vals));
                    }
                    else
                    {
                        writer.WriteLine(line);
                    }
                    lbstatus.Text = "Processing line " + (i++).ToString() + "...please wait";
                    Application.DoEvents();
                }
            }

            reader.Close();
            writer.Close();

            lbstatus.Text = "Finished Processing.";
            Application.DoEvents();
        }
        catch
        {
        }
    }

    private void ProcessExcelData(String sSource, String sDest, string worksheetname, int column, Hashtable hOptions)
    {
        meedit60.BibFrameTools btTools = new meedit60.BibFrameTools();
        // The whole workbook is loaded, every existing row including the first is resolved, and
        // the workbook is written to sDest with FileMode.Create.
        btTools.PreLoadData("", hOptions, this.cmb_collection.Text);

        if (sSource.ToLower().EndsWith(".xls"))
        {
            try
            {
                HSSFWorkbook hssfworkbook;

                using (FileStream file = new FileStream(sSource, FileMode.Open, FileAccess.Read))
                {
                    hssfworkbook = new HSSFWorkbook(file);
                    file.Close();
                }

                ISheet sheet = hssfworkbook.GetSheet(worksheetname);
                int lastrow = sheet.LastRowNum;
                for (int i = 0; i <= sheet.LastRowNum; i++)
                {
                    if (sheet.GetRow(i) != null)
                    {
                        IRow row = sheet.GetRow(i);

                        string prefterm = NpoiExtensions.GetFormattedCellValue(sheet.GetRow(i).GetCell(column, MissingCellPolicy.RETURN_NULL_AND_BLANK), null);

                        string link = btTools.Resolve1Term(btTools.NormalizeOpenTerm(prefterm), "", cmb_collection.Text);
                        // The link is written as a new string cell at column + 1, so anything
                        // already in that column is replaced rather than shifted.
                        row.CreateCell(column + 1, NPOI.SS.UserModel.CellType.String).SetCellValue(link);
                        // Both counts are zero-based, so a sheet with 101 rows runs from "row 0 of
                        // 100" to "row 100 of 100".
                        this.lbstatus.Text = "Processing row " + i.ToString() + " of " + lastrow.ToString() + "...please wait";
                        Application.DoEvents();
                    }
                }
                this.lbstatus.Text = "Writing excel sheet";
                Application.DoEvents();
                using (FileStream file = new FileStream(sDest, FileMode.Create, FileAccess.Write))
                {
                    hssfworkbook.Write(file);
                    file.Close();
                }

                this.lbstatus.Text = "Finished Processing.";
                Application.DoEvents();
            }
            catch { }
        }
        else if (sSource.ToLower().EndsWith(".xlsx"))
        {
            // Same per-row resolution for .xlsx workbooks, without a surrounding try/catch.
            XSSFWorkbook xssfworkbook;

            using (FileStream file = new FileStream(sSource, FileMode.Open, FileAccess.Read))
            {
                xssfworkbook = new XSSFWorkbook(file);
                file.Close();
            }

            ISheet sheet = xssfworkbook.GetSheet(worksheetname);
            int lastrow = sheet.LastRowNum;
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                if (sheet.GetRow(i) != null)
                {
                    IRow row = sheet.GetRow(i);
                    string prefterm = NpoiExtensions.GetFormattedCellValue(sheet.GetRow(i).GetCell(column, MissingCellPolicy.RETURN_NULL_AND_BLANK), null);
                    string link = btTools.Resolve1Term(btTools.NormalizeOpenTerm(prefterm), "", cmb_collection.Text);
                    row.CreateCell(column + 1, NPOI.SS.UserModel.CellType.String).SetCellValue(link);
                    this.lbstatus.Text = "Processing row " + i.ToString() + " of " + lastrow.ToString() + "...please wait";
                    Application.DoEvents();
                }
            }

            this.lbstatus.Text = "Writing excel sheet";
            Application.DoEvents();
            using (FileStream file = new FileStream(sDest, FileMode.Create, FileAccess.Write))
            {
                xssfworkbook.Write(file);
                file.Close();
            }

            this.lbstatus.Text = "Finished Processing.";
            Application.DoEvents();
        }
    }
    private string Normalize(string s)
    {
        // Turns CRLF, CR, LF and tab into single spaces and collapses doubled quotes. For example,
        // say ""hi""\tnow becomes say "hi" now.
        return s.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ").Replace("\"\"", "\"");
    }
}
}
