/*
 * Runs one conversion from an input file to an output file through a single MARC engine that lives
 * as long as the window. The constructor reads the user's XSLT function list into a sorted table
 * and adds its names after the four built-in entries. List positions 0 to 3 are therefore fixed,
 * and later positions are looked up by name in that table. Execute checks the two paths, copies
 * the global settings onto the engine, runs the chosen conversion and shows the engine's count or
 * its error number. Closing disposes the engine and shows a hidden main window again.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The MARC Tools window: one input file to one output file through the engine. lst_XML
    /// lists MarcBreaker, MarcMaker, MARC to MARCXML and MARCXML to MARC, then the functions of
    /// the settings' xml_function_list in name order. The record count is shown in txt_Results.
    /// </summary>
    public partial class frmTools : Form
    {
        /// <summary>
        /// The order matches the first four list items, so a value casts directly to a list index.
        /// </summary>
        public enum opt_func { breaker, maker, mxml, xmarc }

        /// <summary>
        /// Maps each function name to its xml_funct and keeps the keys in sorted order, which is
        /// the order the names appear in the list.
        /// </summary>
        private SortedList sortedList = new SortedList();
        /// <summary>
        /// Created with the form and disposed when it closes, so a closed window cannot be used for
        /// another run.
        /// </summary>
        private mengine60.mengine60 objMARC = cglobal.mglobal.CreateMARCEngine();

        public frmTools()
        {
            InitializeComponent();
            BuildList();
            lst_XML.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the function the window opens with.
        /// </summary>
        public opt_func pSetFunction
        {
            // Clamped to 0..3: a user function (index 4 or above) reads back as xmarc, and no
            // selection reads back as breaker.
            get { return (opt_func)Math.Min(Math.Max(lst_XML.SelectedIndex, 0), 3); }
            set { lst_XML.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// Reads the xml_function_list (name, stylesheet, start type, end type, to MARC-8,
        /// remote, engine; tab-parted) and adds its functions after the four built-ins.
        /// </summary>
        private void BuildList()
        {
            string sPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "", ref sPath);
            // The setting holds a file name relative to the config data folder.
            sPath = cglobal.mglobal.ConfigDataPath() + sPath;
            if (sPath.Length == 0 || File.Exists(sPath) == false) { return; }

            int loop = 0;
            foreach (string sLine in File.ReadAllLines(sPath, Encoding.GetEncoding(1252)))
            {
                if (sLine.Trim().Length == 0) { continue; }
                // There are always seven slots. A line with fewer columns leaves the rest null,
                // and the ?? defaults and Convert.ToInt32 (0 for null) turn those into empty text
                // and 0.
                string[] arr = new string[7];
                sLine.Split('\t').CopyTo(arr, 0);
                mglobal.xml_funct objFunct = new mglobal.xml_funct();
                objFunct.sname = arr[0];
                objFunct.spath = arr[1];
                objFunct.start = (mglobal.xml_type)Convert.ToInt32(arr[2]);
                objFunct.end = (mglobal.xml_type)Convert.ToInt32(arr[3]);
                objFunct.toMarc8 = arr[4] ?? "";
                objFunct.getRemote = arr[5] ?? "";
                objFunct.lEngine = Convert.ToInt32(arr[6] ?? "0");
                // A repeated name gets the count of non-blank lines read so far added to it, so a
                // second "Foo" on the fourth non-blank line becomes "Foo_3".
                if (sortedList.IndexOfKey(objFunct.sname) > -1)
                {
                    objFunct.sname = objFunct.sname + "_" + loop.ToString();
                }
                sortedList.Add(objFunct.sname, objFunct);
                loop++;
            }
            foreach (string k in sortedList.Keys)
            {
                lst_XML.Items.Add(k);
            }
        }

        private void SetXSLTEngine(int lEngine)
        {
            string engine = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml", ref engine);
            // 2 forces Saxon, 0 uses the xslt_engine setting (default msxml), and any other value
            // gives MSXML. The built-in conversions pass 0.
            if (lEngine == 2 || (lEngine == 0 && engine.ToLower() == "saxon"))
            {
                objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
            }
            else
            {
                objMARC.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
            }
        }

        private void cmdExecute_Click(object sender, EventArgs e)
        {
            string sSource = txtSource.Text;
            string sDest = txtDest.Text;
            if (sSource.Length == 0 || File.Exists(sSource) == false)
            {
                cglobal.mglobal.RaiseError("Source file cannot be found.");
                return;
            }
            if (sDest.Length == 0)
            {
                cglobal.mglobal.RaiseError("Destination file cannot be left blank.");
                return;
            }

            // The global settings are copied onto the engine before each run, so changes made
            // while the window is open take effect.
            objMARC.local_TempPath = cglobal.mglobal.GetTempPath();
            objMARC.UTFNormalization = cglobal.UTFNormalization;
            objMARC.IsMARC21 = cglobal.IsMARC21Format;
            int lError = 0;
            int lCount = 0;
            string sMARCXSLT = "";
            // The wait cursor is put back in finally, so it is restored even if the engine throws.
            DateTime start = DateTime.Now;
            Cursor = Cursors.WaitCursor;
            try
            {
                switch (lst_XML.SelectedIndex)
                {
                    case 0:
                        lCount = objMARC.ReadMarc(ref sSource, ref sDest, out lError);
                        break;
                    case 1:
                        lCount = objMARC.ReadMnemonic(ref sSource, ref sDest, out lError);
                        break;
                    case 2:
                        SetXSLTEngine(0);
                        lCount = objMARC.ReadMARCXML(ref sSource, ref sDest, true, out lError);
                        break;
                    case 3:
                        SetXSLTEngine(0);
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref sMARCXSLT);
                        lCount = objMARC.ReadMARCXMLtoMARC(ref sSource, ref sDest, ref sMARCXSLT, out lError);
                        break;
                    default:
                        // Custom entries are found by their listed name, which is the sortedList
                        // key, including any _n suffix.
                        mglobal.xml_funct itmXML = (mglobal.xml_funct)sortedList[lst_XML.SelectedItem.ToString()];
                        string spath = itmXML.spath;
                        bool bRemote = itmXML.getRemote.ToLower() == "yes";
                        SetXSLTEngine(itmXML.lEngine);
                        // The MARCXML-to-MARC stylesheet from the settings goes along as the
                        // second stage when the output is MARC.
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref sMARCXSLT);
                        // The tests run in order. The two plain MARC/MARCXML pairs use the
                        // built-in conversions and ignore spath. Otherwise a MARC start applies
                        // the stylesheet from MARC, a MARC end applies it on the way to MARC, and
                        // anything else goes XML to XML.
                        if (itmXML.start == mglobal.xml_type.marc && itmXML.end == mglobal.xml_type.xmlmarc)
                        {
                            lCount = objMARC.ReadMARCXML(ref sSource, ref sDest, true, out lError);
                        }
                        else if (itmXML.start == mglobal.xml_type.xmlmarc && itmXML.end == mglobal.xml_type.marc)
                        {
                            lCount = objMARC.ReadMARCXMLtoMARC(ref sSource, ref sDest, ref sMARCXSLT, out lError);
                        }
                        else if (itmXML.start == mglobal.xml_type.marc)
                        {
                            lCount = objMARC.ReadMARCtoXML(ref sSource, ref sDest, ref spath, bRemote, out lError);
                        }
                        else if (itmXML.end == mglobal.xml_type.marc)
                        {
                            // The last argument is 5 when toMarc8 is yes, otherwise 1.
                            lCount = objMARC.ReadXMLtoMARC(ref sSource, ref sDest, ref spath, ref sMARCXSLT, bRemote, out lError, itmXML.toMarc8.ToLower() == "yes" ? 5 : 1);
                        }
                        else
                        {
                            lCount = objMARC.ReadXMLtoXML(ref sSource, ref sDest, ref spath, bRemote, out lError);
                        }
                        break;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            TimeSpan atime = DateTime.Now - start;
            // A negative count means the engine failed, and lError then holds its number. Both
            // messages come from the message dictionary, with the English text given here as the
            // default.
            if (lCount < 0)
            {
                txt_Results.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + lError.ToString()).Replace("{error_number}", lError.ToString());
            }
            else
            {
                txt_Results.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", lCount.ToString() + " records processed in " + atime.TotalSeconds.ToString("0.000000") + " seconds.");
            }
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string sPath = "";
            // The starting folder comes from the open setting and defaults to the user data
            // folder. An empty result leaves the box as it was.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath);
            string sFile = cglobal.mglobal.OpenFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|XML Files (*.xml)|*.xml|All Files (*.*)|*.*", "*.mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            if (sFile.Length > 0) { txtSource.Text = sFile; }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string sPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sPath);
            // Works like Open, but uses the save setting and .mrk as the default extension.
            string sFile = cglobal.mglobal.SaveFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|XML Files (*.xml)|*.xml|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
            if (sFile.Length > 0) { txtDest.Text = sFile; }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The main window hides itself when it opens this one; it comes back when this closes.
        /// </summary>
        private void frmTools_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The engine is disposed along with the window; then the first hidden frmMain is shown
            // again.
            objMARC.Dispose();
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "frmMain" && f.Visible == false) { f.Show(); break; }
            }
        }
    }
}
