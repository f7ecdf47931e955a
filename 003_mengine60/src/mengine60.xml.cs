using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace mengine60
{
    /// <summary>
    /// MARCXML and other XML through marcxml: MARC to MARCXML record by record, MARCXML to
    /// mnemonic text by its reader or a stylesheet, stylesheets between XML formats, XQuery.
    /// Each returns a record count, or 0, or below 0 on a failure (XSLTError tells it).
    /// </summary>
    public partial class mengine60
    {
        const string MARC21_NAMESPACE = "http://www.loc.gov/MARC21/slim";

        marcxml NewMarcXml()
        {
            marcxml mx = new marcxml(pXSLTEngine);
            mx.UTFNormalization = pUTFNormalization;
            return mx;
        }

        string TempFile(string ext)
        {
            return Path.Combine(pTempPath, Guid.NewGuid().ToString("N") + ext);
        }

        /// <summary>
        /// MARC to MARCXML; bNamespace writes the elements as marc:record and so on.
        /// </summary>
        public int ReadMARCXML(ref string sSource, ref string sDest, bool bNamespace, out int lError)
        {
            lError = 0;
            int lCount = 0;
            gstem = bNamespace ? "marc:" : "";
            marcxml mx = NewMarcXml();
            Encoding e1252 = Encoding.GetEncoding(1252);
            try
            {
                using (FileStream fs = new FileStream(sSource, FileMode.Open, FileAccess.Read))
                using (StreamWriter sw = new StreamWriter(sDest, false, e1252))
                {
                    // marcxml gives UTF-8 bytes one character a byte, so code page 1252 writes them
                    // back as the bytes they are.
                    sw.Write("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
                    if (bNamespace)
                        sw.Write("<marc:collection xmlns:marc=\"" + MARC21_NAMESPACE + "\">\n");
                    else
                        sw.Write("<collection xmlns=\"" + MARC21_NAMESPACE + "\">\n");
                    byte[] rec;
                    while ((rec = NextRecord(fs)) != null)
                    {
                        string sRecord = e1252.GetString(rec);
                        string sXML = "";
                        mx.sXMLFile(sRecord, ref sXML);
                        if (sXML.Length == 0)
                        {
                            lError++;
                            continue;
                        }
                        sw.Write(sXML);
                        lCount++;
                    }
                    sw.Write("</" + gstem + "collection>\n");
                }
            }
            catch (Exception ex)
            {
                pXSLTError = ex.ToString();
                lError++;
                return -1;
            }
            return lCount;
        }

        /// <summary>
        /// MARCXML to MARC: through the stylesheet sXSLT to mnemonic text when one is named, else
        /// through marcxml's reader; then compiled.
        /// </summary>
        public int ReadMARCXMLtoMARC(ref string sSource, ref string sDest, ref string sXSLT, out int lError)
        {
            return MARCXMLtoMARC(sSource, sDest, sXSLT, false, 1, out lError);
        }

        public int ReadMARCXMLtoMARC(ref string sSource, ref string sDest, out int lError)
        {
            return MARCXMLtoMARC(sSource, sDest, "", false, 1, out lError);
        }

        int MARCXMLtoMARC(string sSource, string sDest, string sXSLT, bool bRemote, int lFlag, out int lError)
        {
            lError = 0;
            string mrk = TempFile(".mrk");
            marcxml mx = NewMarcXml();
            int ret;
            if (sXSLT == null || sXSLT.Trim().Length == 0)
                ret = mx.ReadMARCXML(sSource, mrk);
            else
                ret = mx.TransformXSLT(sSource, mrk, sXSLT, bRemote);
            pXSLTError = mx.sXSLTError;
            if (ret < 0)
            {
                lError = -ret;
                DeleteTemp(mrk);
                return ret;
            }
            ret = ReadMnemonic(ref mrk, ref sDest, out lError, lFlag);
            DeleteTemp(mrk);
            return ret;
        }

        /// <summary>
        /// Other XML to MARC: sXSLT makes MARCXML of it, sMARCXSLT (or marcxml's reader) makes
        /// mnemonic text of that. lFlag 5 writes MARC-8.
        /// </summary>
        public int ReadXMLtoMARC(ref string sSource, ref string sDest, ref string sXSLT, ref string sMARCXSLT, out int lError)
        {
            return ReadXMLtoMARC(ref sSource, ref sDest, ref sXSLT, ref sMARCXSLT, false, out lError, 1);
        }

        public int ReadXMLtoMARC(ref string sSource, ref string sDest, ref string sXSLT, ref string sMARCXSLT, bool bRemote, out int lError, int lFlag, Hashtable htParams = null)
        {
            lError = 0;
            string xml = TempFile(".xml");
            int ret = Transform(sSource, xml, sXSLT, bRemote, htParams);
            if (ret < 0)
            {
                lError = -ret;
                DeleteTemp(xml);
                return ret;
            }
            ret = MARCXMLtoMARC(xml, sDest, sMARCXSLT, bRemote, lFlag == 5 ? 3 : 1, out lError);
            DeleteTemp(xml);
            return ret;
        }

        /// <summary>
        /// One XML file to another through a stylesheet; htParams are its parameters.
        /// </summary>
        public int ReadXMLtoXML(ref string sSource, ref string sDest, ref string sXSLT, out int lError, Hashtable htParams = null)
        {
            return ReadXMLtoXML(ref sSource, ref sDest, ref sXSLT, false, out lError, htParams);
        }

        public int ReadXMLtoXML(ref string sSource, ref string sDest, ref string sXSLT, bool bRemote, out int lError, Hashtable htParams = null)
        {
            lError = 0;
            int ret = Transform(sSource, sDest, sXSLT, bRemote, htParams);
            if (ret < 0) lError = -ret;
            return ret;
        }

        /// <summary>
        /// MARC to MARCXML and that through a stylesheet (MODS, Dublin Core and the like).
        /// </summary>
        public int ReadMARCtoXML(ref string sSource, ref string sDest, ref string sXSLT, out int lError)
        {
            return ReadMARCtoXML(ref sSource, ref sDest, ref sXSLT, false, out lError);
        }

        public int ReadMARCtoXML(ref string sSource, ref string sDest, ref string sXSLT, bool bRemote, out int lError)
        {
            string xml = TempFile(".xml");
            int lCount = ReadMARCXML(ref sSource, ref xml, true, out lError);
            if (lCount < 0)
            {
                DeleteTemp(xml);
                return lCount;
            }
            int ret = Transform(xml, sDest, sXSLT, bRemote, null);
            DeleteTemp(xml);
            if (ret < 0)
            {
                lError = -ret;
                return ret;
            }
            return lCount;
        }

        /// <summary>
        /// MARCXML given as text to mnemonic text, through sXSLT when it names a file, else
        /// through marcxml's reader. Either mode gives Unicode text.
        /// </summary>
        public string ReadMARCXMLStreamtoMnemonic(string sXML, string sXSLT, bool bRemote, out int lError, int lFlag)
        {
            lError = 0;
            string xml = TempFile(".xml");
            string mrk = TempFile(".mrk");
            File.WriteAllText(xml, sXML, new UTF8Encoding(false));
            marcxml mx = NewMarcXml();
            int ret;
            if (sXSLT != null && File.Exists(sXSLT))
                ret = mx.TransformXSLT(xml, mrk, sXSLT, bRemote);
            else
                ret = mx.ReadMARCXML(xml, mrk);
            pXSLTError = mx.sXSLTError;
            string s = "";
            if (ret < 0)
                lError = -ret;
            else
                s = File.ReadAllText(mrk, Encoding.UTF8);
            DeleteTemp(xml);
            DeleteTemp(mrk);
            return s;
        }

        /// <summary>
        /// Runs an XQuery over sSource into sDest. sModule is the query's module, whose folder is
        /// the base for its imports; lOutput 1 writes XML, 2 and 3 text.
        /// </summary>
        public bool ProcessXQuery(ref string sSource, ref string sDest, ref string sModule, ref string sXQuery, int lOutput, Hashtable htParams, out int lError)
        {
            lError = 0;
            marcxml mx = NewMarcXml();
            string baseUri = new Uri(Path.GetFullPath(sModule)).AbsoluteUri;
            bool ret = mx.XQueryTransform(sSource, sDest, sXQuery, baseUri, lOutput == 1 ? "xml" : "text", htParams);
            pXQueryError = mx.sXQueryError;
            if (!ret) lError = 1;
            return ret;
        }

        // A stylesheet run: marcxml's engine choice when there are no parameters, else
        // System.Xml.Xsl with them. 0, or -6 on a failure.
        int Transform(string sSource, string sDest, string sXSLT, bool bRemote, Hashtable htParams)
        {
            if (htParams == null || htParams.Count == 0)
            {
                marcxml mx = NewMarcXml();
                int r = mx.TransformXSLT(sSource, sDest, sXSLT, bRemote);
                pXSLTError = mx.sXSLTError;
                return r;
            }
            try
            {
                XslCompiledTransform xsl = new XslCompiledTransform();
                xsl.Load(sXSLT, bRemote ? XsltSettings.Default : XsltSettings.TrustedXslt, new XmlUrlResolver());
                XsltArgumentList args = new XsltArgumentList();
                foreach (DictionaryEntry de in htParams)
                    args.AddParam(de.Key.ToString(), "", de.Value == null ? "" : de.Value.ToString());
                XmlReaderSettings rs = new XmlReaderSettings();
                rs.DtdProcessing = bRemote ? DtdProcessing.Parse : DtdProcessing.Ignore;
                if (!bRemote) rs.XmlResolver = null;
                using (XmlReader xr = XmlReader.Create(sSource, rs))
                using (StreamWriter sw = new StreamWriter(sDest, false, new UTF8Encoding(false)))
                    xsl.Transform(xr, args, sw);
                pXSLTError = "";
                return 0;
            }
            catch (Exception ex)
            {
                pXSLTError = ex.ToString();
                return -6;
            }
        }

        static void DeleteTemp(string f)
        {
            try { if (File.Exists(f)) File.Delete(f); } catch { }
        }
    }
}
