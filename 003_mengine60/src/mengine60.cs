using System;

namespace mengine60
{
    /// <summary>
    /// Raised once for each file a batch run handles.
    /// </summary>
    public delegate void ProcessedRecord(object sender, EventArgs e);

    /// <summary>
    /// The MARC engine: conversions between MARC 21 (ISO 2709), the mnemonic text format and
    /// MARCXML, character set conversions, split, join and batch processing.
    /// </summary>
    public partial class mengine60 : IDisposable
    {
        #region Global Variables
        public enum XSLT_ENGINE { MSXML, SAXON }
        public enum BATCH_FUNCTIONS { MARC_MNEMONIC, MNEMONIC_MARC, MARC_MARCXML, MARCXML_MARC }

        public event ProcessedRecord UpdateStatus;

        // Element prefix marcxml writes: "marc:" when the namespace is asked for, else "".
        internal static string gstem = "";

        XSLT_ENGINE pXSLTEngine = XSLT_ENGINE.MSXML;
        System.Text.NormalizationForm pUTFNormalization = System.Text.NormalizationForm.FormD;
        string pLastError = "";
        string pXSLTError = "";
        string pXQueryError = "";
        string pTempPath = System.IO.Path.GetTempPath();
        bool pIsMARC21 = true;
        bool pCancel = false;
        #endregion

        public mengine60()
        {
        }

        public XSLT_ENGINE Set_XSLT_Engine
        {
            set { pXSLTEngine = value; }
        }

        public System.Text.NormalizationForm UTFNormalization
        {
            set { pUTFNormalization = value; }
        }

        /// <summary>
        /// When set, the leader's character coding position (09) is set to match the data a
        /// conversion writes.
        /// </summary>
        public bool IsMARC21
        {
            set { pIsMARC21 = value; }
        }

        public string local_TempPath
        {
            set { pTempPath = value; }
        }

        public bool b_CancelEvent
        {
            get { return pCancel; }
            set { pCancel = value; }
        }

        public string MARCEngine_LastError
        {
            get { return pLastError; }
        }

        public string XSLTError
        {
            get { return pXSLTError; }
        }

        public string XQueryError
        {
            get { return pXQueryError; }
        }

        public void Dispose()
        {
            UpdateStatus = null;
        }

        private void RaiseStatus()
        {
            if (UpdateStatus != null) UpdateStatus(this, new EventArgs());
        }
    }
}
