/*
 * Runs Z39.50 searches through Zoom.Net and exposes them to COM. Callers first set the connection
 * properties (Host, Database, Port, credentials, Syntax, paging). Z3950Search and Z3950SearchEx
 * then call the shared pZ3950Search, which opens a connection, builds a prefix query, fetches the
 * records from Start up to Limit, and decodes each record's bytes as code page 1252. The batch
 * methods repeat that search once per keyword, taking the keywords from a file's lines or from an
 * array. Failures never throw to the caller: the message goes into Error and an empty-string
 * result is returned.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using Zoom.Net;
using Zoom.Net.YazSharp;

namespace MARCEngine5
{
    /// <summary>
    /// This interface is the only surface COM clients see of Query, because the class sets
    /// ClassInterfaceType.None. The GUID and DispId numbers therefore must stay stable.
    /// </summary>
    [GuidAttribute("1A92607A-937E-47b8-AB6A-476456CA7573")]
    public interface Query_Interface
    {
        [DispId(1)]
        string Z3950Search(string keyword, int type);
        [DispId(2)]
        int Port { get; set; }
        [DispId(3)]
        int Start { get; set; }
        [DispId(4)]
        int Limit { get; set; }
        [DispId(5)]
        string Host { get; set; }
        [DispId(6)]
        string Database { get; set; }
        [DispId(7)]
        string Error { get; set; }
        [DispId(8)]
        string Proxy { get; set; }
        [DispId(9)]
        string Syntax { get; set; }
        [DispId(10)]
        string Username { get; set; }
        [DispId(11)]
        string Password { get; set; }
        [DispId(12)]
        string ElementSetName { get; set; }
        [DispId(13)]
        int Hits { get; }
        [DispId(14)]
        int BatchZ3950Search(string sSource, string sDest, int ltype, string NotFound);
        [DispId(15)]
        object[] Z3950SearchEx(string keyword, int type);
        [DispId(16)]
        object[,] BatchZ3950SearchEx(object[] sSource, int type);
    }

    /// <summary>
    /// ComSourceInterfaces names Query_Events as the event interface this coclass exposes to COM
    /// clients.
    /// </summary>
    [GuidAttribute("05050304-E267-4f6d-8668-5CA393CC21B3"), ClassInterfaceAttribute(ClassInterfaceType.None), ComSourceInterfaces(typeof(Query_Events))]
    public class Query : Query_Interface
    {
        private int pport;
        private int phits;
        private string pdatabase = "";
        private string phost = "";
        private string perror = "";
        /// <summary>
        /// Start is the 0-based result-set position of the first record fetched, and Limit is how many
        /// records to fetch from there. A Limit of 0 or less fetches every record from Start to the
        /// end.
        /// </summary>
        private int pstart = 0;
        private int plimit = 10;
        private string pproxy = "";
        private string ppassword = "";
        private string pusername = "";
        /// <summary>
        /// Sent as the preferredRecordSyntax option on every connection.
        /// </summary>
        private string psyntax = "MARC21";
        /// <summary>
        /// Left empty, no elementSetName option is set on the result set.
        /// </summary>
        private string pelementsetname = "";

        public Query()
        {

        }

        public int Port
        {
            get { return pport; }
            set { pport = value; }
        }
        public int Start
        {
            get { return pstart; }
            set { pstart = value; }
        }
        public int Limit
        {
            get { return plimit; }
            set { plimit = value; }
        }
        public string Host
        {
            get { return phost; }
            set { phost = value; }
        }
        public string Database
        {
            get { return pdatabase; }
            set { pdatabase = value; }
        }
        public string Error
        {
            get { return perror; }
            set { perror = value; }
        }
        public string Proxy
        {
            get { return pproxy; }
            set { pproxy = value; }
        }
        public string Syntax
        {
            get { return psyntax; }
            set { psyntax = value; }
        }
        public string Username
        {
            get { return pusername; }
            set { pusername = value; }
        }
        public string Password
        {
            get { return ppassword; }
            set { ppassword = value; }
        }
        public string ElementSetName
        {
            get { return pelementsetname; }
            set { pelementsetname = value; }
        }
        /// <summary>
        /// Updated only when a search reaches the server's result set. If a search returns early or
        /// throws first, Hits keeps the value from the previous search.
        /// </summary>
        public int Hits
        {
            get
            {
                return phits;
            }
            set { phits = value; }
        }

        /// <summary>
        /// Copies the fetched records into an object array for COM callers, one element per record.
        /// When the search succeeds but fetches nothing, the array is empty. After a failure it
        /// holds a single "" element.
        /// </summary>
        public object[] Z3950SearchEx(string keyword, int type)
        {
            string[] results = pZ3950Search(keyword, type, true);
            ArrayList ret = new ArrayList();

            foreach (string result in results)
            {
                ret.Add(result);
            }
            object[] rets = new object[results.Length];
            ret.CopyTo(rets);
            return rets;
        }

        /// <summary>
        /// Returns every fetched record joined into one string, or "" when nothing was fetched or
        /// the search failed.
        /// </summary>
        public string Z3950Search(string keyword, int type)
        {
            string[] results = pZ3950Search(keyword, type, false);
            return results[0];
        }

        private string[] pZ3950Search(string keyword, int type, bool isArray)
        {
            ArrayList ret = new ArrayList();
            // Serves as the accumulator for concatenation mode and as the result of the early
            // return below.
            string[] results = { "" };
            if ((Database == "") || (Host == "")) { Error = "Database or Host Undefined."; return results; }
            try
            {
                UInt32 end, recordPos, numResults;

                // A negative Limit is taken as 0, which, like 0, fetches every record.
                uint tmp = Convert.ToUInt32(Math.Max(Limit, 0));

                // initialize a z39.50 connection
                using (Connection z = new Connection(Host, Port))
                {
                    z.DatabaseName = Database;
                    if (Proxy.Length > 0)
                    {
                        z.Options["proxy"] = Proxy;
                    }
                    z.Options["preferredRecordSyntax"] = Syntax;
                    z.Username = Username;
                    z.Password = Password;

                    // build keyword search query
                    StringBuilder qm = new StringBuilder();
                    // A negative type passes the keyword through unchanged as a raw prefix query.
                    // Otherwise the keyword is quoted under a Use attribute: type 4 with keyword
                    // ab"c becomes @attr 1=4 "ab\"c". Backslashes are doubled before quotes are
                    // escaped, so the backslash added for a quote is not doubled again.
                    if (type < 0)
                        qm.Append(keyword);
                    else
                        qm.Append("@attr 1=" + type + " \"" + (keyword ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
                    IPrefixQuery q = new PrefixQuery(qm.ToString());
                    IResultSet resultSet = z.Search(q);
                    // Applied after Search but before any record is read, so it takes effect on
                    // the records fetched below.
                    if (ElementSetName.Length != 0)
                    {
                        resultSet.Options["elementSetName"] = ElementSetName;
                    }
                    // retrieve records from Start, at most Limit of them
                    numResults = resultSet.Size;
                    // Hits reports the server's full result count, whatever Start and Limit are
                    // set to.
                    Hits = Convert.ToInt32(numResults);
                    end = numResults;
                    // Start 0 with Limit 10 makes end 10, so positions 0 through 9 are fetched.
                    // The break below stops early when the result set is smaller.
                    if (Limit > 0) end = Convert.ToUInt32(Start) + Convert.ToUInt32(Limit);
                    for (recordPos = Convert.ToUInt32(Start); recordPos < end; recordPos++)
                    {
                        // This also covers a Start at or past the result count, which fetches
                        // nothing.
                        if (recordPos >= numResults) break;
                        IRecord rec = resultSet[recordPos];
                        if (isArray)
                        {
                            // Code page 1252 maps each byte to one character, so a record's byte
                            // count equals its string length.
                            ret.Add(Encoding.GetEncoding(1252).GetString(rec.Content));
                        }
                        else
                        {
                            results[0] = results[0] + Encoding.GetEncoding(1252).GetString(rec.Content);
                        }
                    }
                    if (isArray)
                    {
                        results = new string[ret.Count];
                        ret.CopyTo(results);
                        return results;
                    }
                    else
                    {
                        return results;
                    }
                }
            }
            catch (Bib1Exception e)
            {
                Error = "Search Failed on Server: " + e.Message;
                return new string[] { "" };
            }
            catch (Exception e)
            {
                Error = e.Message;
                return new string[] { "" };
            }
        }

        /// <summary>
        /// Reads sSource one line at a time and searches each line as a keyword. All fetched
        /// records are appended to sDest, and lines that fetch nothing are listed in NotFound.
        /// Returns the total record count, or -1 when sSource does not exist, in which case no
        /// output files are created. Both output files are opened with overwrite, so earlier
        /// contents are replaced.
        /// </summary>
        public int BatchZ3950Search(string sSource, string sDest, int ltype, string NotFound)
        {
            int records = 0;

            if (!File.Exists(sSource))
            {
                return -1;
            }
            StreamWriter sw = new StreamWriter(sDest, false, Encoding.GetEncoding(1252));
            StreamWriter notfound = new StreamWriter(NotFound, false, Encoding.GetEncoding(1252));
            StreamReader sr = new StreamReader(sSource);
            string str = "";
            string original = "";
            while (sr.Peek() > -1)
            {
                original = sr.ReadLine();
                str = Z3950Search(original, ltype);
                // An empty result means either no records or a failed search. Both cases send the
                // keyword to the not-found file.
                if (str.Length > 0)
                {
                    // Each record ends with the 0x1D terminator, so the pieces less one are the records.
                    records += str.Split(new char[] { '\u001D' }).Length - 1;
                    sw.Write(str);
                }
                else
                {
                    notfound.WriteLine(original);
                }
            }
            sw.Close();
            sr.Close();
            notfound.Close();
            return records;
        }

        /// <summary>
        /// A one-element array whose element names an existing file is replaced by that file's
        /// lines. Any other array is searched element by element. Returns an n-by-2 array: column 0
        /// holds the keyword and column 1 holds its object array of records from Z3950SearchEx.
        /// </summary>
        public object[,] BatchZ3950SearchEx(object[] sSource, int ltype)
        {
            if (sSource.Length == 1)
            {
                if (File.Exists((string)sSource[0]))
                    sSource = ProcessFile(sSource[0]);
            }

            ArrayList keys = new ArrayList();
            ArrayList values = new ArrayList();
            foreach (string str in sSource)
            {
                object[] results = Z3950SearchEx(str, ltype);
                keys.Add(str);
                values.Add(results);
            }
            object[,] ret = new object[keys.Count, 2];

            for (int i = 0; i < keys.Count; i++)
            {
                ret[i, 0] = keys[i];
                ret[i, 1] = values[i];
            }
            return ret;

        }

        /// <summary>
        /// Returns each line of the file as one array element, in file order. The reader uses
        /// StreamReader's default encoding detection.
        /// </summary>
        private object[] ProcessFile(object s)
        {
            ArrayList ret = new ArrayList();
            string name = (string)s;
            StreamReader sr = new StreamReader(name);
            string temp = "";
            while (sr.Peek() > -1)
            {
                temp = sr.ReadLine();
                ret.Add(temp);
            }
            sr.Close();
            object[] return_array = new object[ret.Count];
            ret.CopyTo(return_array);
            return return_array;
        }
    }
}
