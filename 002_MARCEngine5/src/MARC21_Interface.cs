/*
 * Declares the COM-facing contract of the MARC engine: file-to-file conversions between MARC,
 * mnemonic text and XML (some through a caller-supplied XSLT path), in-memory "_Stream" variants
 * that take and return strings, field add and delete, record split and join, encoding conversion,
 * and a small set of stream-handle members. The GuidAttribute fixes the interface ID that COM
 * clients bind to, and each DispId gives a member a fixed dispatch number for late-bound callers,
 * so renumbering, reusing or reordering them breaks clients already compiled against these
 * numbers. OpenReadStream and OpenStreamWriter return an untyped Object that callers pass back
 * into ReadAll, ReadLine, Peek, ReadNextMnemonicRecord, Write and the Close members.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace MARCEngine5
{
    [GuidAttribute("AFDDDCA6-9033-48fb-958C-76317524263B")]
    public interface MARC21_Interface
    {
        [DispId(1)]
        int MarcFile(string sSource, string sDest);
        [DispId(2)]
        int MarcFileEx(string sSource, string sDest, int lFlag);
        [DispId(3)]
        int GetError { get; set; }
        [DispId(4)]
        int MMaker(string sSource, string sDest);
        [DispId(5)]
        int MMakerEx(string sSource, string sDest, int lFlag);
        [DispId(6)]
        int MARC2MARC21XML(string sSource, string sDest, bool bNamespace);
        [DispId(7)]
        int XML2XML(string sSource, string sDest, string sXSLTPath);
        [DispId(8)]
        int ReadMARC21XML(string sSource, string sDest, string sXSLT, int lFlag);
        [DispId(9)]
        int XML2MARC(string sSource, string sDest, string sXSLT, string sMARCXSLT, int lFlag);
        [DispId(10)]
        int MARC2XML(string sSource, string sDest, string sXSLT);
        [DispId(11)]
        int XMLFile(string sSource, string sDest);
        [DispId(12)]
        int XMLtoXML(string sSource, string sDest, string sXSLTPath);
        [DispId(13)]
        int MARCXMLtoMARC(string sSource, string sDest, string XSLT);
        [DispId(14)]
        int XMLtoMARC(string sSource, string sDest, string sXSLT, string sMARCXSLT);
        [DispId(15)]
        string SetTempPath { get; set; }
        [DispId(16)]
        string XSLTError { get; set; }
        [DispId(17)]
        string ReadMARC21XMLStream(string sXML, string sXSLT, bool bRemote, int lFlag);
        [DispId(18)]
        int Set_XSLT_Engine { get; set; }
        [DispId(19)]
        void ConvertFile(string Source, string Dest, int codepage);
        [DispId(20)]
        int MARCSplit(string sSource, string sDest, int records);
        [DispId(21)]
        int Export_Tabbed_MARC(string sSource, string sArgs, string sDest);
        [DispId(22)]
        void MARCJoin(string sSource, string sDest);
        [DispId(23)]
        int Add_Field(string sSource, string sFields);
        [DispId(24)]
        int Delete_Field(string sSource, string sFields);
        /// <summary>
        /// COM dispatch has no overloading, so this four-argument form gets its own dispatch number
        /// (25), separate from the three-argument form at 21. The two Export_Tabbed_MARC_Stream
        /// overloads are split the same way, at 28 and 29.
        /// </summary>
        [DispId(25)]
        int Export_Tabbed_MARC(string sSource, string sArgs, string sDest, int IsMarc);
        /// <summary>
        /// The default of 1 for lFlag is written into the metadata, so a caller that omits the
        /// argument gets 1. The same default applies to Mnemonic2Stream and MARC2MARC21XML_Stream.
        /// </summary>
        [DispId(26)]
        string MARC2Stream(string sMARC, int lFlag = 1);
        [DispId(27)]
        string Mnemonic2Stream(string sMARC, int lFlag = 1);
        [DispId(28)]
        string Export_Tabbed_MARC_Stream(string str, string sArgs);
        [DispId(29)]
        string Export_Tabbed_MARC_Stream(string str, string sArgs, int bIsMarc);
        [DispId(30)]
        string Delimited_Output_Stream(string str, string sArgs, bool bIsMARC);
        /// <summary>
        /// The only read-only member of the interface; it has no setter for COM clients.
        /// </summary>
        [DispId(31)]
        string MarcEngine_Version { get; }
        [DispId(32)]
        string MARC2XML_Stream(string sMARC, string sXSLT);
        [DispId(33)]
        string Add_Field_Stream(string sMARC, string sFields);
        [DispId(34)]
        string Delete_Field_Stream(string sMARC, string sFields);
        [DispId(35)]
        string MARC2MARC21XML_Stream(string sMARC, bool bNamespace, int lFlag = 1);
        [DispId(36)]
        string ChangeStringEncoding(string sString, int dCodePage, int fCodePage);
        [DispId(37)]
        string UnEscapeEntities(string sString);
        [DispId(38)]
        object OpenReadStream(string sPath, int codepage);
        [DispId(39)]
        string ReadAll(Object StreamObject);
        [DispId(40)]
        string ReadLine(Object StreamObject);
        [DispId(41)]
        bool CloseReadStream(Object StreamObject);
        [DispId(42)]
        bool CloseWriteStream(Object StreamObject);
        [DispId(43)]
        bool Write(Object StreamObject, string data);
        [DispId(44)]
        Object OpenStreamWriter(string path, bool append, int codepage);
        [DispId(45)]
        int Peek(Object StreamObject);
        [DispId(46)]
        string ReadNextMnemonicRecord(Object StreamObject);
    }
}
