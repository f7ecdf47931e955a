using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace MARCEngine5
{
    /// <summary>
    /// The MARC engine for COM clients: each member of MARC21_Interface hands its job on to
    /// mengine60.mengine60. GetError keeps the engine's error count (or code) of the last call,
    /// XSLTError its stylesheet error. Split, field adding and deleting and the tab-delimited
    /// export, which the engine has no member for, work on the mnemonic text the engine makes
    /// and compiles. Records given as text hold one character a byte where the bytes read as
    /// code page 1252, else they are UTF-8 text, as the engine takes them.
    /// </summary>
    [GuidAttribute("2B881B4C-7683-4278-AE63-2251DC87ED2B"), ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class MARC21 : MARC21_Interface
    {
        private mengine60.mengine60 engine = new mengine60.mengine60();
        private int perror = 0;
        private string ptemppath = Path.GetTempPath();
        private string pxslterror = "";
        private int pxsltengine = 0;
        private static Encoding enc1252 = Encoding.GetEncoding(1252, EncoderFallback.ExceptionFallback, DecoderFallback.ReplacementFallback);

        public MARC21()
        {
        }

        // Keeps the error and stylesheet error of the call just made and gives back its result.
        private T Done<T>(T ret, int lError)
        {
            perror = lError;
            pxslterror = engine.XSLTError;
            return ret;
        }

        #region File conversions
        public int MarcFile(string sSource, string sDest)
        {
            int err;
            return Done(engine.ReadMarc(ref sSource, ref sDest, out err), err);
        }

        public int MarcFileEx(string sSource, string sDest, int lFlag)
        {
            int err;
            return Done(engine.ReadMarc(ref sSource, ref sDest, out err, lFlag), err);
        }

        public int GetError
        {
            get { return perror; }
            set { perror = value; }
        }

        public int MMaker(string sSource, string sDest)
        {
            int err;
            return Done(engine.ReadMnemonic(ref sSource, ref sDest, out err), err);
        }

        public int MMakerEx(string sSource, string sDest, int lFlag)
        {
            int err;
            return Done(engine.ReadMnemonic(ref sSource, ref sDest, out err, lFlag), err);
        }

        public int MARC2MARC21XML(string sSource, string sDest, bool bNamespace)
        {
            int err;
            return Done(engine.ReadMARCXML(ref sSource, ref sDest, bNamespace, out err), err);
        }

        public int XML2XML(string sSource, string sDest, string sXSLTPath)
        {
            int err;
            return Done(engine.ReadXMLtoXML(ref sSource, ref sDest, ref sXSLTPath, out err), err);
        }

        /// <summary>
        /// MARCXML file to a mnemonic file, through sXSLT or, when it names no file, the engine's
        /// reader. Gives the records written, or -1 when the conversion failed.
        /// </summary>
        public int ReadMARC21XML(string sSource, string sDest, string sXSLT, int lFlag)
        {
            string s = ReadMARC21XMLStream(File.ReadAllText(sSource), sXSLT, false, lFlag);
            if (perror != 0) return -1;
            File.WriteAllText(sDest, s, new UTF8Encoding(false));
            int lCount = 0;
            foreach (string line in s.Split('\n'))
                if (line.StartsWith("=LDR")) lCount++;
            return lCount;
        }

        public int XML2MARC(string sSource, string sDest, string sXSLT, string sMARCXSLT, int lFlag)
        {
            int err;
            return Done(engine.ReadXMLtoMARC(ref sSource, ref sDest, ref sXSLT, ref sMARCXSLT, false, out err, lFlag), err);
        }

        public int MARC2XML(string sSource, string sDest, string sXSLT)
        {
            int err;
            return Done(engine.ReadMARCtoXML(ref sSource, ref sDest, ref sXSLT, out err), err);
        }

        public int XMLFile(string sSource, string sDest)
        {
            return MARC2MARC21XML(sSource, sDest, false);
        }

        public int XMLtoXML(string sSource, string sDest, string sXSLTPath)
        {
            return XML2XML(sSource, sDest, sXSLTPath);
        }

        public int MARCXMLtoMARC(string sSource, string sDest, string XSLT)
        {
            int err;
            return Done(engine.ReadMARCXMLtoMARC(ref sSource, ref sDest, ref XSLT, out err), err);
        }

        public int XMLtoMARC(string sSource, string sDest, string sXSLT, string sMARCXSLT)
        {
            int err;
            return Done(engine.ReadXMLtoMARC(ref sSource, ref sDest, ref sXSLT, ref sMARCXSLT, out err), err);
        }

        public string SetTempPath
        {
            get { return ptemppath; }
            set
            {
                ptemppath = value;
                engine.local_TempPath = value;
            }
        }

        public string XSLTError
        {
            get { return pxslterror; }
            set { pxslterror = value; }
        }

        /// <summary>
        /// 0 is MSXML (System.Xml.Xsl), 1 Saxon, as in mengine60.mengine60.XSLT_ENGINE.
        /// </summary>
        public int Set_XSLT_Engine
        {
            get { return pxsltengine; }
            set
            {
                pxsltengine = value;
                engine.Set_XSLT_Engine = (mengine60.mengine60.XSLT_ENGINE)value;
            }
        }

        /// <summary>
        /// A UTF-8 text file to the code page codepage.
        /// </summary>
        public void ConvertFile(string Source, string Dest, int codepage)
        {
            string tmp = engine.ConvertCustomEncoding(ref Source, codepage);
            File.Copy(tmp, Dest, true);
            File.Delete(tmp);
        }

        public void MARCJoin(string sSource, string sDest)
        {
            engine.Join_MARCFile(ref sSource, ref sDest);
        }
        #endregion

        #region Split, fields and export
        /// <summary>
        /// Splits a MARC file into files of at most records records each, in the folder sDest,
        /// named after the source with a running number (books1.mrc, books2.mrc ...). Gives the
        /// files written.
        /// </summary>
        public int MARCSplit(string sSource, string sDest, int records)
        {
            try
            {
                Directory.CreateDirectory(sDest);
                string name = Path.GetFileNameWithoutExtension(sSource), ext = Path.GetExtension(sSource);
                int lFiles = 0, lInFile = 0;
                FileStream fo = null;
                using (FileStream fs = new FileStream(sSource, FileMode.Open, FileAccess.Read))
                {
                    byte[] rec;
                    while ((rec = NextRecord(fs)) != null)
                    {
                        if (fo == null || lInFile == records)
                        {
                            if (fo != null) fo.Close();
                            lFiles++;
                            lInFile = 0;
                            fo = new FileStream(Path.Combine(sDest, name + lFiles + ext), FileMode.Create, FileAccess.Write);
                        }
                        fo.Write(rec, 0, rec.Length);
                        lInFile++;
                    }
                }
                if (fo != null) fo.Close();
                return Done(lFiles, 0);
            }
            catch (Exception)
            {
                return Done(-1, 1);
            }
        }

        // The next record up to and with its 0x1D; line ends between records are skipped.
        private static byte[] NextRecord(Stream fs)
        {
            MemoryStream ms = new MemoryStream();
            int b;
            while ((b = fs.ReadByte()) != -1)
            {
                if (ms.Length == 0 && (b == 0x0D || b == 0x0A)) continue;
                ms.WriteByte((byte)b);
                if (b == 0x1D) break;
            }
            return ms.Length == 0 ? null : ms.ToArray();
        }

        /// <summary>
        /// Exports the fields named in sArgs from a MARC file (IsMarc 1) or a mnemonic file (any
        /// other) to a tab-delimited file, a line a record. Gives the lines written.
        /// </summary>
        public int Export_Tabbed_MARC(string sSource, string sArgs, string sDest, int IsMarc)
        {
            string mrk = sSource;
            if (IsMarc == 1)
            {
                mrk = Path.Combine(ptemppath, Guid.NewGuid().ToString("N") + ".mrk");
                if (MarcFileEx(sSource, mrk, 4) < 0) return -1;
            }
            int lCount = 0;
            using (StreamWriter sw = new StreamWriter(sDest, false, new UTF8Encoding(false)))
            {
                foreach (string rec in MnemonicRecords(File.ReadAllText(mrk, Encoding.UTF8)))
                {
                    sw.WriteLine(TabbedRow(rec, sArgs));
                    lCount++;
                }
            }
            if (IsMarc == 1) File.Delete(mrk);
            return lCount;
        }

        public int Export_Tabbed_MARC(string sSource, string sArgs, string sDest)
        {
            return Export_Tabbed_MARC(sSource, sArgs, sDest, 1);
        }

        public string Export_Tabbed_MARC_Stream(string str, string sArgs)
        {
            return Export_Tabbed_MARC_Stream(str, sArgs, 1);
        }

        public string Export_Tabbed_MARC_Stream(string str, string sArgs, int bIsMarc)
        {
            return Delimited_Output_Stream(str, sArgs, bIsMarc == 1);
        }

        /// <summary>
        /// One record (MARC or mnemonic text) to a tab-delimited line of the fields named in
        /// sArgs.
        /// </summary>
        public string Delimited_Output_Stream(string str, string sArgs, bool bIsMARC)
        {
            string rec = bIsMARC ? MARC2Stream(str, 4) : str;
            return TabbedRow(rec, sArgs);
        }

        /// <summary>
        /// sArgs names the columns, parted by commas: a tag ("001", "245") gives the field's
        /// data, a tag with subfield codes ("245$ab") those subfields, parted by spaces. A field
        /// that repeats gives its values parted by "; ".
        /// </summary>
        private static string TabbedRow(string sRecord, string sArgs)
        {
            string[] lines = sRecord.Replace("\r", "").Split('\n');
            List<string> cols = new List<string>();
            foreach (string arg in sArgs.Split(','))
            {
                string spec = arg.Trim();
                if (spec.Length < 3) continue;
                string tag = spec.Substring(0, 3);
                string codes = spec.IndexOf('$') > -1 ? spec.Substring(spec.IndexOf('$') + 1) : "";
                List<string> values = new List<string>();
                foreach (string line in lines)
                {
                    if (!line.StartsWith("=" + tag)) continue;
                    string data = line.Length > 6 ? line.Substring(6) : "";
                    if (data.IndexOf('$') < 0)
                    {
                        values.Add(data);
                        continue;
                    }
                    List<string> subs = new List<string>();
                    string[] parts = data.Split('$');
                    for (int i = 1; i < parts.Length; i++)
                    {
                        if (parts[i].Length > 0 && (codes.Length == 0 || codes.IndexOf(parts[i][0]) > -1))
                            subs.Add(parts[i].Substring(1));
                    }
                    values.Add(string.Join(" ", subs.ToArray()).Replace("{dollar}", "$"));
                }
                cols.Add(string.Join("; ", values.ToArray()));
            }
            return string.Join("\t", cols.ToArray());
        }

        /// <summary>
        /// Adds the fields in sFields (mnemonic lines, "=500  \\$aA note", parted by line ends)
        /// to each record of the MARC file sSource, each before the first field with a higher
        /// tag. Gives the records written.
        /// </summary>
        public int Add_Field(string sSource, string sFields)
        {
            return EditFile(sSource, sFields, true);
        }

        /// <summary>
        /// Deletes the fields whose tags sFields names (parted by commas) from each record of the
        /// MARC file sSource. Gives the records written.
        /// </summary>
        public int Delete_Field(string sSource, string sFields)
        {
            return EditFile(sSource, sFields, false);
        }

        public string Add_Field_Stream(string sMARC, string sFields)
        {
            return Mnemonic2Stream(AddFields(MARC2Stream(sMARC, 2), sFields), 1);
        }

        public string Delete_Field_Stream(string sMARC, string sFields)
        {
            return Mnemonic2Stream(DeleteFields(MARC2Stream(sMARC, 2), sFields), 1);
        }

        // The file broken into mnemonic text (bytes kept as they are), edited and compiled back.
        private int EditFile(string sSource, string sFields, bool bAdd)
        {
            string mrk = Path.Combine(ptemppath, Guid.NewGuid().ToString("N") + ".mrk");
            if (MarcFileEx(sSource, mrk, 2) < 0) return -1;
            Encoding latin1 = Encoding.GetEncoding(28591);
            StringBuilder sb = new StringBuilder();
            foreach (string rec in MnemonicRecords(File.ReadAllText(mrk, latin1)))
                sb.Append(bAdd ? AddFields(rec, sFields) : DeleteFields(rec, sFields)).Append("\r\n");
            File.WriteAllText(mrk, sb.ToString(), latin1);
            int ret = MMakerEx(mrk, sSource, 1);
            File.Delete(mrk);
            return ret;
        }

        private static IEnumerable<string> MnemonicRecords(string sText)
        {
            foreach (string rec in sText.Replace("\r", "").Split(new string[] { "\n\n" }, StringSplitOptions.None))
                if (rec.Trim().Length > 0) yield return rec.Trim('\n');
        }

        private static string AddFields(string sRecord, string sFields)
        {
            List<string> lines = new List<string>(sRecord.Replace("\r", "").TrimEnd('\n').Split('\n'));
            foreach (string f in sFields.Replace("\r", "").Split('\n'))
            {
                if (!f.StartsWith("=") || f.Length < 4) continue;
                string tag = f.Substring(1, 3);
                int at = lines.FindIndex(l => l.Length >= 4 && !l.StartsWith("=LDR") && string.CompareOrdinal(l.Substring(1, 3), tag) > 0);
                lines.Insert(at < 0 ? lines.Count : at, f);
            }
            return string.Join("\n", lines.ToArray()) + "\n";
        }

        private static string DeleteFields(string sRecord, string sFields)
        {
            List<string> tags = new List<string>();
            foreach (string t in sFields.Split(','))
                if (t.Trim().Length > 0) tags.Add(t.Trim());
            StringBuilder sb = new StringBuilder();
            foreach (string l in sRecord.Replace("\r", "").TrimEnd('\n').Split('\n'))
                if (!(l.Length >= 4 && tags.Contains(l.Substring(1, 3)))) sb.Append(l).Append('\n');
            return sb.ToString();
        }
        #endregion

        #region Stream conversions
        public string ReadMARC21XMLStream(string sXML, string sXSLT, bool bRemote, int lFlag)
        {
            int err;
            return Done(engine.ReadMARCXMLStreamtoMnemonic(sXML, sXSLT, bRemote, out err, lFlag), err);
        }

        public string MARC2Stream(string sMARC, int lFlag = 1)
        {
            int pos;
            return Done(engine.MarcBreak(sMARC, lFlag, out pos), 0);
        }

        public string Mnemonic2Stream(string sMARC, int lFlag = 1)
        {
            int pos;
            return Done(engine.ReadMnemonicString(sMARC, out pos, lFlag), 0);
        }

        public string MarcEngine_Version
        {
            get { return typeof(mengine60.mengine60).Assembly.GetName().Version.ToString(); }
        }

        public string MARC2XML_Stream(string sMARC, string sXSLT)
        {
            return ThroughFiles(sMARC, (src, dst) => MARC2XML(src, dst, sXSLT));
        }

        /// <summary>
        /// MARC record text to MARCXML text; lFlag is the interface's and the engine takes none.
        /// </summary>
        public string MARC2MARC21XML_Stream(string sMARC, bool bNamespace, int lFlag = 1)
        {
            return ThroughFiles(sMARC, (src, dst) => MARC2MARC21XML(src, dst, bNamespace));
        }

        // Writes the record text to a file, runs a file conversion and reads its UTF-8 result.
        private string ThroughFiles(string sMARC, Func<string, string, int> convert)
        {
            string src = Path.Combine(ptemppath, Guid.NewGuid().ToString("N") + ".mrc");
            string dst = Path.Combine(ptemppath, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllBytes(src, ToBytes(sMARC));
            string s = convert(src, dst) < 0 || !File.Exists(dst) ? "" : File.ReadAllText(dst, Encoding.UTF8);
            File.Delete(src);
            if (File.Exists(dst)) File.Delete(dst);
            return s;
        }

        /// <summary>
        /// Text from one character set to another through the engine: 0 is MARC-8 (text that
        /// holds one character a byte), 1 UTF-8, any other a code page. The result holds what
        /// dCodePage can show: MARC-8 again one character a byte.
        /// </summary>
        public string ChangeStringEncoding(string sString, int dCodePage, int fCodePage)
        {
            string src = Path.Combine(ptemppath, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllBytes(src, CodePage(fCodePage).GetBytes(sString));
            string dst = engine.ConvertCustomEncodingEx(ref src, fCodePage, dCodePage);
            string s = CodePage(dCodePage).GetString(File.ReadAllBytes(dst));
            File.Delete(src);
            File.Delete(dst);
            return s;
        }

        private static Encoding CodePage(int codepage)
        {
            return codepage == 0 ? enc1252 : codepage == 1 ? new UTF8Encoding(false) : Encoding.GetEncoding(codepage);
        }

        public string UnEscapeEntities(string sString)
        {
            return engine.CatchEntities(sString, 0, true, true);
        }

        private static byte[] ToBytes(string s)
        {
            try
            {
                return enc1252.GetBytes(s);
            }
            catch (EncoderFallbackException)
            {
                return Encoding.UTF8.GetBytes(s);
            }
        }
        #endregion

        #region Read and write streams
        public object OpenReadStream(string sPath, int codepage)
        {
            return new StreamReader(sPath, Encoding.GetEncoding(codepage));
        }

        public string ReadAll(Object StreamObject)
        {
            return ((StreamReader)StreamObject).ReadToEnd();
        }

        public string ReadLine(Object StreamObject)
        {
            return ((StreamReader)StreamObject).ReadLine();
        }

        public bool CloseReadStream(Object StreamObject)
        {
            StreamReader sr = StreamObject as StreamReader;
            if (sr == null) return false;
            sr.Close();
            return true;
        }

        public bool CloseWriteStream(Object StreamObject)
        {
            StreamWriter sw = StreamObject as StreamWriter;
            if (sw == null) return false;
            sw.Close();
            return true;
        }

        public bool Write(Object StreamObject, string data)
        {
            StreamWriter sw = StreamObject as StreamWriter;
            if (sw == null) return false;
            sw.Write(data);
            return true;
        }

        public Object OpenStreamWriter(string path, bool append, int codepage)
        {
            return new StreamWriter(path, append, Encoding.GetEncoding(codepage));
        }

        public int Peek(Object StreamObject)
        {
            return ((StreamReader)StreamObject).Peek();
        }

        /// <summary>
        /// The next mnemonic record: its lines up to the blank line after them, or null at the
        /// end of the stream.
        /// </summary>
        public string ReadNextMnemonicRecord(Object StreamObject)
        {
            StreamReader sr = (StreamReader)StreamObject;
            StringBuilder sb = new StringBuilder();
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    if (sb.Length > 0) break;
                    continue;
                }
                sb.Append(line).Append("\n");
            }
            return sb.Length == 0 ? null : sb.ToString();
        }
        #endregion
    }
}
