using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MarcEdit
{
    public partial class meEditor
    {
        public enum file_types { mrk, txt }

        private const int CP_UTF8 = 65001;
        internal const int CHUNK_SIZE = 4096;
        private const int EM_SETEVENTMASK = 0x0431;
        private const int WM_SETREDRAW = 0x000B;

        // Encoding, mode and edit state; other forms reach the internal ones through their editor.
        internal Encoding pEncoding;
        internal StreamWriter logfilehandle;
        internal bool IsPreview, LoadOverride, bool_manual_edit, bTask;
        private bool bRunLogging, ptxt_change, pbHasRight2Left, IsSelected, wordMatched, TripleClickPossible;
        private bool bShowLines, g_bDoHighlight, gboolIsXML, loadSilent, bdecision, pRedo, _showMain;
        private file_types pedit_stream;
        private mglobal.XMLTYPES g_enumXML;

        // Paging: the current page, page count and record count, and the copies kept while a page is reloaded.
        private long pcurrentpage, pmaxpage, ptotalrecords;
        private long pback_currentpage, pback_maxpage, pback_totalrecords;
        private long old_start_position;
        private int updating, oldEventMask, plastLine, export_count;
        private Point? rightclickPoint;

        // Printing
        private string[] lines;
        private int linesPrinted;
        private Font printFont;
        private StreamReader streamToPrint;

        // Windows the editor opens and keeps
        private frmStatus pObjStatus, _pStatus;
        private FindReplace pFindReplace;
        private frmQueryLite objQ;
        internal frmTaskEditor pTEditor;
        internal ArrayList array_Extract;
        private ArrayList records_keys;

        [DllImport("user32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);

        /// <summary>
        /// Opens the help page for the field tag the selection starts with: {field} takes the tag
        /// and {fieldgroup} its hundred, e.g. "2xx" for 245. With no tag selected, baseUrl opens.
        /// </summary>
        private void GetOnlineHelp(string template, string baseUrl = "")
        {
            string field = rtxt_Edit.SelectedText.Replace("=", "").Trim();
            string url = baseUrl;
            if (field.Length >= 3)
                url = template.Replace("{field}", field.Substring(0, 3)).Replace("{fieldgroup}", field.Substring(0, 1) + "xx");
            if (url.Length > 0)
                System.Diagnostics.Process.Start(url);
        }
    }
}
