/*
 * Sets up the editor form. The constructor builds the designer controls, hooks the form's own
 * LoadStatus handler, then reads settings from the XML settings file through cglobal.cxmlini to
 * choose the text encoding, optional logging and word wrap. The encoding is settled before logging
 * because the log writer is opened with it. Fields hold per-instance editor state, and Dispose
 * releases the designer components.
 */
using System;
using System.IO;
using System.Text;
using System.Resources;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Configuration.Install;


using System.Windows.Forms;

using MarcEdit.Interfaces;


namespace MarcEdit
{
    public partial class meEditor : Form, MarcEdit.Interfaces.IHost
    {
        public event UpdateLoadStatus LoadStatus;

        private System.Collections.Generic.List<string> RecoveryFiles = new System.Collections.Generic.List<string>();

        #region Variables
        private string previewed_mrc_file_name = "";

        private Hashtable tasks_in_process = new Hashtable();


        private IntPtr pEventMask = IntPtr.Zero;
        public string gLineString = "";

        private string pLoaded_File = "";
        internal string gTempSpecial = "";
        internal string gModFile = "";

        private string overflow_buffer = "";

        private string[] macrofiles = new string[10];
        private string[] constantfiles = new string[10];
        private Hashtable gRecentF = new Hashtable();
        private string select_source_file = "";

        internal string array_DestFile = "";
        private string pTaskMessage = "";


        /// <summary>
        /// Each editor instance gets its own autosave file name, an .asf file named by a new GUID
        /// in the autosave folder.
        /// </summary>
        private string pAutoSaveFile = cglobal.mglobal.AutoSavePath() + string.Format("{0}.asf", System.Guid.NewGuid());
        private string[] taskfiles = new string[20];
        private int pLineHeight = 15;
        private string typed = "";
        internal System.Collections.ArrayList File_Positions = new System.Collections.ArrayList();

        internal Hashtable Page_Table = new Hashtable();

        private bool m_canRedraw = true;
        private string tmp_task_special_file = "";
        private List<string> pContextHelp_Collection = new List<string>();
        private Hashtable pContext_Hash = new Hashtable();
        internal string _ils_default_profile = "";


        public meEditor(string encoding_string = null)
        {
            InitializeComponent();
            // The form subscribes its own handler, so LoadStatus raised inside this class reaches
            // meEditor_LoadStatus.
            this.LoadStatus += new UpdateLoadStatus(meEditor_LoadStatus);

            this.pPreview.Visible = false;

            string str = "";
            int intCodePage = 0;


            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", "MARC8", ref str);
            toolStripEncoding.Visible = true;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_encoding", "UTF8", ref str);

            if (encoding_string != null)
                str = encoding_string;

            if (str.ToLower() != "utf8")
                this.toolStripEncoding.Visible = true;

            // FindString gives -1 when no list item starts with the text; then the raw setting is
            // shown as the combo box text.
            if (toolStripEncoding.FindString(str) > -1)
                toolStripEncoding.SelectedIndex = toolStripEncoding.FindString(str);
            else
                toolStripEncoding.Text = str;

            // Any value other than empty, "ansel" or "utf8" is treated as a code page label with
            // the number before a parenthesis.
            if (str != "" && str.ToLower() != "ansel" && str.ToLower() != "utf8")
            {
                try
                {

                    // For "65001 (UTF-8)", IndexOf gives 6 and Substring(0, 5) yields "65001". A
                    // value with no "(" makes Substring throw, and the catch falls back to UTF-8
                    // without a byte order mark.
                    str = str.Substring(0, str.IndexOf("(") - 1).Trim();

                    intCodePage = Convert.ToInt32(str);
                    if (intCodePage == CP_UTF8)
                    {
                        // UTF8Encoding(false) writes no byte order mark.
                        pEncoding = new System.Text.UTF8Encoding(false);
                    }
                    else
                    {
                        pEncoding = System.Text.Encoding.GetEncoding(intCodePage);
                    }
                }
                catch { pEncoding = new System.Text.UTF8Encoding(false); }
            }
            else if (str.ToLower() == "utf8")
            {
                pEncoding = new System.Text.UTF8Encoding(false);
            }
            else
            {
                // An empty value or "ansel" falls through to Windows code page 1252.
                pEncoding = System.Text.Encoding.GetEncoding(1252);

            }



            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "false", ref str);
            // Only the exact string "false" turns logging off; any other stored value turns it on.
            if (str == "false")
            {
                bRunLogging = false;
            }
            else
            {
                bRunLogging = true;
            }

            if (bRunLogging == true)
            {
                try
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", cglobal.mglobal.LogDataPath(), ref str);
                    string strFilename = cglobal.mglobal.GenerateLogFile(str);
                    // The log file is overwritten rather than appended and uses the encoding
                    // chosen above. Any failure is swallowed, leaving logfilehandle unset while
                    // bRunLogging stays true.
                    logfilehandle = new StreamWriter(strFilename, false, pEncoding);
                }
                catch { }
            }



            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "wordwrap", "yes", ref str);
            str = str.ToLower();
            // Only "no", in any letter case, turns wrapping off; every other value, including the
            // default, turns it on.
            switch (str)
            {
                case "no":
                    mnuEditWrap.Checked = false;
                    rtxt_Edit.WordWrap = false;
                    break;
                default:
                    mnuEditWrap.Checked = true;
                    rtxt_Edit.WordWrap = true;
                    break;
            }

            this.LoadOverride = false;

        }//end of constructor

        internal void LoadForm()
        {

        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);

        }//end of method Dispose

    }//end of class meEditor
}//end of namespace MarcEdit
