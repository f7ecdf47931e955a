/*
 * Converts library catalogue records between binary ISO 2709 MARC, MARCXML and a line-based
 * mnemonic text form, and runs XSLT and XQuery transforms over XML files. sXMLFile walks one
 * binary record's leader and directory and hands each field to ProcessRawMARC, which escapes text
 * through ReplaceEntities and re-encodes MARC-8 data through ConvertUTF8, building a MARCXML
 * record element. ReadMARCXML goes the other way, streaming record elements through the Process
 * helpers into "=TAG  ..." lines and capping record size. TransformXSLT picks Saxon or the .NET
 * XslCompiledTransform from ty_Processor, which the constructor sets. Failures are reported
 * through return codes plus the text left in sXSLTError or sXQueryError.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using marc82utf8;
using System.Text;
using System.Text.RegularExpressions;
using Saxon.Api;
using XSLT_ENGINE = mengine60.mengine60.XSLT_ENGINE;
using System.Net;


namespace mengine60
{
    /// <summary>
    /// Holds per-instance settings and flags that calls share: ConvertUTF8 reads UTFNormalization
    /// and sets bool_AlreadyUTF8, ReadMARCXML sets TruncatedXMLRecord, and the transform methods
    /// write their error text into sXSLTError or sXQueryError. These fields are plain and unlocked,
    /// so concurrent calls on one instance would overwrite each other's results.
    /// </summary>
    internal class marcxml
    {
        #region Global Variables
        /// <summary>
        /// Unicode normalization form handed to MARCDictionary when ConvertUTF8 turns MARC-8 text
        /// into Unicode; it defaults to FormKD, the compatibility decomposition.
        /// </summary>
        public System.Text.NormalizationForm UTFNormalization
        {
            get { return pUTFNormalization; }
            set { pUTFNormalization = value; }
        }
        System.Text.NormalizationForm pUTFNormalization = System.Text.NormalizationForm.FormKD;
        /// <summary>
        /// Chooses the engine TransformXSLT uses; any value other than SAXON goes to the
        /// XslCompiledTransform branch.
        /// </summary>
        internal XSLT_ENGINE ty_Processor=XSLT_ENGINE.MSXML;
        internal string sXSLTError = "";
        /// <summary>
        /// Matches every character from U+0000 to U+001F, including tab, line feed and the MARC
        /// subfield delimiter U+001F, so ReplaceEntities can blank them out of XML text.
        /// </summary>
        internal Regex staticReg = new Regex(@"[\0-\u001F]", RegexOptions.Compiled);
        /// <summary>
        /// Matches hexadecimal character references such as &amp;#xE9; and captures the digits in
        /// the chars group for CatchEntities; the group also accepts letters past F, which then
        /// fail to parse there.
        /// </summary>
        internal Regex staticReg2 = new Regex(@"(?<start>\&#x)(?<chars>[a-zA-Z0-9]*)(?<end>;)", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Built once per instance as year, month and day joined without zero padding, so
        /// single-digit months and days give a shorter string; TransformXSLT passes it to
        /// stylesheets as pdate.
        /// </summary>
        internal string staticDate = DateTime.Now.Year + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString();
        internal string sXQueryError = ""; //Storage for a XQuery error
        /// <summary>
        /// Set by ReadMARCXML when a record reaches its size cap; nothing in this class clears it,
        /// so it stays true for the rest of the instance's life.
        /// </summary>
        bool pTruncatedXMLRecord = false;
        /// <summary>
        /// Set by ConvertUTF8 after a MARC-8 conversion and never reset here, so it shows that at
        /// least one conversion happened, not that the latest one did.
        /// </summary>
        public bool bool_AlreadyUTF8;

        internal bool TruncatedXMLRecord
        {
            get { return pTruncatedXMLRecord; }
            set { pTruncatedXMLRecord = value; }
        }
        #endregion

        /// <summary>
        /// Defaults to the XslCompiledTransform engine.
        /// </summary>
        public marcxml()
        {
            ty_Processor = XSLT_ENGINE.MSXML;
        }

        public marcxml(XSLT_ENGINE ty)
        {
            ty_Processor = ty;
        }

        internal string FixLocalUri(Uri u)
        {
            string[] tu = u.AbsoluteUri.Split("/".ToCharArray());
            for (int i = 0; i < tu.Length; i++)
            {
                if (Regex.IsMatch(tu[i], @"%20[0-9]"))
                {
                    tu[i] = ".";
                }
            }
            return string.Join("/", tu);

        }

        /// <summary>
        /// Compiles and runs an XQuery with Saxon and serializes its result, indented, to the file
        /// sDest. Returns true on success; on any exception it returns false and leaves the
        /// exception text in sXQueryError.
        /// </summary>
        public bool XQueryTransform(string sSource, string sDest, string sXQuery, string sbaseUri, string sOutput,System.Collections.Hashtable hashvars)
        {
            try
            {

                // A null or blank output method falls back to xml serialization.
                if (sOutput == null || sOutput.Trim().Length==0) sOutput = "xml";

                Processor p = new Processor();
                XQueryCompiler comp = p.NewXQueryCompiler();
                // The base URI must be absolute or the Uri constructor throws, which ends in the
                // catch and a false result; the compiler uses it to resolve relative references
                // inside the query.
                Uri tu = new Uri(sbaseUri, UriKind.Absolute);
                comp.BaseUri = tu.AbsoluteUri;
                XQueryExecutable exp = null;
                // Any query location starting with http, https included, is fetched over the web
                // through ReadURI; everything else is read as a local file path.
                if (sXQuery.StartsWith("http"))
                {
                    string sXQueryPage = ReadURI(sXQuery);
                    exp = comp.Compile(sXQueryPage);
                }
                else
                {
                    StreamReader sr = new StreamReader(sXQuery, false);
                    exp = comp.Compile(sr.ReadToEnd());
                    sr.Close();
                }
                XQueryEvaluator eval = exp.Load();
                // Each hashtable key becomes an external variable name, and its value is bound as
                // a string made by ToString, so numeric or boolean values reach the query as text.
                if (hashvars != null && hashvars.Count > 0)
                {              
                    QName[] vars = new QName[hashvars.Count];
                    int i=0;
                    foreach (string s in hashvars.Keys)
                    {
                        vars[i] = new QName(s);
                        eval.SetExternalVariable(vars[i++], new XdmAtomicValue(hashvars[s].ToString()).Simplify);
                    }
                }
                Serializer serializer = new Serializer();
                serializer.SetOutputProperty(Serializer.METHOD, sOutput);
                serializer.SetOutputProperty(Serializer.INDENT, "yes");
                // The destination file is created or overwritten before the query runs, so a query
                // that fails while running can leave an empty or partial file behind.
                serializer.SetOutputStream(new FileStream(sDest, FileMode.Create, FileAccess.Write));

                eval.Run(serializer);
                serializer.Close();
         
                return true;

            }
            catch (Exception e)
            {
                sXQueryError = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Downloads the query text with a WebRequest and returns the whole response body as one
        /// string, decoded by StreamReader's default encoding detection.
        /// </summary>
        private string ReadURI(string sXQuery)
        {
            WebRequest req = WebRequest.Create(sXQuery);
            WebResponse myResponse = req.GetResponse();
            StreamReader sr = new StreamReader(myResponse.GetResponseStream());
            string sPage = sr.ReadToEnd();
            return sPage;
        }

        /// <summary>
        /// Turns one binary ISO 2709 MARC record into a MARCXML record element placed in
        /// ret_string. The return value is 0 in every case, including empty input and any
        /// exception, and in those cases ret_string keeps whatever it held, so callers must judge
        /// success by ret_string rather than by the result.
        /// </summary>
        public int sXMLFile(string str_MARC, ref string ret_string, System.Text.Encoding custom_encoding = null)
        {
            int int_RecordLength = 0;
            int int_StartingCharacterPosition = 0;
            int int_IndicatorLength = 0;
            int int_Temp = 0;
            string str_FieldTag = "".PadRight(3);
            string str_FieldIndicators = "".PadRight(2);
            string str_ExactLeader = "".PadRight(24);
            string str_MainContent = "";
            string str_MainContent_Data = "";
            string str_FormattedRecord = "";
            int indlen = 2;
            StringBuilder sb = new StringBuilder(10000);
            StringBuilder sbLeader = new StringBuilder(3500);
            StringBuilder sb2 = new StringBuilder(100000);
            try
            {
                if (str_MARC.Length == 0) return 0;

                sbLeader.Append(str_MARC);

                // Copies the 24-character leader and forces position 9, MARC 21's character coding
                // scheme, to 'a' (Unicode), matching the conversion ConvertUTF8 applies to field
                // text.
                str_ExactLeader = sbLeader.ToString().Substring(0, 24);
                str_ExactLeader = str_ExactLeader.Substring(0, 9) + "a" + str_ExactLeader.Substring(10);
                sbLeader.Remove(0, 24);
                // Leader position 10 is the indicator count; a non-digit there falls back to two
                // indicators.
                if (!IsNumeric(str_ExactLeader.Substring(10, 1)))
                {
                    indlen = 2;
                }
                else
                {
                    indlen = Convert.ToInt32(str_ExactLeader.Substring(10, 1));
                }
                // The directory runs from the end of the leader to the first field terminator
                // U+001E. Everything after that terminator is field data, so directory start
                // offsets count from there, and sbLeader is cut down to the directory alone.
                int_RecordLength = sbLeader.ToString().IndexOf('\u001E');
                str_MainContent_Data = sbLeader.ToString().Substring(int_RecordLength + 1);
                sbLeader.Remove(int_RecordLength, (sbLeader.Length - int_RecordLength));
                int_Temp = 0;
                // Each directory entry is 12 characters: a 3-character tag, a 4-digit field length
                // and a 5-digit start offset. For example, the entry 245002100045 gives tag 245,
                // length 21 and start 45.
                str_FieldTag = sbLeader.ToString(0, 3);
                int_Temp += 3;

                int_RecordLength = Convert.ToInt32(sbLeader.ToString(int_Temp, 4));
                int_Temp += 4;

                int_StartingCharacterPosition = Convert.ToInt32(sbLeader.ToString(int_Temp, 5));
                int_Temp += 5;

                // Reading length minus one characters drops the field terminator, so start 45 and
                // length 21 take the 20 characters at offsets 45 to 64 of the data.
                str_MainContent = str_MainContent_Data.ToString().Substring(int_StartingCharacterPosition, int_RecordLength - 1);
                // Tags 010 and above carry indicators, and their blanks become backslashes so
                // ProcessRawMARC can read them by position and turn them back into spaces; tags
                // 001 to 009 are left as they are.
                if (IsNumeric(str_FieldTag))
                {
                    if (Convert.ToInt32(str_FieldTag) >= 10)
                    {
                        str_FieldIndicators = str_MainContent.Substring(0, indlen).Replace(" ", @"\");
                        str_MainContent = str_FieldIndicators + str_MainContent.Substring(indlen, str_MainContent.Length - indlen);
                    }
                }
                else
                {
                    // A non-numeric tag gets the same indicator treatment only when its first
                    // indlen characters hold no subfield delimiter; otherwise the text passes on
                    // unchanged.
                    string inderror = str_MainContent.Substring(0, indlen);
                    if (inderror.IndexOf('\u001F') < 0)
                    {
                        inderror = inderror.Replace(" ", @"\");
                        str_MainContent = inderror + str_MainContent.Substring(indlen, str_MainContent.Length - indlen);
                    }
                }

                // The "=TAG  " prefix puts the content at offset 6, the layout ProcessRawMARC
                // expects. The first field is written along with the opening record element and
                // the escaped leader.
                str_MainContent = ProcessRawMARC("=" + str_FieldTag + "  " + str_MainContent, indlen, null);
                sb2.Append("<" + mengine60.gstem + "record>" + "<" + mengine60.gstem + "leader>" + ReplaceEntities(ConvertUTF8(str_ExactLeader,custom_encoding)) + "</" + mengine60.gstem + "leader>\n" + str_MainContent + "\n");
                // Remaining directory entries are read the same way until the directory text is
                // used up, with int_Temp advancing 12 characters per entry.
                while (int_Temp < sbLeader.Length)
                {
                    str_FieldTag = sbLeader.ToString(int_Temp, 3);
                    int_Temp += 3;
                    int_RecordLength = Convert.ToInt32(sbLeader.ToString(int_Temp, 4));
                    int_Temp += 4;
                    int_StartingCharacterPosition = Convert.ToInt32(sbLeader.ToString(int_Temp, 5));
                    int_Temp += 5;
                    str_MainContent = str_MainContent_Data.ToString().Substring(int_StartingCharacterPosition, int_RecordLength - 1);
                    if (IsNumeric(str_FieldTag))
                    {
                        if (Convert.ToInt32(str_FieldTag) >= 10)
                        {
                            str_FieldIndicators = str_MainContent.Substring(0, indlen).Replace(" ", @"\");
                            str_MainContent = str_FieldIndicators + str_MainContent.Substring(indlen, str_MainContent.Length - indlen);
                        }
                    }
                    else
                    {
                        string inderror = str_MainContent.Substring(0, indlen);
                        if (inderror.IndexOf('\u001F') < 0)
                        {
                            inderror = inderror.Replace(" ", @"\");
                            str_MainContent = inderror + str_MainContent.Substring(indlen, str_MainContent.Length - indlen);
                        }
                    }

                    str_MainContent = ProcessRawMARC("=" + str_FieldTag + "  " + str_MainContent, indlen, custom_encoding);
                    sb2.Append(str_MainContent);
                }

                // Any {bsol} placeholders in the output become literal backslashes as the last
                // step.
                sb2.Replace("{bsol}", @"\");
                ret_string = sb2.ToString() + "</" + mengine60.gstem + "record>\n";
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Renders one field, given as "=TAG  " followed by content, as a controlfield or datafield
        /// element. Numeric tags below 010 become control fields holding the whole content. Numeric
        /// tags from 010 up become data fields whose int_ind indicators are read from offset 6 and
        /// whose subfields come from splitting on U+001F. A non-numeric tag becomes a control field
        /// when its content starts with U+001F and a data field otherwise; lFieldTag is then set to
        /// 9 or 20 only to steer the branch below.
        /// </summary>
        public string ProcessRawMARC(string tmp_Data, int int_ind, System.Text.Encoding custom_encoding = null)
        {

            int lFieldTag = 0;
            int i = 0;
            System.Text.StringBuilder sbProcessed = new System.Text.StringBuilder(tmp_Data.Length * 3);
            string sSubAscii = "";
            string sAnInd = "";
            string[] field;
            string sField9 = "";

            if (IsNumeric(tmp_Data.Substring(1, 3)))
            {
                lFieldTag = Convert.ToInt32(tmp_Data.Substring(1, 3));
                if (lFieldTag < 10)
                {
                    sbProcessed.Append("<" + mengine60.gstem + "controlfield tag=\"" + ReplaceEntities(tmp_Data.Substring(1, 3)) + "\">" + ReplaceEntities(ConvertUTF8(tmp_Data.Substring(6),custom_encoding)));
                }
                else
                {
                    sbProcessed.Append("<" + mengine60.gstem + "datafield tag=\"" + ReplaceEntities(tmp_Data.Substring(1, 3)) + "\"");
                }
            }
            else
            {
                sField9 = tmp_Data.Substring(6, 2);
                if (sField9.IndexOf('\u001F') == 0)
                {
                    sbProcessed.Append("<" + mengine60.gstem + "controlfield tag=\"" + ReplaceEntities(tmp_Data.Substring(1, 3)) + "\">" + ReplaceEntities(ConvertUTF8(tmp_Data.Substring(6),custom_encoding)));
                    lFieldTag = 9;
                }
                else
                {
                    sbProcessed.Append("<" + mengine60.gstem + "datafield tag=\"" + ReplaceEntities(tmp_Data.Substring(1, 3)) + "\"");
                    lFieldTag = 20;
                }
            }
            // Element 0 of the split holds the prefix and indicators, so subfields are read from
            // element 1 onward, and empty pieces from adjacent delimiters are skipped.
            field = tmp_Data.Split('\u001F');
            if (lFieldTag >= 10)
            {
                for (i = 1; i < int_ind + 1; i++)
                {
                    // With the default two indicators this reads offsets 6 and 7; a backslash
                    // there stands for a blank indicator and is written out as a space.
                    sAnInd = tmp_Data.Substring(5 + i, 1);
                    if (sAnInd != @"\")
                    {
                        sbProcessed.Append(" ind" + i + "=\"" + ReplaceEntities(sAnInd) + "\"");
                    }
                    else
                    {
                        sbProcessed.Append(" ind" + i + "=\" \"");
                    }
                }
                sbProcessed.Append(">");
                for (i = 1; i < field.Length; i++)
                {
                    if (field[i].Length > 0)
                    {
                        // The first character of each piece is the subfield code and the rest is
                        // its text, so the piece "aTitle" gives code a with text Title.
                        sSubAscii = ReplaceEntities(field[i].Substring(0, 1));
                        sbProcessed.Append("<" + mengine60.gstem + "subfield code=\"" + sSubAscii + "\">" + ReplaceEntities(ConvertUTF8(field[i].Substring(1),custom_encoding)) + "</" + mengine60.gstem + "subfield>");
                    }
                }

                sbProcessed.Append("</" + mengine60.gstem + "datafield>");
            }
            else
            {
                sbProcessed.Append("</" + mengine60.gstem + "controlfield>");
            }
            return sbProcessed.ToString();
        }

        /// <summary>
        /// Returns text that Ude detects as UTF-8 unchanged. Otherwise it looks for MARC-8 markers,
        /// an escape character (27) or any character above 128, and only then runs MARCDictionary's
        /// MARC-8 to Unicode conversion. The converted text is returned as its UTF-8 bytes read
        /// back one per character through code page 1252, so é comes back as the two characters Ã
        /// and ©. Text without markers comes back unchanged apart from the removed control-Z
        /// characters.
        /// </summary>
        private string ConvertUTF8(string s, System.Text.Encoding custom_encoding = null)
        {
            if (RecognizeUTF8(s.ToString().ToCharArray()) == 1) return s;
     
            MARCDictionary md = new MARCDictionary();
            md.UTFNormalize = UTFNormalization;
            bool bAccent = false;
            // Control-Z characters are removed before the marker scan, so they never reach the
            // converter or the output.
            s = s.Replace(((Char)0x1a).ToString(), ""); //strip any control-z's

            for (int i = 0; i < s.Length; i++)
            {
                if (Convert.ToInt32(s[i]) == 27)
                {
                    bAccent = true;
                    break;
                }
                else if (Convert.ToInt32(s[i]) > 128)
                {
                    bAccent = true;
                    break;
                }
            }
            if (bAccent)
            {
                if (md == null)
                {
                    md = new MARCDictionary();
                }
                md.UTFNormalize = UTFNormalization;
                s = md.MARC8UTF8(s);
                byte[] b = new byte[s.Length];
                b = System.Text.UTF8Encoding.UTF8.GetBytes(s);
                s = System.Text.UTF8Encoding.GetEncoding(1252).GetString(b);
                bool_AlreadyUTF8 = true;
            }

            return s;
        }

        /// <summary>
        /// Escapes the four XML-significant characters for element text and attribute values, then
        /// turns every control character matched by staticReg into a space. The ampersand is
        /// replaced first so the entities added afterwards are not escaped a second time; for
        /// example, a&lt;b&amp;c becomes a&amp;lt;b&amp;amp;c.
        /// </summary>
        public string ReplaceEntities(string s)
        {
            StringBuilder tmpsb = new StringBuilder(s.Length);
            tmpsb.Append(s);
            tmpsb = tmpsb.Replace(@"&", @"&amp;");
            tmpsb = tmpsb.Replace(@">", @"&gt;");
            tmpsb = tmpsb.Replace(@"<", @"&lt;");
            tmpsb = tmpsb.Replace("\"", @"&quot;");
            if (staticReg.IsMatch(tmpsb.ToString()))
            {
                return staticReg.Replace(tmpsb.ToString(), " ");
            }
            else
            {
                return tmpsb.ToString();
            }

        }

        /// <summary>
        /// Applies the stylesheet at sXSLT, loaded with XslCompiledTransform default settings, to
        /// XML read from rSource, and writes the result to sDest as UTF-8 without a byte-order
        /// mark. Returns sDest on success, or an empty string with the exception text in
        /// sXSLTError. The source reader has no resolver, so external references in the source are
        /// not fetched.
        /// </summary>
        public string TransformXSLTStream(TextReader rSource, string sDest, string sXSLT, bool bRemote)
        {
            XmlTextReader myXmlFragmentReader = new XmlTextReader(rSource);
            myXmlFragmentReader.XmlResolver = null;
            XmlReaderSettings staticReaderSettings;
            if (!bRemote)
            {
                staticReaderSettings = new XmlReaderSettings();
                staticReaderSettings.XmlResolver = null;
                XmlReader xr = XmlReader.Create(myXmlFragmentReader, staticReaderSettings);
            }
            UTF8Encoding custEnc = new UTF8Encoding(false);
            // The output file is created before the transform runs, so it exists, possibly empty,
            // even when the transform fails.
            StreamWriter swoutput = new StreamWriter(sDest, false, custEnc);
            try
            {
                XPathDocument myXPathDoc = new XPathDocument(myXmlFragmentReader);
                XslCompiledTransform myXslTrans = new XslCompiledTransform();
                myXslTrans.Load(sXSLT);
                myXslTrans.Transform(myXPathDoc, null, swoutput);
                swoutput.Close();
                return sDest;
            }
            catch (System.Exception ex)
            {
                sXSLTError = ex.ToString();
                swoutput.Close();
                myXmlFragmentReader.Close();
                return "";
            }
        }

        /// <summary>
        /// Streams a MARCXML file and writes each record as mnemonic text lines such as =LDR, =001
        /// and =245  10$a... to sDest, with a blank line after each record because WriteLine
        /// follows the record's own trailing newline. Returns the number of records written, or -1
        /// if the source cannot be opened or parsing fails, with the line and position in
        /// sXSLTError.
        /// </summary>
        public int ReadMARCXML(string sSource, string sDest)
        {
            UTF8Encoding custEnc = new UTF8Encoding(false);
            StreamWriter swoutput = new StreamWriter(sDest, false, custEnc);
            //Read input file
            int lCount = 0;
            XmlTextReader myReader = null;
            string sReturn = "";
            string sProcessRaw = "";
            string sProcessLeader = "";
            bool bFoundTruncation = false;
            string sPos08Text = "";
            // Stands in for 008 position 38 until the record is complete and it is known whether
            // any field was dropped.
            string sTruncatedText = "{ME008P38}";

            try
            {
                myReader = new XmlTextReader(sSource);
                myReader.XmlResolver = null;
            }
            catch (Exception e)
            {
                sXSLTError = e.ToString();
                return -1;
            }

            try
            {


                while (myReader.Read())
                {
                    if (myReader.NodeType == XmlNodeType.Element)
                    {
                        // Record elements are matched by local name, so any namespace prefix
                        // works, and each child element is dispatched by its local name.
                        if (myReader.LocalName == "record")
                        {
                            while (myReader.Read() && myReader.NodeType != XmlNodeType.EndElement)
                            {
                                switch (myReader.LocalName)
                                {
                                    case ("leader"):
                                        sProcessLeader = ProcessLeader(myReader);
                                        sReturn += sProcessLeader;
                                        break;
                                    case ("controlfield"):
                                        sProcessRaw = ProcessControlNumber(myReader);
                                        // In "=008  " plus data, index 44 is data position 38. For
                                        // a 40-character 008, the line is 47 characters with its
                                        // newline, so the character at data position 38 is saved
                                        // in sPos08Text and swapped for the placeholder.
                                        if (sProcessRaw.StartsWith("=008"))
                                        {
                                            if (sProcessRaw.Length > 45)
                                            {
                                                sPos08Text = sProcessRaw.Substring(44, 1);
                                                sProcessRaw = sProcessRaw.Substring(0, 44) + sTruncatedText + sProcessRaw.Substring(45);
                                            }
                                            else
                                            {
                                                // Shorter 008 lines are padded with backslashes, the
                                                // blank character in this text form, to 46
                                                // characters so that index 44 exists.
                                                sProcessRaw = sProcessRaw.PadRight(46, '\\');
                                                sPos08Text = sProcessRaw.Substring(44, 1);
                                                sProcessRaw = sProcessRaw.Substring(0, 44) + sTruncatedText + sProcessRaw.Substring(45);
                                            }
                                        }

                                        sReturn += sProcessRaw;
                                        break;
                                    case ("datafield"):
                                        // Once the record has hit its size cap, further data
                                        // fields are not processed.
                                        if (!bFoundTruncation)
                                        {
                                            // Builds "=TAG  ii" and then appends "$code text" for
                                            // each subfield child until the field's end element.
                                            sProcessRaw = ProcessDataField(myReader);
                                            while (myReader.Read() && myReader.NodeType != XmlNodeType.EndElement)
                                            {
                                                if (myReader.LocalName == "subfield")
                                                {
                                                    sProcessRaw += ProcessDataSubfield(myReader);
                                                }
                                            }

                                            try
                                            {
                                                // Fields longer than 8000 characters are split into
                                                // lines of about 8000 at most. Each cut falls just
                                                // after the last ". " before index 8000, or at the
                                                // last space if there is none. Continuation lines
                                                // repeat the first 8 characters, which are the "=TAG
                                                // ii" prefix, plus the last "$x" subfield code seen
                                                // so far, and leading spaces are trimmed from the
                                                // new text.
                                                if (sProcessRaw.Length > 8000)
                                                {
                                                    string sLine1 = "";
                                                    // LastIndexOf searches backward from index 8000; if
                                                    // ". " is found at 7990, int_Cut becomes 7992, so
                                                    // the period and space stay on the first line.
                                                    int int_Cut = sProcessRaw.LastIndexOf(". ", 8000);
                                                    if (int_Cut < 0)
                                                    {
                                                        int_Cut = sProcessRaw.LastIndexOf(" ", 8000);
                                                    }
                                                    else
                                                    {
                                                        int_Cut += 2;
                                                    }
                                                    sLine1 = sProcessRaw.Substring(0, int_Cut);
                                                    sProcessRaw = sProcessRaw.Substring(int_Cut);
                                                    while (sProcessRaw.Length > 0)
                                                    {
                                                        if (sProcessRaw.Length > 8000)
                                                        {
                                                            int_Cut = sProcessRaw.LastIndexOf(". ", 8000);
                                                            if (int_Cut < 0)
                                                            {
                                                                int_Cut = sProcessRaw.LastIndexOf(" ", 8000);
                                                            }
                                                            else
                                                            {
                                                                int_Cut += 2;
                                                            }
                                                            int int_dollar = sLine1.LastIndexOf("$");
                                                            sLine1 = sLine1 + "\n" + sLine1.Substring(0, 8) + sLine1.Substring(int_dollar, 2) + sProcessRaw.Substring(0, int_Cut).TrimStart(' ');
                                                            sProcessRaw = sProcessRaw.Substring(int_Cut);
                                                        }
                                                        else
                                                        {
                                                            sLine1 = sLine1 + "\n" + sLine1.Substring(0, 8) + sLine1.Substring(sLine1.LastIndexOf("$"), 2) + sProcessRaw.TrimStart(' ');
                                                            sProcessRaw = "";
                                                        }
                                                    }
                                                    sProcessRaw = sLine1;
                                                }
                                            }
                                            catch { }

                                            // Any exception while splitting is ignored, and the
                                            // field text stays as the splitter left it. Records
                                            // are capped below 70000 characters: the first data
                                            // field that would reach the cap is dropped, and
                                            // truncation is flagged so that later data fields are
                                            // skipped.
                                            if (sReturn.Length + sProcessRaw.Length < 70000)
                                            {
                                                sReturn = sReturn + sProcessRaw + "\n";
                                            }
                                            else
                                            {
                                                bFoundTruncation = true;
                                                TruncatedXMLRecord = true;
                                            }
                                        }
                                        break;
                                }
                            }
                            //ENDS THE RESPECTIVE PROCESSES BASED ON THE NODE TYPE ENCOUNTERED
                        }
                        // This check runs after every element the outer loop visits, not only
                        // record elements, and sReturn is cleared afterward; text is gathered only
                        // inside records, so only records produce output.
                        if (sReturn.Trim().Length != 0)
                        {
                            lCount++;
                            if (bFoundTruncation)
                            {
                                // A truncated record gets s in 008 position 38, the MARC 21 code
                                // for a shortened record; otherwise the saved original character
                                // is put back.
                                sReturn = sReturn.Replace(sTruncatedText, "s");
                            }
                            else
                            {
                                sReturn = sReturn.Replace(sTruncatedText, sPos08Text);
                            }
                            swoutput.WriteLine(sReturn); //END OF A RECORD, WRITE TO OUTFILE

                            bFoundTruncation = false;
                            sPos08Text = "";
                        }

                        sReturn = "";
                    }
                }
            }
            catch (XmlException ex)
            {
                // XML parse errors report the parser's own position, while other exceptions report
                // the reader's current position.
                sXSLTError = "LineNumber: " + ex.LineNumber + "\nLine Position: " + ex.LinePosition + "\n\n";
                swoutput.Close();
                myReader.Close();
                return -1;
            }
            catch (Exception)
            {
                sXSLTError = "LineNumber: " + myReader.LineNumber + "\nLine Position: " + myReader.LinePosition + "\n\n";
                swoutput.Close();
                myReader.Close();
                return -1;
            }
            swoutput.Close();
            myReader.Close();
            return lCount;
        } //END OF FUNCTION ReadMARCXML

        /// <summary>
        /// Returns "$" plus the code attribute plus the element's text, with dollar signs in the
        /// text escaped by NormalizeForMARC so they cannot be taken for the start of a subfield.
        /// </summary>
        private string ProcessDataSubfield(XmlTextReader rd)
        {
            //INITIALIZE STRINGS TO USE
            string t = "";
            string preFormattedText = "";
            string attrVal = "";

            attrVal = rd.GetAttribute("code");
            t = rd.ReadString();
            t = NormalizeForMARC(t);
            preFormattedText = "$" + attrVal + t;
            return preFormattedText;
            
        }

        /// <summary>
        /// Builds the "=TAG  " prefix with two indicators, where a blank indicator, or a space
        /// inside one, becomes a backslash; this 8-character prefix is what ReadMARCXML's line
        /// splitter repeats.
        /// </summary>
        private string ProcessDataField(XmlTextReader rd)
        {
            //INITIALIZE STRINGS TO USE

            string preFormattedText = "";

            string ind1 = "";
            string ind2 = "";
            string tag = "";
            tag = rd.GetAttribute("tag");
            ind1 = rd.GetAttribute("ind1");
            ind2 = rd.GetAttribute("ind2");
            if (ind1.Trim().Length == 0) ind1 = @"\";
            if (ind2.Trim().Length == 0) ind2 = @"\";
            ind1 = ind1.Replace(" ", @"\");
            ind2 = ind2.Replace(" ", @"\");
            preFormattedText = "=" + tag + "  " + ind1 + ind2;
            return preFormattedText;
        }

        /// <summary>
        /// Returns "=TAG  text" plus a newline for a control field, or an empty string when the
        /// text is blank, so empty control fields are dropped from the output.
        /// </summary>
        private string ProcessControlNumber(XmlTextReader rd)
        {
            //INITIALIZE STRINGS TO USE

            string t = "";
            string attrVal = "";
            string preFormattedText = "";

            attrVal = rd.GetAttribute("tag");
            t = rd.ReadString();
            if (t.Trim().Length != 0)
            {
                preFormattedText = "=" + attrVal + "  " + NormalizeForMARC(t) + "\n";
            }
            return preFormattedText;
        }


        /// <summary>
        /// Escapes $ as {dollar} and flattens line breaks and tabs to spaces, so a value stays on
        /// one line and cannot open a new subfield.
        /// </summary>
        private string NormalizeForMARC(string tmp)
        {
            tmp = tmp.Replace("$", "{dollar}").Replace("\n", " ").Replace("\r", " ").Replace("\t", " ");
            return tmp;
        }

        /// <summary>
        /// Emits the leader as an =LDR line with position 9 forced to a, as sXMLFile does; a blank
        /// leader produces nothing.
        /// </summary>
        private string ProcessLeader(XmlTextReader rd)
        {
            //INITIALIZE STRINGS TO USE
            string t = "";
            string preFormattedText = "";

            //Get LDR

            t = rd.ReadString();
            if (t.Trim().Length != 0)
            {
                preFormattedText = "=LDR  " + t.Substring(0, 9) + "a" + t.Substring(10) + "\n";
            }
            else
            {
                preFormattedText = "";
            }

            return preFormattedText;
        }

        /// <summary>
        /// Local transform: DTDs in the source are ignored and no external resources are resolved.
        /// </summary>
        internal int TransformXSLT(string sSource, string sDest, string sXSLT)
        {
            return TransformXSLT(sSource, sDest, sXSLT, false);
        }
        /// <summary>
        /// Transforms the XML file sSource with the stylesheet sXSLT into sDest, using Saxon or
        /// XslCompiledTransform according to ty_Processor. Both engines receive the parameters
        /// destfile, pdate (staticDate) and sourcefile. Returns 0 on success and -6 on any failure,
        /// with the source reader's line and position plus the exception text in sXSLTError.
        /// </summary>
        internal int TransformXSLT(string sSource, string sDest, string sXSLT, bool bRemote)
        {
            FileStream fs = new FileStream(sSource, FileMode.Open);
            XmlTextReader myXmlFragmentReader = new XmlTextReader(fs);
            myXmlFragmentReader.XmlResolver = null;
            XmlReaderSettings staticReaderSettings = null;
            staticReaderSettings = new XmlReaderSettings();
            staticReaderSettings.ConformanceLevel = System.Xml.ConformanceLevel.Document;
            staticReaderSettings.CloseInput = true;
            staticReaderSettings.DtdProcessing = System.Xml.DtdProcessing.Parse;
            // With bRemote false, DTDs in the source are ignored rather than parsed and no
            // resolver is used; with bRemote true, the DTD is parsed.
            if (!bRemote)
            {
                staticReaderSettings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                staticReaderSettings.XmlResolver = null;
                myXmlFragmentReader.XmlResolver = null;
            }
            XmlReader xrreader = XmlReader.Create(myXmlFragmentReader, staticReaderSettings);
            UTF8Encoding custEnc = new UTF8Encoding(false);
            StreamWriter swoutput = new StreamWriter(sDest, false, custEnc);

            
            try
            {
                
                switch (ty_Processor)
                {
                    case (XSLT_ENGINE.SAXON):
                        if (!bRemote)
                        {
                            myXmlFragmentReader.XmlResolver = null;
                        }

                        Processor p = new Processor();
                        XsltCompiler comp = p.NewXsltCompiler();
                        XdmNode builtDoc = p.NewDocumentBuilder().Build(xrreader);
                        XsltTransformer exp = null;
                        // An existing file path is compiled with that path as its base URI so
                        // relative imports resolve beside it; otherwise sXSLT must parse as an
                        // absolute URI.
                        if (System.IO.File.Exists(sXSLT))
                        {
                            FileStream aa = new FileStream(sXSLT, FileMode.Open);
                            comp.BaseUri = new Uri(sXSLT, UriKind.Absolute);
                            exp = comp.Compile(aa).Load();
                            aa.Close();
                        }
                        else
                        {
                            exp = p.NewXsltCompiler().Compile(new Uri(sXSLT)).Load();
                        }
                        exp.InitialContextNode = builtDoc;
                        Serializer serializer = new Serializer();
                        StringWriter sw = new StringWriter();
                        serializer.SetOutputWriter(sw);
                        exp.SetParameter(new QName("", "destfile"), new XdmAtomicValue(sDest));
                        exp.SetParameter(new QName("", "pdate"), new XdmAtomicValue(staticDate));
                        exp.SetParameter(new QName("", "sourcefile"), new XdmAtomicValue(sSource));
                        exp.Run(serializer);
                        // Saxon output is held in memory, then leading spaces before "=LDR " at
                        // the start of a line are removed, so indented output still starts each
                        // leader line at column 0.
                        string sXSLTResults = sw.ToString();

                        Regex leaderRgx = new Regex(@"\n +=LDR ", RegexOptions.None);
                        sXSLTResults = leaderRgx.Replace(sXSLTResults, "\n=LDR ");

                        swoutput.Write(sXSLTResults);
                        swoutput.Close();
                        sw.Close();
                        myXmlFragmentReader.Close();
                        break;
                    case (XSLT_ENGINE.MSXML):
                    default:
                        XPathDocument myXPathDoc2 = new XPathDocument(xrreader);
                        XslCompiledTransform myXslTrans2 = new XslCompiledTransform();

                        //Source might be accessed by web; like for MODS
                        if (bRemote)
                        {
                            // A remote stylesheet loads with default settings, which keep
                            // document() and embedded script disabled, while a local one loads as
                            // trusted with both enabled; both resolve imports through
                            // XmlUrlResolver.
                            XmlReader rd = XmlReader.Create(sXSLT, staticReaderSettings);
                            myXslTrans2.Load(rd, XsltSettings.Default, new XmlUrlResolver());
                        }
                        else
                        {
                            myXslTrans2.Load(sXSLT, XsltSettings.TrustedXslt, new XmlUrlResolver());
                        }
                        XsltArgumentList argsList2 = new XsltArgumentList();
                        argsList2.AddParam("destfile", "", sDest);
                        argsList2.AddParam("pdate", "", staticDate);
                        argsList2.AddParam("sourcefile", "", sSource);
                        myXslTrans2.Transform(myXPathDoc2, argsList2, swoutput);
                        swoutput.Close();
                        myXmlFragmentReader.Close();
                        break;
                }
            }
            catch (XsltCompileException ex)
            {
                // All three handlers report the same way, and the line and position come from the
                // source reader, not from the stylesheet.
                sXSLTError = "LineNumber: " + myXmlFragmentReader.LineNumber + "\nLine Position: " + myXmlFragmentReader.LinePosition +
                    "\n\n";
                sXSLTError = sXSLTError + ex.ToString();

                swoutput.Close();
                myXmlFragmentReader.Close();
                return -6;
            }
            catch (XsltException ex)
            {
                sXSLTError = "LineNumber: " + myXmlFragmentReader.LineNumber + "\nLine Position: " + myXmlFragmentReader.LinePosition +
                    "\n\n";
                sXSLTError = sXSLTError + ex.ToString();

                swoutput.Close();
                myXmlFragmentReader.Close();
                return -6;
            }
            catch (Exception ex)
            {
                sXSLTError = "LineNumber: " + myXmlFragmentReader.LineNumber + "\nLine Position: " + myXmlFragmentReader.LinePosition +
                    "\n\n";
                sXSLTError = sXSLTError + ex.ToString();

                swoutput.Close();
                myXmlFragmentReader.Close();
                return -6;
            }
            return 0;

        }

        /// <summary>
        /// Encodes the characters to code page 1252 bytes and asks the detector about those bytes;
        /// characters outside 1252 are replaced by the encoder's fallback first.
        /// </summary>
        public int RecognizeUTF8(char[] p)
        {
            Byte[] encodedBytes = System.Text.Encoding.GetEncoding(1252).GetBytes(p, 0, p.Length);
            return RecognizeUTF8(encodedBytes);
        }
        /// <summary>
        /// Returns 1 when Ude reports utf-8 in any letter case, and 0 for any other charset, for no
        /// verdict, or for an exception inside the detector.
        /// </summary>
        public int RecognizeUTF8(byte[] p)
        {

            int lEncoding = 0;
            try
            {
                Ude.CharsetDetector cd = new Ude.CharsetDetector();
                System.IO.MemoryStream ms = new MemoryStream(p);
                cd.Feed(ms);
                cd.DataEnd();
                if (cd.Charset != null)
                {
                    if (cd.Charset.ToLower() == "utf-8")
                    {
                        lEncoding = 1;
                    }
                }
                else
                {
                    lEncoding = 0;
                }
            }
            catch
            {
            }

            return lEncoding;

        }

        /// <summary>
        /// True only for a non-empty string in which every character is a Unicode number by
        /// char.IsNumber.
        /// </summary>
        private bool IsNumeric(string s)
        {
            if (s.Length == 0)
                return false;
            for (int i = 0; i < s.Length; i++)
                if (!char.IsNumber(s[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// Replaces each &amp;#x...; reference matched by staticReg2 with the character its hex
        /// digits give, so &amp;#xE9; becomes é; a reference whose digits do not parse as hex stays
        /// as it is. With lFlag 1, the result is encoded as UTF-8 and those bytes are returned read
        /// through code page 1252, one character per byte; any other flag returns the decoded
        /// string. Text with no references comes back unchanged whatever the flag.
        /// </summary>
        internal string CatchEntities(string str, int lFlag)
        {
            MatchCollection mhex = staticReg2.Matches(str, 0);
            if (mhex.Count > 0)
            {
                foreach (Match mm in mhex)
                {
                    try
                    {
                        str = str.Replace(mm.Value, ((char)System.Convert.ToInt32(mm.Groups["chars"].Value, 16)).ToString());
                    }
                    catch
                    {
                    }
                }
                if (lFlag == 1)
                {
                    Byte[] encodedBytes = System.Text.Encoding.UTF8.GetBytes(str);
                    System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.GetEncoding(1252), encodedBytes);
                    return System.Text.Encoding.GetEncoding(1252).GetString(encodedBytes);
                }
                else
                {
                    return str;
                }
            }
            else
            {
                return str;
            }
        }
    }
} //END OF NAMESPACE mengine60
