/*
 * Holds the application's process-wide state as static members: constants, platform flags, the
 * proxy, the DPI scale factor, normalization choices, temp files and the loaded theme and language
 * tables. Some properties read XML settings through cxmlini.GetSettings against mglobal.XMLPath()
 * on every get. LoadTheme and LoadLanguage6 parse XML files into nested Hashtables that other code
 * then looks up. Several values only become correct after a setter runs. MonoPath is filled by the
 * IsWindows setter, DPI_MOD by the gfrmMain setter, and LoadPrivateFonts does nothing until
 * IsWindows is true. CleanFiles and IsFileLocked delete the unlocked top-level files in a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Text;
using System.CodeDom.Compiler;
using System.Net;

namespace MarcEdit
{
    /// <summary>
    /// Every member is static, so all forms and threads share one copy of each value, and no member
    /// here takes a lock.
    /// </summary>
    public class cglobal
    {
        public const string MARCEDIT_WEBSITE = "https://marcedit.example/";
        /// <summary>
        /// Both operands are constants, so the full address is joined at compile time and changes
        /// whenever the site constant changes.
        /// </summary>
        public const string RDA_REMOTE_PATH = MARCEDIT_WEBSITE + "software/rda_abbrev.txt";
        public const string HTTPUSERAGENT = "MarcEdit 7.2";
        /// <summary>
        /// LoadLanguage6 compares its argument to this name to recognise the built-in language
        /// file.
        /// </summary>
        public const string US_ENGLISH = "english.xml";

        /// <summary>
        /// Created once when the class is first used and shared by all callers.
        /// </summary>
        internal static clsTaskClipboard _TaskClipboard = new clsTaskClipboard();

        private static int pEditors;
        private static frmMain pfrmMain;
        private static string planguage;
        private static string plang_path;
        private static mglobal pmglobal;
        private static cxmlini pcxmlini;
        private static XmlDocument pobjDoc;

        /// <summary>
        /// Stays empty until the IsWindows setter copies the "mono_path" setting into MonoPath.
        /// </summary>
        private static string pmonopath = "";
        private static bool pIsWindows = false;

        /// <summary>
        /// Screen DPI divided by 96, so 144 DPI gives 1.5; it stays 1 until gfrmMain is assigned.
        /// </summary>
        private static float dpi_mod = 1;
        public static TempFileCollection TmpColl = new TempFileCollection();
        private static bool pdebug_mode = false;

        /// <summary>
        /// FormD (canonical decomposition) is the default until UTFNormalization is assigned;
        /// UseNormalization returns this same value.
        /// </summary>
        private static System.Text.NormalizationForm pUTFNormalization = System.Text.NormalizationForm.FormD;
        private static IWebProxy pProxy = null;
        private static bool pAllowZ3950 = true;
        private static bool pIsMARC21 = true;

        internal static int pEditorInstances = 0;

        /// <summary>
        /// Null means no translation table is loaded; otherwise it maps section name to a Hashtable
        /// of element name to text.
        /// </summary>
        private static Hashtable hlanguage = null;
        /// <summary>
        /// Maps "section|element" keys to the element's sound attribute; LoadLanguage6 only adds or
        /// replaces keys and never clears this table.
        /// </summary>
        private static Hashtable hsoundtable = new Hashtable();

        //Collection for theme support...
        private static THEME_PROPERTIES pTheme = new THEME_PROPERTIES();

        public static THEME_PROPERTIES Theme_Settings
        {
            get { return pTheme; }
            set { pTheme = value; }
        }

        public static Dictionary<string, string> ClickStream = new Dictionary<string, string>();
        public static PrivateFontCollection pfc = new PrivateFontCollection();
        public static object hasLoaded = null;
        public static bool PlayClick = false;

        public static bool IsHeadless = false;
        public static bool IsDebug = false;

        /// <summary>
        /// A value type whose default instance has a null name and null tables; LoadTheme assigns
        /// that default to mean "no theme", so readers must null-check each table.
        /// </summary>
        public struct THEME_PROPERTIES
        {
            public string theme_name;
            public Hashtable global;
            public Hashtable marceditor;
            /// <summary>
            /// Maps "menus" and "links" to nested Hashtables of colour and behaviour entries; a key
            /// is present only when its section gave at least one value.
            /// </summary>
            public Hashtable overrides;

            internal THEME_PROPERTIES(string ptheme_name, Hashtable pglobal, Hashtable pmarceditor, Hashtable poverrides)
            {
                theme_name = ptheme_name;
                global = pglobal;
                marceditor = pmarceditor;
                overrides = poverrides;
            }
        }


        /// <summary>
        /// Backed by pIgnore_4_Insert, which is declared further down and starts as an empty
        /// string.
        /// </summary>
        public static string Ignore_4_Insert
        {
            get { return pIgnore_4_Insert; }
            set { pIgnore_4_Insert = value; }
        }

        public static Hashtable hLanguage6
        {
            get { return hlanguage; }
            set { hlanguage = value; }
        }

        public static Hashtable hSoundTable
        {
            get { return hsoundtable; }
            set { hsoundtable = value; }
        }

        public static bool AllowZ3950
        {
            get
            {
                return cglobal.pAllowZ3950;
            }
            set
            {
                cglobal.pAllowZ3950 = value;
            }
        }

        /// <summary>
        /// The setting is read again on every get, and only the exact text "1" yields true; a
        /// missing setting falls back to "0".
        /// </summary>
        public static bool UseMARC_Namespace
        {
            get
            {
                string sVal = "0";
                cxmlini.GetSettings(mglobal.XMLPath(), "xslt", "namespace", "0", ref sVal);

                if (sVal == "1")
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Only the exact lowercase text "true" counts, so "True" or "1" return false.
        /// </summary>
        internal static bool bForceNormalization
        {
            get
            {
                string sVal = "";
                cxmlini.GetSettings(mglobal.XMLPath(), "settings", "forceNormalization", "false", ref sVal);

                if (sVal == "true")
                    return true;

                return false;
            }

        }

        /// <summary>
        /// Returns UTFNormalization unchanged; bForceNormalization is not consulted here.
        /// </summary>
        internal static System.Text.NormalizationForm UseNormalization
        {
            get
            {
                return UTFNormalization;
            }
        }

        /// <summary>
        /// Each file in the private fonts folder is added to pfc, and a file that fails to load is
        /// skipped silently. Repeated calls add the same files again.
        /// </summary>
        internal static void LoadPrivateFonts()
        {
            if (IsWindows == false)
                return;

            if (Directory.Exists(mglobal.PrivateFontsPath()))
            {
                string[] files = Directory.GetFiles(mglobal.PrivateFontsPath());

                foreach (string file in files)
                {
                    try
                    {
                        pfc.AddFontFile(file);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Matches "=880" anywhere in the text, so "=880  \\$6..." gives true and "880" without the
        /// equals sign gives false; a null argument throws.
        /// </summary>
        public static bool DoStupid880(string s)
        {
            if (s.IndexOf("=880") > -1)
                return true;

            return false;
        }

        public static bool IsMARC21Format
        {
            get { return pIsMARC21; }
            set { pIsMARC21 = value; }
        }
        private static bool p880SpecialRules = false;

        /// <summary>
        /// Only stores the flag; nothing in this class reads it.
        /// </summary>
        public static bool g880SpecialRules
        {
            get { return p880SpecialRules; }
            set { p880SpecialRules = value; }
        }

        public static System.Text.NormalizationForm UTFNormalization
        {
            get
            {
                return pUTFNormalization;
            }
            set
            {
                pUTFNormalization = value;
            }
        }

        public static IWebProxy PublicProxy
        {
            get
            {
                return pProxy;
            }
            set
            {
                cglobal.pProxy = value;
            }
        }
        public static bool Debug_Mode
        {
            get
            {
                return pdebug_mode;
            }
            set
            {
                pdebug_mode = value;
            }
        }
        public static string MonoPath
        {
            get
            {
                return pmonopath;
            }
            set
            {
                pmonopath = value;
            }
        }

        public static float DPI_MOD
        {
            get
            {
                return dpi_mod;
            }
            set
            {
                dpi_mod = value;
            }
        }

        private static string pIgnore_4_Insert = "";

        public static bool IsWindows
        {
            get
            {
                return pIsWindows;
            }
            // Any assignment, true or false, first rereads "mono_path" (default "mono") into
            // MonoPath, so MonoPath stays empty until this setter runs once.
            set
            {
                string monoPath = "";
                cxmlini.GetSettings(mglobal.XMLPath(), "settings", "mono_path", "mono", ref monoPath);
                MonoPath = monoPath;

                pIsWindows = value;
            }
        }

        #region Load theme and language

        /// <summary>
        /// The name is taken relative to the theme data folder. A missing file or a blank name
        /// resets to the default theme. Any exception during parsing is reported in a message box
        /// and also resets to the default.
        /// </summary>
        public static void LoadTheme(string sfile)
        {
            sfile = Path.Combine(mglobal.ThemeDataPath(), sfile);

            //Check file...
            if ((sfile == null) || (sfile.Trim().Length == 0) || (File.Exists(sfile) == false))
            {
                // Readers then see null tables and must fall back to their own colours.
                Theme_Settings = new THEME_PROPERTIES();
                return;
            }

            try
            {
                THEME_PROPERTIES tp = new THEME_PROPERTIES();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(sfile);

                XmlNode itm = xmlDoc.SelectSingleNode("/theme/name");
                if (itm != null)
                    tp.theme_name = itm.InnerText;


                Hashtable ht_global = new Hashtable();
                itm = xmlDoc.SelectSingleNode("/theme/global/font_color");
                if (itm != null) ht_global.Add("font_color", itm.InnerText);

                itm = xmlDoc.SelectSingleNode("/theme/global/background_color");
                if (itm != null) ht_global.Add("background_color", itm.InnerText);

                itm = xmlDoc.SelectSingleNode("/theme/global/group_color");
                if (itm != null) ht_global.Add("group_color", itm.InnerText);

                // A table is attached only when it has entries, so consumers get null rather than
                // an empty table.
                if (ht_global.Count > 0)
                    tp.global = ht_global;

                Hashtable ht_marceditor = new Hashtable();
                itm = xmlDoc.SelectSingleNode("/theme/marceditor/font_color");
                if (itm != null) ht_marceditor.Add("font_color", itm.InnerText);

                itm = xmlDoc.SelectSingleNode("/theme/marceditor/background_color");
                if (itm != null) ht_marceditor.Add("background_color", itm.InnerText);

                if (ht_marceditor.Count > 0)
                    tp.marceditor = ht_marceditor;

                Hashtable ht_override = new Hashtable();

                Hashtable ht_override_menu = new Hashtable();
                itm = xmlDoc.SelectSingleNode("/theme/overrides/menus/font_color");
                if (itm != null) ht_override_menu.Add("font_color", itm.InnerText);
                itm = xmlDoc.SelectSingleNode("/theme/overrides/menus/background_color");
                if (itm != null) ht_override_menu.Add("background_color", itm.InnerText);
                if (ht_override_menu.Count > 0)
                    ht_override.Add("menus", ht_override_menu);

                Hashtable ht_override_link = new Hashtable();
                itm = xmlDoc.SelectSingleNode("/theme/overrides/links/font_color");
                if (itm != null) ht_override_link.Add("font_color", itm.InnerText);
                itm = xmlDoc.SelectSingleNode("/theme/overrides/links/visited_font_color");
                if (itm != null) ht_override_link.Add("visited_font_color", itm.InnerText);
                itm = xmlDoc.SelectSingleNode("/theme/overrides/links/behavior");
                if (itm != null)
                {
                    // Matching ignores case, so "Hover" becomes LinkBehavior.HoverUnderline. Any
                    // other text is stored as a raw string, so readers of "behavior" may get
                    // either a LinkBehavior or a string.
                    switch (itm.InnerText.ToLower())
                    {
                        case ("always"):
                            ht_override_link.Add("behavior", LinkBehavior.AlwaysUnderline);
                            break;
                        case ("hover"):
                            ht_override_link.Add("behavior", LinkBehavior.HoverUnderline);
                            break;
                        case ("none"):
                            ht_override_link.Add("behavior", LinkBehavior.NeverUnderline);
                            break;
                        default:
                            ht_override_link.Add("behavior", itm.InnerText);
                            break;
                    }
                }

                if (ht_override_link.Count > 0)
                    ht_override.Add("links", ht_override_link);


                if (ht_override.Count > 0)
                    tp.overrides = ht_override;

                //Update the theme settings...
                Theme_Settings = tp;
            }
            catch (Exception err)
            {
                // Shows the full exception text, including the stack trace, before falling back to
                // the default theme.
                MessageBox.Show(err.ToString());
                Theme_Settings = new THEME_PROPERTIES();
                return;
            }
        }

        /// <summary>
        /// Reads /marcedit/section/element nodes into hLanguage6 as section to (element to text).
        /// Parse errors and duplicate names are not caught and reach the caller, leaving hLanguage6
        /// unchanged.
        /// </summary>
        public static void LoadLanguage6(string sfile)
        {
            if ((sfile == null) || (sfile.Trim().Length == 0))
            {
                hLanguage6 = null;
                return;
            }

            // With no table loaded, English needs no lookup, so it returns early. If a translation
            // is already loaded, it goes on to load english.xml so those strings get replaced.
            if (sfile == US_ENGLISH)
            {
                if ((hLanguage6 == null) || (hLanguage6.Count == 0))
                {
                    hLanguage6 = null;
                    return;
                }
            }

            Hashtable ht = new Hashtable();
            // If the file is missing, hLanguage6 keeps its previous value and the new table is
            // discarded.
            if (File.Exists(mglobal.LangPath6(sfile)) == true)
            {
                //Load file...
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(mglobal.LangPath6(sfile));

                XmlNodeList nodes = xmlDoc.SelectNodes("/marcedit/*");
                // A file with no sections still replaces hLanguage6, with an empty table.
                if (nodes.Count > 0)
                {
                    foreach (XmlNode node in nodes)
                    {
                        XmlNodeList nodelist1 = node.SelectNodes("*");
                        Hashtable htTemp = new Hashtable();

                        foreach (XmlNode node1 in nodelist1)
                        {
                            // Hashtable.Add throws ArgumentException on a repeated element name
                            // within one section.
                            htTemp.Add(node1.Name, node1.InnerText);

                            if (node1.Attributes["sound"] != null)
                            {
                                // hsoundtable is not reset here, so entries from earlier calls
                                // stay. Keys take the form "section|element", and a key already
                                // present has its value replaced.
                                hsoundtable[node.Name + "|" + node1.Name] = node1.Attributes["sound"].InnerText;
                            }
                        }

                        // A repeated section name throws here as well.
                        ht.Add(node.Name, htTemp);
                    }
                }

                hLanguage6 = ht;
            }
        }
        #endregion

        public static int gEditors
        {
            get
            {
                return cglobal.pEditors;
            }
            set
            {
                cglobal.pEditors = value;
            }
        }

        // Globals for entire application

        public static frmMain gfrmMain
        {
            get
            {
                return pfrmMain;
            }
            set
            {
                // Assigning null creates a new frmMain through its bool constructor instead of
                // storing null.
                if (value == null)
                {
                    pfrmMain = new frmMain(true);
                }
                else
                {
                    pfrmMain = value;
                }

                // Uses the form's horizontal DPI, so 120 DPI gives 1.25; this runs on every
                // assignment.
                DPI_MOD = pfrmMain.CreateGraphics().DpiX / 96f;
            }
        }


        public static string gLanguage
        {
            get
            {
                return cglobal.planguage;
            }
            set
            {
                cglobal.planguage = value;
            }
        }

        public static string Lang_Path
        {
            get
            {
                return cglobal.plang_path;
            }
            set
            {
                cglobal.plang_path = value;
            }
        }

        public static mglobal mglobal
        {
            get
            {
                return cglobal.pmglobal;
            }
            set
            {
                cglobal.pmglobal = value;
            }
        }

        public static cxmlini cxmlini
        {
            get
            {
                return cglobal.pcxmlini;
            }
            set
            {
                cglobal.pcxmlini = value;
            }
        }

        public static XmlDocument objDoc
        {
            get
            {
                return cglobal.pobjDoc;
            }
            set
            {
                cglobal.pobjDoc = value;
            }
        }

        /// <summary>
        /// Only code inside the assembly can assign this, and nothing in this class does.
        /// </summary>
        public static string RICHEDIT_CLASSNAME { get; internal set; }
        #region Cleanup

        /// <summary>
        /// Opens the file for reading with no sharing. Any IOException counts as locked, including
        /// a file that is missing, because FileNotFoundException derives from IOException. Other
        /// exceptions, such as access denied, reach the caller.
        /// </summary>
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                // The probe stream is closed right away, so the check itself does not keep the
                // file locked.
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// A missing folder is ignored. Only files directly inside the folder are examined,
        /// subfolders are left alone, and locked files stay in place.
        /// </summary>
        public static void CleanFiles(string sDir)
        {
            if (Directory.Exists(sDir))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(sDir);
                foreach (FileInfo file in dirInfo.GetFiles())
                {
                    // lets do a friendly delete...
                    if (IsFileLocked(file) == false)
                        file.Delete();

                }
            }
        }
        #endregion
    }
}
