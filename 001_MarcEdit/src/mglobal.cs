using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace MarcEdit
{
    /// <summary>
    /// Paths, dialogs, messages, file checks and helpers shared by every screen. One instance is
    /// reached through cglobal.mglobal; the plug-in table, the separator and the PAC lookup are
    /// static. The constructor touches nothing, because cxmlini makes its own instance.
    /// </summary>
    public class mglobal
    {
        public static Hashtable domains = new Hashtable();
        public static string gslash = Path.DirectorySeparatorChar.ToString();

        private const string DEV_PATH = @"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\";
        private const string HELP_PATH = "https://help.example/learning_marcedit/";
        private const string PLUGIN_LIST = "https://plugins.example/plugins/plugin_list.txt";
        private const int RECENT_PROGRAMS = 10;
        private const int BACKUP_DAYS = 7;

        public struct plugin_funct
        {
            public string name;
            public string obj_name;
            public string version;
            public string path;
            public string marcedit_version;
            public Assembly assembly;
        }

        /// <summary>
        /// One line of configs/function_list.dat: name, stylesheet, start and end formats (the
        /// int values of xml_type), toMarc8 and getRemote ("yes"), and the XSLT engine number.
        /// </summary>
        public struct xml_funct
        {
            public string sname;
            public string spath;
            public xml_type start;
            public xml_type end;
            public string toMarc8;
            public string getRemote;
            public int lEngine;
        }

        public enum xml_type
        {
            marc = 0,
            xmlmarc = 1,
            other = 2
        }

        public enum XMLTYPES
        {
            none,
            marc21xml,
            mods3,
            dc,
            unknown
        }

        /// <summary>
        /// What LoadOCLCCurrentProfile hands back: the decrypted metadata key of the oclcapi
        /// settings.
        /// </summary>
        public class oclc_profile
        {
            public string metadata_key = "";
        }

        public mglobal()
        {
        }

        #region Paths

        private static string AddSlash(string s)
        {
            if (!s.EndsWith(Path.DirectorySeparatorChar.ToString()) && !s.EndsWith("/"))
                s += Path.DirectorySeparatorChar;
            return s;
        }

        /// <summary>
        /// Creates the folder when missing and returns it. UserDataPath and configs are left to
        /// clsMigrations.PrepUserDataForRun, which copies the shipped folders only when they do
        /// not exist yet.
        /// </summary>
        private static string MakePath(string s)
        {
            try
            {
                if (!Directory.Exists(s))
                    Directory.CreateDirectory(s);
            }
            catch { }
            return s;
        }

        public string AppPath()
        {
            return AddSlash(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// The defaults shipped with the program sit beside the executable.
        /// </summary>
        public string ShadowPath()
        {
            return AppPath();
        }

        public string ShadowConfigsDataPath()
        {
            return ShadowPath() + "configs" + gslash;
        }

        public string UserDataPath()
        {
            return AddSlash(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + "marcedit7" + gslash;
        }

        public string ConfigDataPath()
        {
            return UserDataPath() + "configs" + gslash;
        }

        public string XMLPath()
        {
            return ConfigDataPath() + "config.xml";
        }

        public string IntegrationConfigPath()
        {
            return ConfigDataPath() + "integrations.xml";
        }

        /// <summary>
        /// The Z39.50/SRU database list (root mebatch_db).
        /// </summary>
        public string MEBatchPath()
        {
            return ConfigDataPath() + "mebatchlist_db.xml";
        }

        /// <summary>
        /// The stylesheets folder. When it is made, the shipped xslt folder is copied into it.
        /// </summary>
        public string XSLTPath()
        {
            string s = UserDataPath() + "xslt" + gslash;
            if (!Directory.Exists(s))
            {
                if (Directory.Exists(ShadowPath() + "xslt"))
                    CopyFolder(ShadowPath() + "xslt", s, false);
                MakePath(s);
            }
            return s;
        }

        public string XQueryPath()
        {
            return MakePath(UserDataPath() + "xquery" + gslash);
        }

        public string LogDataPath()
        {
            return MakePath(UserDataPath() + "logs" + gslash);
        }

        public string RecoveryDataPath()
        {
            return MakePath(UserDataPath() + "recovery" + gslash);
        }

        public string AutoSavePath()
        {
            return MakePath(UserDataPath() + "autosave" + gslash);
        }

        public string ThemeDataPath()
        {
            return MakePath(UserDataPath() + "themes" + gslash);
        }

        public string PrivateFontsPath()
        {
            return MakePath(UserDataPath() + "fonts" + gslash);
        }

        public string GetTempPath()
        {
            // The Temp folder Preferences save as settings/TempPath, when set there.
            string s = "";
            cglobal.cxmlini.GetSettings(XMLPath(), "settings", "TempPath", UserDataPath() + "temp", ref s);
            return MakePath(s.TrimEnd(gslash[0]) + gslash);
        }

        public string LangPath6(string sfile)
        {
            return MakePath(UserDataPath() + "language6" + gslash) + sfile;
        }

        public string TaskDataPath()
        {
            return TaskDataPath(false);
        }

        /// <summary>
        /// The local task folder is macros in the user data folder. Otherwise the folder set in
        /// network/task_folder, which defaults to the local one.
        /// </summary>
        public string TaskDataPath(bool local)
        {
            string slocal = MakePath(UserDataPath() + "macros" + gslash);
            if (local)
                return slocal;

            string s = "";
            cglobal.cxmlini.GetSettings(XMLPath(), "network", "task_folder", slocal, ref s);
            if (s.Trim().Length == 0)
                return slocal;
            return AddSlash(s.Trim());
        }

        private string BackupPath()
        {
            return MakePath(UserDataPath() + "backups" + gslash);
        }
        #endregion

        #region Files and dialogs

        public string OpenFile(string sPath, string sFilter, string sExt, string sTitle)
        {
            return OpenFile(sPath, sFilter, sExt, 1, sTitle, false, true);
        }

        public string OpenFile(string sPath, string sFilter, string sExt, int iFilter, string sTitle)
        {
            return OpenFile(sPath, sFilter, sExt, iFilter, sTitle, false, true);
        }

        /// <summary>
        /// With bMulti the chosen paths come back joined by "|".
        /// </summary>
        public string OpenFile(string sPath, string sFilter, string sExt, string sTitle, bool bMulti)
        {
            return OpenFile(sPath, sFilter, sExt, 1, sTitle, bMulti, true);
        }

        public string OpenFile(string sPath, string sFilter, string sExt, string sTitle, bool bMulti, bool bCheckExists)
        {
            return OpenFile(sPath, sFilter, sExt, 1, sTitle, bMulti, bCheckExists);
        }

        private string OpenFile(string sPath, string sFilter, string sExt, int iFilter, string sTitle, bool bMulti, bool bCheckExists)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                SetDialog(dlg, sPath, sFilter, sExt, iFilter, sTitle);
                dlg.Multiselect = bMulti;
                dlg.CheckFileExists = bCheckExists;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return "";
                if (bMulti)
                    return string.Join("|", dlg.FileNames);
                return dlg.FileName;
            }
        }

        public string SaveFile(string sPath, string sFilter, string sExt, string sTitle)
        {
            int i;
            return SaveFile(sPath, sFilter, sExt, 1, sTitle, "", out i);
        }

        public string SaveFile(string sPath, string sFilter, string sExt, int iFilter, string sTitle)
        {
            int i;
            return SaveFile(sPath, sFilter, sExt, iFilter, sTitle, "", out i);
        }

        /// <summary>
        /// iFilter is the 1-based filter preset; the filter the user ended on comes back in
        /// iChosen.
        /// </summary>
        public string SaveFile(string sPath, string sFilter, string sExt, int iFilter, string sTitle, string sFileName, out int iChosen)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                SetDialog(dlg, sPath, sFilter, sExt, iFilter, sTitle);
                if (!string.IsNullOrEmpty(sFileName))
                    dlg.FileName = sFileName;
                iChosen = iFilter;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return "";
                iChosen = dlg.FilterIndex;
                return dlg.FileName;
            }
        }

        /// <summary>
        /// sPath may be a folder or a file; a file gives its folder and name. The extension is
        /// taken without "*" or ".", and a filter without "|" is turned into "text|text".
        /// </summary>
        internal void SetDialog(FileDialog dlg, string sPath, string sFilter, string sExt, int iFilter, string sTitle)
        {
            if (string.IsNullOrEmpty(sFilter))
                sFilter = "All Files (*.*)|*.*";
            if (sFilter.IndexOf("|") == -1)
                sFilter = sFilter + "|" + (sFilter.StartsWith(".") ? "*" + sFilter : sFilter);
            dlg.Filter = sFilter;
            dlg.FilterIndex = iFilter < 1 ? 1 : iFilter;
            dlg.DefaultExt = (sExt ?? "").TrimStart('*').TrimStart('.');
            dlg.AddExtension = dlg.DefaultExt.Length > 0;
            dlg.Title = sTitle ?? "";
            dlg.RestoreDirectory = true;

            if (!string.IsNullOrEmpty(sPath))
            {
                if (Directory.Exists(sPath))
                    dlg.InitialDirectory = sPath;
                else if (Path.GetDirectoryName(sPath) is string dir && dir.Length > 0 && Directory.Exists(dir))
                {
                    dlg.InitialDirectory = dir;
                    if (File.Exists(sPath))
                        dlg.FileName = Path.GetFileName(sPath);
                }
            }
        }

        /// <summary>
        /// Makes an empty file in the temp folder and registers it in cglobal.TmpColl, which the
        /// main window deletes on close.
        /// </summary>
        public string GenerateTempFile()
        {
            return GenerateTempFile("");
        }

        public string GenerateTempFile(string sExt)
        {
            // The name ends in .tmp before any extension given (x.tmp, x.tmp.mrk), by which the
            // editor knows its temp copies.
            string sfile = GetTempPath() + Guid.NewGuid().ToString("N") + ".tmp" + (sExt ?? "");
            File.Create(sfile).Close();
            cglobal.TmpColl.AddFile(sfile, false);
            return sfile;
        }

        /// <summary>
        /// The path itself when free, else the first "name (n).ext" that is.
        /// </summary>
        public string NextAvailableFilename(string sPath)
        {
            if (!File.Exists(sPath))
                return sPath;

            string dir = Path.GetDirectoryName(sPath);
            string name = Path.GetFileNameWithoutExtension(sPath);
            string ext = Path.GetExtension(sPath);
            int i = 1;
            string s;
            do
            {
                s = Path.Combine(dir, name + " (" + i.ToString() + ")" + ext);
                i++;
            } while (File.Exists(s));
            return s;
        }

        public void CopyFolder(string sSource, string sDest)
        {
            CopyFolder(sSource, sDest, true);
        }

        public void CopyFolder(string sSource, string sDest, bool bOverwrite)
        {
            if (!Directory.Exists(sSource))
                return;
            Directory.CreateDirectory(sDest);
            foreach (string f in Directory.GetFiles(sSource))
            {
                string d = Path.Combine(sDest, Path.GetFileName(f));
                if (bOverwrite || !File.Exists(d))
                    File.Copy(f, d, true);
            }
            foreach (string sub in Directory.GetDirectories(sSource))
                CopyFolder(sub, Path.Combine(sDest, Path.GetFileName(sub)), bOverwrite);
        }

        /// <summary>
        /// With bQuiet a failed delete is passed over without a message.
        /// </summary>
        public void DeleteFile(string sPath, bool bQuiet)
        {
            try
            {
                if (File.Exists(sPath))
                    File.Delete(sPath);
            }
            catch (Exception err)
            {
                if (!bQuiet)
                    RaiseError(err);
            }
        }

        /// <summary>
        /// Points the build-machine folder left in a shipped settings file at the user data folder,
        /// as the first-run code does.
        /// </summary>
        public void FixFilePaths(string sPath)
        {
            MigrateFilePaths(DEV_PATH, UserDataPath(), sPath);
        }

        /// <summary>
        /// Replaces every sOld in the file with sNew; true when the file changed.
        /// </summary>
        public bool MigrateFilePaths(string sOld, string sNew, string sPath)
        {
            if (string.IsNullOrEmpty(sOld) || !File.Exists(sPath))
                return false;
            string data = File.ReadAllText(sPath, Encoding.UTF8);
            if (data.IndexOf(sOld, StringComparison.OrdinalIgnoreCase) == -1)
                return false;
            int i;
            StringBuilder sb = new StringBuilder();
            int last = 0;
            while ((i = data.IndexOf(sOld, last, StringComparison.OrdinalIgnoreCase)) > -1)
            {
                sb.Append(data, last, i - last).Append(sNew);
                last = i + sOld.Length;
            }
            sb.Append(data, last, data.Length - last);
            File.WriteAllText(sPath, sb.ToString(), new UTF8Encoding(false));
            return true;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetLongPathName(string shortPath, StringBuilder longPath, int bufferSize);

        /// <summary>
        /// Expands a Windows 8.3 short name; elsewhere the path comes back unchanged.
        /// </summary>
        public string ToLongName(string sPath)
        {
            if (!cglobal.IsWindows || string.IsNullOrEmpty(sPath))
                return sPath;
            try
            {
                StringBuilder sb = new StringBuilder(1024);
                if (GetLongPathName(sPath, sb, sb.Capacity) > 0)
                    return sb.ToString();
            }
            catch { }
            return sPath;
        }

        /// <summary>
        /// Strips a UTF-8 byte order mark from the start of the file, in place.
        /// </summary>
        public void FilterBom(string sPath)
        {
            byte[] data = File.ReadAllBytes(sPath);
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                using (FileStream fs = new FileStream(sPath, FileMode.Create, FileAccess.Write))
                    fs.Write(data, 3, data.Length - 3);
            }
        }

        /// <summary>
        /// A new log file name (date and time) in the given folder, which is made when missing.
        /// </summary>
        public string GenerateLogFile(string sPath)
        {
            if (string.IsNullOrEmpty(sPath))
                sPath = LogDataPath();
            sPath = MakePath(AddSlash(sPath));
            return NextAvailableFilename(sPath + "marcedit_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".log");
        }

        public string NormalizeLineEndings(string s)
        {
            if (s == null)
                return s;
            return s.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", Environment.NewLine);
        }

        public bool IsDirectoryWritable(string sPath)
        {
            try
            {
                string f = Path.Combine(sPath, Guid.NewGuid().ToString("N") + ".tmp");
                File.Create(f, 1, FileOptions.DeleteOnClose).Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A UNC path, or a path on a drive the system reports as a network drive.
        /// </summary>
        public bool IsNetworkDrive(string sPath)
        {
            if (string.IsNullOrEmpty(sPath))
                return false;
            if (sPath.StartsWith(@"\\") || sPath.StartsWith("//"))
                return true;
            try
            {
                string root = Path.GetPathRoot(Path.GetFullPath(sPath));
                if (string.IsNullOrEmpty(root))
                    return false;
                return new DriveInfo(root).DriveType == DriveType.Network;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The source must name an existing file and the save path must be filled in. With bMessage
        /// the reason is shown.
        /// </summary>
        public bool ValidateInput(string sSource, string sDest, bool bMessage)
        {
            string msg = "";
            if (string.IsNullOrEmpty(sSource) || sSource.Trim().Length == 0)
                msg = "Please select a source file.";
            else if (!File.Exists(sSource))
                msg = sSource + " cannot be found.";
            else if (string.IsNullOrEmpty(sDest) || sDest.Trim().Length == 0)
                msg = "Please select a save file.";

            if (msg.Length == 0)
                return true;
            if (bMessage)
                RaiseMessage(msg);
            return false;
        }
        #endregion

        #region Messages and logs

        public void RaiseMessage(string sMessage)
        {
            MessageBox.Show(sMessage, "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void RaiseError(string sMessage)
        {
            LogError(sMessage);
            MessageBox.Show(sMessage, "MarcEdit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void RaiseError(Exception err)
        {
            LogError(err.ToString());
            MessageBox.Show(err.Message, "MarcEdit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Appends a dated line to logs/error.log; a log that cannot be written is passed over.
        /// </summary>
        public void LogError(string sMessage)
        {
            try
            {
                LogString(LogDataPath() + "error.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + sMessage);
            }
            catch { }
        }

        public void LogString(string sPath, string sText)
        {
            File.AppendAllText(sPath, sText + Environment.NewLine, new UTF8Encoding(false));
        }

        /// <summary>
        /// One tab-separated line on an open log: time, code, the two values and the message. A
        /// closed or missing log writes nothing.
        /// </summary>
        public void LogString(StreamWriter writer, string sCode, string sValue1, string sValue2, string sMessage)
        {
            if (writer == null || writer.BaseStream == null)
                return;
            try
            {
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + sCode + "\t" + sValue1 + "\t" + sValue2 + "\t" + sMessage);
                writer.Flush();
            }
            catch { }
        }

        public long LogSize()
        {
            long size = 0;
            foreach (string f in Directory.GetFiles(LogDataPath(), "*", SearchOption.AllDirectories))
            {
                try { size += new FileInfo(f).Length; }
                catch { }
            }
            return size;
        }

        /// <summary>
        /// bAll removes every log; otherwise the logs older than three days.
        /// </summary>
        public void CleanLogs(bool bAll)
        {
            foreach (string f in Directory.GetFiles(LogDataPath()))
            {
                try
                {
                    if (bAll || File.GetLastWriteTime(f) < DateTime.Now.AddDays(-3))
                        File.Delete(f);
                }
                catch { }
            }
        }
        #endregion

        #region MARC checks and engines

        /// <summary>
        /// A MARC (ISO 2709) record starts with a 5-digit length, and its leader holds the
        /// indicator and subfield-code counts and a 5-digit base address.
        /// </summary>
        public bool IsMARCString(string s)
        {
            if (s == null)
                return false;
            s = s.TrimStart();
            if (s.Length < 24)
                return false;
            for (int i = 0; i < 5; i++)
                if (!char.IsDigit(s[i]))
                    return false;
            for (int i = 12; i < 17; i++)
                if (!char.IsDigit(s[i]))
                    return false;
            return char.IsDigit(s[10]) && char.IsDigit(s[11]);
        }

        public bool IsMARC(string sPath)
        {
            if (!File.Exists(sPath))
                return false;
            byte[] buf = new byte[64];
            int n;
            using (FileStream fs = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                n = fs.Read(buf, 0, buf.Length);
            return IsMARCString(Encoding.GetEncoding(1252).GetString(buf, 0, n));
        }

        /// <summary>
        /// A mnemonic (.mrk) file's first non-blank line is a field starting with "=".
        /// </summary>
        public bool IsMnemonicFile(string sPath)
        {
            if (!File.Exists(sPath))
                return false;
            using (StreamReader sr = new StreamReader(sPath, Encoding.UTF8, true))
            {
                while (sr.Peek() > -1)
                {
                    string line = sr.ReadLine().Trim();
                    if (line.Length > 0)
                        return line.StartsWith("=") && line.Length > 4;
                }
            }
            return false;
        }

        public bool IsMarcXMLRecord(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            return s.IndexOf("http://www.loc.gov/MARC21/slim", StringComparison.OrdinalIgnoreCase) > -1 ||
                (s.IndexOf("<record", StringComparison.OrdinalIgnoreCase) > -1 && s.IndexOf("<leader", StringComparison.OrdinalIgnoreCase) > -1);
        }

        public bool IsMODSRecord(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            return s.IndexOf("http://www.loc.gov/mods/", StringComparison.OrdinalIgnoreCase) > -1 ||
                s.IndexOf("<mods", StringComparison.OrdinalIgnoreCase) > -1;
        }

        public bool IsNumeric(string s)
        {
            return IsNumeric(s, "");
        }

        /// <summary>
        /// True when s is not empty and every character is a digit or one of sAllowed.
        /// </summary>
        public bool IsNumeric(string s, string sAllowed)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            sAllowed = sAllowed ?? "";
            foreach (char c in s)
            {
                if (!char.IsDigit(c) && sAllowed.IndexOf(c) == -1)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The callers set the engine's options themselves, so it is made plain.
        /// </summary>
        public mengine60.mengine60 CreateMARCEngine()
        {
            return new mengine60.mengine60();
        }

        /// <summary>
        /// An edit engine reading and writing in the given encoding (null keeps the engine's
        /// own).
        /// </summary>
        public meedit60.meedit60 CreateMEditObject(Encoding encoding)
        {
            meedit60.meedit60 objEdit = new meedit60.meedit60();
            if (encoding != null)
                objEdit.FileEncoding = encoding;
            return objEdit;
        }

        /// <summary>
        /// Undoes XML character escapes in a value taken from a response, such as an OAI
        /// resumption token.
        /// </summary>
        public string UnEscapeString(string s)
        {
            if (s == null)
                return s;
            return WebUtility.HtmlDecode(s);
        }

        public void UpdateEditor(meEditor editor, string sSource, string sDest)
        {
            UpdateEditor(editor, sSource, sDest, 1, true, false);
        }

        public void UpdateEditor(meEditor editor, string sSource, string sDest, int iCount)
        {
            UpdateEditor(editor, sSource, sDest, iCount, true, false);
        }

        public void UpdateEditor(meEditor editor, string sSource, string sDest, int iCount, bool doUpdate)
        {
            UpdateEditor(editor, sSource, sDest, iCount, doUpdate, false);
        }

        /// <summary>
        /// After a whole-file change made sDest from the editor's copy sSource: the editor shows
        /// sDest, sSource, when one of our temp copies (x.tmp in GetTempPath(), which the editor
        /// deletes on closing), is kept for Special Undo and sDest becomes the editor's working file.
        /// With no change (iCount 0) sDest is dropped and the editor is left as it was. Without
        /// doUpdate only the working file is switched; left_Current keeps the previous working
        /// file on disk.
        /// </summary>
        public void UpdateEditor(meEditor editor, string sSource, string sDest, int iCount, bool doUpdate, bool left_Current)
        {
            if (editor == null || string.IsNullOrEmpty(sDest) || !File.Exists(sDest))
                return;

            if (iCount == 0)
            {
                DeleteFile(sDest, true);
                return;
            }

            if (doUpdate)
                editor.LoadFile(sDest, false, false, true);

            if (sSource.ToLower().EndsWith(".tmp") && sSource.StartsWith(GetTempPath()))
                editor.gTempSpecial = sSource;
            if (!left_Current && !string.IsNullOrEmpty(editor.gModFile) && editor.gModFile != sDest && editor.gModFile != sSource)
                DeleteFile(editor.gModFile, true);
            editor.gModFile = sDest;
            editor.SetMenus(false);
        }

        public bool UpdateModFile(meEditor editor, string sFile)
        {
            return UpdateModFile(editor, sFile, null);
        }

        /// <summary>
        /// Makes the editor's full saved copy sFile its working file (so the pages are rebuilt
        /// from it); a given sUndo is kept for Special Undo. False when there is nothing to use.
        /// </summary>
        public bool UpdateModFile(meEditor editor, string sFile, string sUndo)
        {
            if (editor == null || string.IsNullOrEmpty(sFile) || !File.Exists(sFile))
                return false;

            if (!string.IsNullOrEmpty(sUndo))
                editor.gTempSpecial = sUndo;
            if (!string.IsNullOrEmpty(editor.gModFile) && editor.gModFile != sFile && editor.gModFile != sUndo)
                DeleteFile(editor.gModFile, true);
            editor.gModFile = sFile;
            return true;
        }
        #endregion

        #region Network

        private WebClient MakeClient()
        {
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.UserAgent] = cglobal.HTTPUSERAGENT;
            if (cglobal.PublicProxy != null)
                client.Proxy = cglobal.PublicProxy;
            return client;
        }

        /// <summary>
        /// The body as text, or "error: " and the reason.
        /// </summary>
        public string GetURL(string sURL)
        {
            try
            {
                using (WebClient client = MakeClient())
                    return client.DownloadString(sURL);
            }
            catch (Exception err)
            {
                return "error: " + err.Message;
            }
        }

        /// <summary>
        /// Posts the values as a form; the reply, or "error: " and the reason.
        /// </summary>
        public string PostURL(string sURL, Dictionary<string, string> parameters)
        {
            try
            {
                System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
                foreach (KeyValuePair<string, string> p in parameters)
                    values.Add(p.Key, p.Value);
                using (WebClient client = MakeClient())
                    return Encoding.UTF8.GetString(client.UploadValues(sURL, "POST", values));
            }
            catch (Exception err)
            {
                return "error: " + err.Message;
            }
        }

        public bool CheckForInternetConnection()
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(cglobal.MARCEDIT_WEBSITE);
                req.Method = "HEAD";
                req.Timeout = 5000;
                req.UserAgent = cglobal.HTTPUSERAGENT;
                if (cglobal.PublicProxy != null)
                    req.Proxy = cglobal.PublicProxy;
                using (req.GetResponse())
                    return true;
            }
            catch (WebException we)
            {
                return we.Response != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Asks each collection uri of the linked data profile for an answer and shows the
        /// results.
        /// </summary>
        public void PingLinkedDataServers()
        {
            StringBuilder sb = new StringBuilder();
            string sfile = ConfigDataPath() + "linked_data_profile.xml";
            if (!File.Exists(sfile))
            {
                RaiseMessage(sfile + " cannot be found.");
                return;
            }

            System.Xml.XmlDocument rules = new System.Xml.XmlDocument();
            rules.XmlResolver = null;
            rules.Load(sfile);
            foreach (System.Xml.XmlNode node in rules.SelectNodes("/marcedit_linked_data_profile/collections/collection"))
            {
                System.Xml.XmlNode name = node.SelectSingleNode("name");
                System.Xml.XmlNode uri = node.SelectSingleNode("uri");
                if (uri == null || uri.InnerText.Trim().Length == 0)
                    continue;

                string status;
                try
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri.InnerText.Trim());
                    req.Timeout = 10000;
                    req.UserAgent = cglobal.HTTPUSERAGENT;
                    if (cglobal.PublicProxy != null)
                        req.Proxy = cglobal.PublicProxy;
                    using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                        status = "Available (" + ((int)resp.StatusCode).ToString() + ")";
                }
                catch (WebException we)
                {
                    if (we.Response is HttpWebResponse r)
                        status = "Responding (" + ((int)r.StatusCode).ToString() + ")";
                    else
                        status = "Not available: " + we.Message;
                }
                catch (Exception err)
                {
                    status = "Not available: " + err.Message;
                }
                sb.AppendLine((name != null ? name.InnerText : "") + " [" + uri.InnerText.Trim() + "]: " + status);
            }

            if (sb.Length == 0)
                sb.AppendLine("No linked data services are profiled in " + sfile);

            frmResults results = new frmResults();
            results.LoadString(sb.ToString());
            results.Show();
        }

        /// <summary>
        /// Lines of "name\tpath\tdescription\tversion\tmarcedit_version" for the plug-ins that can
        /// be had; "" when the list cannot be read.
        /// </summary>
        public string GetAvailablePlugins()
        {
            string s = GetURL(PLUGIN_LIST);
            if (s.StartsWith("error"))
                return "";
            return s.Replace("\r\n", "\n");
        }

        /// <summary>
        /// Saves the plug-in into the plugins folder, where it is loaded at the next start.
        /// </summary>
        public void DownloadPluginFile(string sURL)
        {
            try
            {
                string name = Path.GetFileName(new Uri(sURL).AbsolutePath);
                if (string.IsNullOrEmpty(name))
                    return;
                string dest = MakePath(UserDataPath() + "plugins" + gslash) + name;
                using (WebClient client = MakeClient())
                    client.DownloadFile(sURL, dest);
            }
            catch (Exception err)
            {
                RaiseError(err);
            }
        }

        /// <summary>
        /// Sends each record of the MARC file to WorldCat: a record with an OCLC number (001 or
        /// 035 "(OCoLC)") is updated, one without is created. The lines of the report come back in
        /// sResults.
        /// </summary>
        public void BatchUploadOCLCRecords(string sFile, oclc_api.oclc_api_metadata oclc, string sInst, string sClassification, string sHolding, frmStatus frmS, out string sResults)
        {
            sResults = RunOCLCBatch(sFile, frmS, (rec, ocn) =>
            {
                string response;
                bool ok = ocn.Length > 0
                    ? oclc.WorldCatUpdateRecord(rec, sInst, sClassification, sHolding, out response)
                    : oclc.WorldCatAddRecord(rec, sInst, sClassification, sHolding, out response);
                return (ocn.Length > 0 ? "Update " + ocn : "Create") + ": " + (ok ? "OK" : "Failed") + "\t" + response;
            });
        }

        public void BatchUploadLocalOCLCRecords(string sFile, oclc_api.oclc_api_metadata oclc, string sInst, string sClassification, string sHolding, frmStatus frmS, out string sResults)
        {
            sResults = RunOCLCBatch(sFile, frmS, (rec, ocn) =>
            {
                string response;
                bool ok = oclc.WorldCatAddLocalRecord(rec, sInst, sClassification, sHolding, out response);
                return "Local data " + ocn + ": " + (ok ? "OK" : "Failed") + "\t" + response;
            });
        }

        public void BatchDeleteLocalOCLCRecords(string sFile, oclc_api.oclc_api_metadata oclc, string sInst, string sClassification, string sHolding, frmStatus frmS, out string sResults)
        {
            sResults = RunOCLCBatch(sFile, frmS, (rec, ocn) =>
            {
                string response;
                bool ok = oclc.WorldCatDeleteLocalRecord(rec, sInst, sClassification, sHolding, out response);
                return "Delete local data " + ocn + ": " + (ok ? "OK" : "Failed") + "\t" + response;
            });
        }

        private string RunOCLCBatch(string sFile, frmStatus frmS, Func<string, string, string> send)
        {
            StringBuilder sb = new StringBuilder();
            string data = File.ReadAllText(sFile, Encoding.UTF8);
            int count = 0;
            foreach (string r in data.Split((char)0x1D))
            {
                if (r.Trim().Length < 24)
                    continue;
                string rec = r.TrimStart('\r', '\n') + (char)0x1D;
                count++;
                if (frmS != null)
                {
                    frmS.lbCaption.Text = "Processing record " + count.ToString() + "...";
                    Application.DoEvents();
                }
                try
                {
                    sb.AppendLine(count.ToString() + "\t" + send(rec, OCLCNumber(rec)));
                }
                catch (Exception err)
                {
                    sb.AppendLine(count.ToString() + "\tError: " + err.Message);
                }
            }
            sb.AppendLine(count.ToString() + " records processed.");
            return sb.ToString();
        }

        /// <summary>
        /// The OCLC number of a MARC record: 001 when it starts with ocm/ocn/on or is all digits,
        /// else the first 035 $a "(OCoLC)"; "" when there is none.
        /// </summary>
        private string OCLCNumber(string rec)
        {
            int dirEnd;
            int baseAddr;
            if (!int.TryParse(rec.Substring(12, 5), out baseAddr) || (dirEnd = rec.IndexOf((char)0x1E)) < 24)
                return "";
            for (int i = 24; i + 12 <= dirEnd; i += 12)
            {
                string tag = rec.Substring(i, 3);
                int len, start;
                if (!int.TryParse(rec.Substring(i + 3, 4), out len) || !int.TryParse(rec.Substring(i + 7, 5), out start))
                    break;
                if (baseAddr + start + len > rec.Length)
                    break;
                string field = rec.Substring(baseAddr + start, len).TrimEnd((char)0x1E);
                if (tag == "001")
                {
                    string v = field.Trim();
                    string digits = v.TrimStart('o', 'c', 'm', 'n');
                    if (digits.Length > 0 && IsNumeric(digits) && (v.StartsWith("oc") || v.StartsWith("on") || IsNumeric(v)))
                        return digits;
                }
                else if (tag == "035")
                {
                    foreach (string sub in field.Split((char)0x1F))
                    {
                        if (sub.StartsWith("a(OCoLC)"))
                            return sub.Substring(8).Trim().TrimStart('o', 'c', 'm', 'n');
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// The OCLC keys saved in the oclcapi settings, decrypted. The program keeps one current
        /// profile there.
        /// </summary>
        public oclc_profile LoadOCLCCurrentProfile(string sProfile)
        {
            oclc_profile p = new oclc_profile();
            string s = "";
            cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", "metadatakey", "", ref s);
            if (s.Length > 0)
                p.metadata_key = Decrypt(s, "ENCRYPTION_KEY_PLACEHOLDER");
            return p;
        }
        #endregion

        #region UI and app

        /// <summary>
        /// Lets every fixed-size label grow in height to show its text at the screen's DPI, then
        /// applies the program font unless bFont is false.
        /// </summary>
        public void SizeLabels(Form f)
        {
            SizeLabels(f, true);
        }

        public void SizeLabels(Form f, bool bFont)
        {
            if (f == null)
                return;
            SizeLabels(f.Controls);
            if (bFont)
                SetFont(f);
        }

        private void SizeLabels(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is Label l && !l.AutoSize && l.Dock == DockStyle.None)
                {
                    Size need = l.GetPreferredSize(new Size(l.Width, 0));
                    if (need.Height > l.Height)
                        l.Height = need.Height;
                }
                if (c.HasChildren)
                    SizeLabels(c.Controls);
            }
        }

        /// <summary>
        /// The font saved in settings/font_name and font_size, when installed or among the
        /// private fonts.
        /// </summary>
        public void SetFont(Form f)
        {
            if (f == null)
                return;
            string name = "";
            string size = "";
            cglobal.cxmlini.GetSettings(XMLPath(), "settings", "font_name", "", ref name);
            cglobal.cxmlini.GetSettings(XMLPath(), "settings", "font_size", "", ref size);
            if (name.Trim().Length == 0)
                return;

            float fsize;
            if (!float.TryParse(size, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fsize) || fsize <= 0)
                fsize = f.Font.Size;

            try
            {
                if (IsFontInstalled(name))
                {
                    f.Font = new Font(name, fsize);
                    return;
                }
                Tuple<bool, FontFamily> local = IsLocalInstalledFont(name);
                if (local.Item1)
                    f.Font = new Font(local.Item2, fsize);
            }
            catch { }
        }

        /// <summary>
        /// True when the rectangle touches the working area of a screen.
        /// </summary>
        public bool OnScreen(int x, int y, int width, int height)
        {
            Rectangle r = new Rectangle(x, y, width, height);
            foreach (Screen s in Screen.AllScreens)
            {
                if (s.WorkingArea.IntersectsWith(r))
                    return true;
            }
            return false;
        }

        public void OpenHelp(string sTopic)
        {
            try
            {
                Process.Start(HELP_PATH + (sTopic ?? ""));
            }
            catch (Exception err)
            {
                RaiseError(err);
            }
        }

        /// <summary>
        /// Collects every menu entry that has text, by its text without "&amp;", for the help
        /// search box.
        /// </summary>
        public void Help_Initialize_Search(ref MenuStrip menu, ref Hashtable hash, ref List<string> collection)
        {
            if (menu == null)
                return;
            if (hash == null)
                hash = new Hashtable();
            if (collection == null)
                collection = new List<string>();
            foreach (ToolStripItem item in menu.Items)
                Help_Add(item, hash, collection);
        }

        private void Help_Add(ToolStripItem item, Hashtable hash, List<string> collection)
        {
            ToolStripMenuItem mi = item as ToolStripMenuItem;
            if (mi == null)
                return;
            string text = (mi.Text ?? "").Replace("&", "").Trim();
            if (text.Length > 0 && !hash.ContainsKey(text))
            {
                hash.Add(text, mi);
                collection.Add(text);
            }
            foreach (ToolStripItem sub in mi.DropDownItems)
                Help_Add(sub, hash, collection);
        }

        /// <summary>
        /// Offers the menu entries that match what has been typed.
        /// </summary>
        public void Help_TextChanged(ref ToolStripComboBox box, ref List<string> collection)
        {
            if (box == null || collection == null)
                return;
            if (box.AutoCompleteCustomSource.Count != collection.Count)
            {
                box.AutoCompleteCustomSource.Clear();
                box.AutoCompleteCustomSource.AddRange(collection.ToArray());
                box.AutoCompleteSource = AutoCompleteSource.CustomSource;
                box.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }

        /// <summary>
        /// On Enter the menu entry named in the box is lent to the pop-up strip and shown under
        /// the box; place_holder remembers where it came from, for Help_Update_Parent.
        /// </summary>
        public void Help_KeyDownEvent(ref ToolStripComboBox box, ref Hashtable hash, ref ContextMenuStrip strip, ref ToolStripMenuItem place_holder, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || box == null || hash == null)
                return;
            e.SuppressKeyPress = true;

            string text = box.Text.Replace("&", "").Trim();
            ToolStripMenuItem item = hash[text] as ToolStripMenuItem;
            if (item == null)
            {
                foreach (DictionaryEntry d in hash)
                {
                    if (string.Equals((string)d.Key, text, StringComparison.OrdinalIgnoreCase))
                    {
                        item = d.Value as ToolStripMenuItem;
                        break;
                    }
                }
            }
            if (item == null)
                return;

            if (place_holder == null)
                place_holder = new ToolStripMenuItem();
            if (strip == null)
            {
                strip = new ContextMenuStrip();
                ContextMenuStrip s = strip;
                ToolStripMenuItem holder = place_holder;
                strip.Closed += (o, a) => Help_Update_Parent(ref holder, ref s);
            }
            Help_Update_Parent(ref place_holder, ref strip);

            ToolStrip owner = item.Owner;
            place_holder.Tag = new object[] { item, owner, owner != null ? owner.Items.IndexOf(item) : -1 };
            strip.Items.Add(item);

            if (box.Owner != null)
                strip.Show(box.Owner, new Point(box.Bounds.Left, box.Bounds.Bottom));
            else
                strip.Show(Cursor.Position);
        }

        /// <summary>
        /// Gives the lent menu entry back to the menu it came from.
        /// </summary>
        public void Help_Update_Parent(ref ToolStripMenuItem place_holder, ref ContextMenuStrip strip)
        {
            if (place_holder == null || !(place_holder.Tag is object[] t))
                return;
            ToolStripMenuItem item = (ToolStripMenuItem)t[0];
            ToolStrip owner = (ToolStrip)t[1];
            int index = (int)t[2];
            place_holder.Tag = null;
            if (owner == null || item.Owner == owner)
                return;
            if (index < 0 || index > owner.Items.Count)
                index = owner.Items.Count;
            owner.Items.Insert(index, item);
        }

        /// <summary>
        /// The field tags 001 to 999.
        /// </summary>
        public void LoadList(ListBox list)
        {
            list.BeginUpdate();
            for (int i = 1; i < 1000; i++)
                list.Items.Add(i.ToString("000"));
            list.EndUpdate();
        }

        /// <summary>
        /// Shows an image embedded in the program (by its manifest name) on a picture box or
        /// button, or as the control's background.
        /// </summary>
        public void LoadEmbeddedImage(Control c, string sName)
        {
            Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(sName);
            if (s == null || c == null)
                return;
            Image img = Image.FromStream(s);
            if (c is PictureBox pb)
                pb.Image = img;
            else if (c is ButtonBase b)
                b.Image = img;
            else
                c.BackgroundImage = img;
        }

        public bool IsFontInstalled(string sName)
        {
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily f in fonts.Families)
                {
                    if (string.Equals(f.Name, sName, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks in the program's private fonts (cglobal.pfc).
        /// </summary>
        public Tuple<bool, FontFamily> IsLocalInstalledFont(string sName)
        {
            foreach (FontFamily f in cglobal.pfc.Families)
            {
                if (string.Equals(f.Name, sName, StringComparison.OrdinalIgnoreCase))
                    return new Tuple<bool, FontFamily>(true, f);
            }
            return new Tuple<bool, FontFamily>(false, null);
        }

        public void RunPlugin(Assembly assembly)
        {
            RunPlugin(assembly, null);
        }

        /// <summary>
        /// Opens the plug-in's window: its first public form, made with the calling window when
        /// it takes one.
        /// </summary>
        public void RunPlugin(Assembly assembly, Form caller)
        {
            if (assembly == null)
                return;
            try
            {
                foreach (Type t in assembly.GetExportedTypes())
                {
                    if (t.IsAbstract || !typeof(Form).IsAssignableFrom(t))
                        continue;

                    Form f = null;
                    if (caller != null)
                    {
                        ConstructorInfo ci = t.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsAssignableFrom(caller.GetType()));
                        if (ci != null)
                            f = (Form)ci.Invoke(new object[] { caller });
                    }
                    if (f == null && t.GetConstructor(Type.EmptyTypes) != null)
                        f = (Form)Activator.CreateInstance(t);
                    if (f == null)
                        continue;

                    if (caller != null)
                        f.Show(caller);
                    else
                        f.Show();
                    return;
                }
                RaiseMessage("The plug-in " + assembly.GetName().Name + " has no window to open.");
            }
            catch (Exception err)
            {
                RaiseError(err);
            }
        }

        public void RestartMarcEdit()
        {
            ExecuteExternalProgram(Application.ExecutablePath);
            Application.Exit();
        }

        public void ExecuteExternalProgram(string sProgram)
        {
            ExecuteExternalProgram(sProgram, "", false);
        }

        /// <summary>
        /// Off Windows a .exe is run by mono (cglobal.MonoPath).
        /// </summary>
        public void ExecuteExternalProgram(string sProgram, string sArgs, bool bWait)
        {
            ProcessStartInfo psi;
            if (!cglobal.IsWindows && sProgram.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                psi = new ProcessStartInfo(string.IsNullOrEmpty(cglobal.MonoPath) ? "mono" : cglobal.MonoPath, "\"" + sProgram + "\" " + (sArgs ?? ""));
            else
                psi = new ProcessStartInfo(sProgram, sArgs ?? "");
            psi.UseShellExecute = false;
            try
            {
                Process p = Process.Start(psi);
                if (bWait && p != null)
                    p.WaitForExit();
            }
            catch (Exception err)
            {
                RaiseError(sProgram + ": " + err.Message);
            }
        }

        private string RecentProgramsFile()
        {
            return ConfigDataPath() + "recent_programs.txt";
        }

        /// <summary>
        /// Puts {key, caption} first in the list of recently used tools (kept to ten).
        /// </summary>
        public void SaveRecentPrograms(string[] program)
        {
            if (program == null || program.Length < 2 || string.IsNullOrEmpty(program[0]))
                return;
            try
            {
                Dictionary<string, string> recent = GetRecentPrograms();
                List<string> lines = new List<string>();
                lines.Add(program[0] + "\t" + program[1]);
                foreach (KeyValuePair<string, string> p in recent)
                {
                    if (p.Key != program[0] && lines.Count < RECENT_PROGRAMS)
                        lines.Add(p.Key + "\t" + p.Value);
                }
                Directory.CreateDirectory(ConfigDataPath());
                File.WriteAllLines(RecentProgramsFile(), lines, new UTF8Encoding(false));
            }
            catch { }
        }

        /// <summary>
        /// Key to caption, most recent first.
        /// </summary>
        public Dictionary<string, string> GetRecentPrograms()
        {
            Dictionary<string, string> recent = new Dictionary<string, string>();
            if (!File.Exists(RecentProgramsFile()))
                return recent;
            foreach (string line in File.ReadAllLines(RecentProgramsFile(), Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length > 1 && parts[0].Length > 0 && !recent.ContainsKey(parts[0]))
                    recent.Add(parts[0], parts[1]);
            }
            return recent;
        }

        /// <summary>
        /// The time of the newest settings backup and whether it is recent enough (under seven
        /// days); false means a backup is due.
        /// </summary>
        public Tuple<DateTime, bool> GetLastBackup()
        {
            DateTime last = DateTime.MinValue;
            foreach (string f in Directory.GetFiles(BackupPath(), "*.zip"))
            {
                DateTime d = File.GetLastWriteTime(f);
                if (d > last)
                    last = d;
            }
            return new Tuple<DateTime, bool>(last, last > DateTime.Now.AddDays(-BACKUP_DAYS));
        }

        /// <summary>
        /// Zips the configs and the local tasks into backups/.
        /// </summary>
        public void CreateAutoBackup()
        {
            string work = GetTempPath() + "backup_" + Guid.NewGuid().ToString("N") + gslash;
            try
            {
                CopyFolder(ConfigDataPath(), work + "configs");
                CopyFolder(TaskDataPath(true), work + "macros");
                new FastZip().CreateZip(BackupPath() + "marcedit_backup_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".zip", work, true, null);
            }
            finally
            {
                try { Directory.Delete(work, true); }
                catch { }
            }
        }

        /// <summary>
        /// Keeps a copy of the network task folder in the local .network folder, which the Restore
        /// from Backup menu puts back.
        /// </summary>
        public void UpdateNetworkTasks()
        {
            string net = TaskDataPath(false);
            if (!Directory.Exists(net))
                return;
            CopyFolder(net, TaskDataPath(true) + ".network" + gslash, true);
        }

        internal Process[] Watchers()
        {
            Process current = Process.GetCurrentProcess();
            // Under Mono every program run with mono is named mono-sgen.
            return Process.GetProcessesByName(cglobal.IsWindows ? current.ProcessName : "mono-sgen")
                .Where(p => p.Id != current.Id && (cglobal.IsWindows ? string.IsNullOrEmpty(p.MainWindowTitle) : IsHeadlessProcess(p.Id)))
                .ToArray();
        }

        /// <summary>
        /// Mono reports no window titles, so there the command line (/proc) tells the watcher.
        /// </summary>
        private static bool IsHeadlessProcess(int id)
        {
            try
            {
                return File.ReadAllText("/proc/" + id.ToString() + "/cmdline").IndexOf("/headless", StringComparison.OrdinalIgnoreCase) > -1;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The watcher is this program running /headless: the same process name (under Mono,
        /// mono-sgen) with no window.
        /// </summary>
        public bool IsWatcherRunning()
        {
            return Watchers().Length > 0;
        }

        public void ShutDownWatcher()
        {
            foreach (Process p in Watchers())
            {
                try { p.Kill(); }
                catch { }
            }
        }
        #endregion

        #region Security and platform

        /// <summary>
        /// AES with a key drawn from the passphrase and a random salt; the salt, the IV and the
        /// cipher text come back as base64. Empty text stays empty.
        /// </summary>
        public string Encrypt(string sText, string sPassphrase)
        {
            if (string.IsNullOrEmpty(sText))
                return "";
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(sPassphrase, salt, 10000))
            using (Aes aes = Aes.Create())
            {
                aes.Key = kdf.GetBytes(32);
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(sText);
                byte[] cipher;
                using (ICryptoTransform enc = aes.CreateEncryptor())
                    cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[salt.Length + aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(salt, 0, all, 0, salt.Length);
                Buffer.BlockCopy(aes.IV, 0, all, salt.Length, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, all, salt.Length + aes.IV.Length, cipher.Length);
                return Convert.ToBase64String(all);
            }
        }

        /// <summary>
        /// The reverse of Encrypt; a value that does not decrypt with the passphrase gives "".
        /// </summary>
        public string Decrypt(string sText, string sPassphrase)
        {
            if (string.IsNullOrEmpty(sText))
                return "";
            try
            {
                byte[] all = Convert.FromBase64String(sText);
                if (all.Length < 48)
                    return "";
                byte[] salt = new byte[16];
                byte[] iv = new byte[16];
                Buffer.BlockCopy(all, 0, salt, 0, 16);
                Buffer.BlockCopy(all, 16, iv, 0, 16);
                using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(sPassphrase, salt, 10000))
                using (Aes aes = Aes.Create())
                {
                    aes.Key = kdf.GetBytes(32);
                    aes.IV = iv;
                    using (ICryptoTransform dec = aes.CreateDecryptor())
                        return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, 32, all.Length - 32));
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Installed for all users: the program sits under Program Files.
        /// </summary>
        public bool IsAdminInstall()
        {
            string app = AppPath();
            foreach (Environment.SpecialFolder sf in new[] { Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86 })
            {
                string pf = Environment.GetFolderPath(sf);
                if (pf.Length > 0 && app.StartsWith(pf, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        public bool IsUserAdministrator()
        {
            try
            {
                if (cglobal.IsWindows)
                    return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                return Environment.UserName == "root";
            }
            catch
            {
                return false;
            }
        }

        public bool is64bitInstall()
        {
            return Environment.Is64BitProcess;
        }

        public string GetOSVersion()
        {
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " (64-bit)" : " (32-bit)");
        }

        /// <summary>
        /// The proxy (host:port) that the system's settings, a PAC script among them, give for the
        /// URL; the configured sProxy when they give none.
        /// </summary>
        public static string GetProxyForUrlUsingPac(string sURL, string sProxy)
        {
            try
            {
                Uri uri = new Uri(sURL);
                Uri p = WebRequest.GetSystemWebProxy().GetProxy(uri);
                if (p != null && p != uri)
                    return p.Authority;
            }
            catch { }
            return sProxy;
        }
        #endregion
    }
}
