/*
 * Runs without a window as an application context: it loads each listed watcher profile, records
 * the files its folder already holds, and polls on a timer. Each poll collects the files whose
 * last write time is new or different and hands them to Process as one batch, logging any
 * exception under the profile's name. Process can join the batch first, runs each file through the
 * profile's steps in order using temporary files, can join the results, and copies them to the
 * output folder. The Seen table on each profile is the only state kept between polls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The watcher (the program started with /headless): no window; every watcher profile of the
    /// preferences (configs/_watchers.txt, "name TAB profile file") watches its folder for the
    /// files it names and runs its processes on each batch of new files, writing the records to
    /// its output folder. Processes (frmBuildWatcherProfile): JOINFIRST joins the batch before the
    /// other steps, MARCXML turns MARCXML into MARC, "TASK TAB file" runs a task over the records
    /// in a record editor, JOINLAST joins the results into one file.
    /// </summary>
    internal class clsWatcher : ApplicationContext
    {
        /// <summary>
        /// One loaded watcher profile. Filenames holds one or more patterns separated by ';' or
        /// ',', and Processes keeps the step lines in file order.
        /// </summary>
        internal class Profile
        {
            internal string Name = "";
            internal string Folder = "";
            internal bool Subfolders;
            internal string Filenames = "*.*";
            internal string Output = "";
            internal List<string> Processes = new List<string>();
            /// <summary>
            /// Maps a full path to the last write time seen for it; a file runs again only when its
            /// time differs from this one.
            /// </summary>
            internal Dictionary<string, DateTime> Seen = new Dictionary<string, DateTime>();
        }

        private readonly List<Profile> profiles = new List<Profile>();
        private readonly Timer timer = new Timer();

        internal clsWatcher()
        {
            string list = cglobal.mglobal.ConfigDataPath() + "_watchers.txt";
            if (File.Exists(list))
            {
                foreach (string line in File.ReadAllLines(list, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    // Lines without a tab, or whose profile file is missing, are skipped without a
                    // message.
                    if (parts.Length > 1 && File.Exists(parts[1]))
                        profiles.Add(LoadProfile(parts[1]));
                }
            }
            // Files already there when the watcher starts are left alone.
            foreach (Profile p in profiles)
                foreach (string f in Files(p))
                    p.Seen[f] = File.GetLastWriteTime(f);

            // Continuous: every watcher_interval seconds; scheduled: at the time of day watcher_interval (HH:mm).
            string run_type = "", interval = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_run_type", "0", ref run_type);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_interval", "15", ref interval);
            // In scheduled mode the timer ticks every 5 seconds so that a matching minute is not
            // missed. In continuous mode the interval is in seconds, so "15" gives 15000 ms.
            timer.Interval = run_type == "1" ? 5000 : int.Parse(interval) * 1000;
            // In scheduled mode a matching minute such as "06:30" lets about twelve ticks call
            // Poll, but after the first one the Seen table leaves nothing new to run.
            timer.Tick += (s, e) => { if (run_type != "1" || DateTime.Now.ToString("HH:mm") == interval) Poll(); };
            timer.Start();
        }

        /// <summary>
        /// Reads "key: value" lines until a "processes:" line. Every later non-blank line, trimmed,
        /// is a step, so a key line placed after it is read as a step too.
        /// </summary>
        internal static Profile LoadProfile(string sFile)
        {
            Profile p = new Profile();
            bool processes = false;
            foreach (string data in File.ReadAllLines(sFile, Encoding.UTF8))
            {
                if (processes)
                {
                    if (data.Trim().Length > 0)
                        p.Processes.Add(data.Trim());
                }
                else if (data.StartsWith("name: "))
                    p.Name = data.Substring("name: ".Length);
                else if (data.StartsWith("folder: "))
                    p.Folder = data.Substring("folder: ".Length).Split('\t')[0];
                else if (data.StartsWith("subfolders: "))
                    bool.TryParse(data.Substring("subfolders: ".Length), out p.Subfolders);
                else if (data.StartsWith("filenames: "))
                    p.Filenames = data.Substring("filenames: ".Length).Trim().Length > 0 ? data.Substring("filenames: ".Length).Trim() : "*.*";
                else if (data.StartsWith("output: "))
                    p.Output = data.Substring("output: ".Length);
                else if (data.StartsWith("processes:"))
                    processes = true;
            }
            return p;
        }

        private static IEnumerable<string> Files(Profile p)
        {
            if (!Directory.Exists(p.Folder))
                return new string[0];
            SearchOption option = p.Subfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // Each pattern is trimmed and searched on its own, and Distinct drops paths matched by
            // more than one, so "*.mrc;*.*" yields each .mrc file once. A missing folder gives no
            // files.
            return p.Filenames.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .SelectMany(pattern => Directory.GetFiles(p.Folder, pattern.Trim(), option)).Distinct();
        }

        /// <summary>
        /// Runs every profile over the files that are new or changed since the last look.
        /// </summary>
        internal void Poll()
        {
            foreach (Profile p in profiles)
            {
                List<string> batch = new List<string>();
                foreach (string f in Files(p))
                {
                    DateTime d = File.GetLastWriteTime(f);
                    // A path not yet in Seen is new, and one whose write time has moved is
                    // changed.
                    if (!p.Seen.ContainsKey(f) || p.Seen[f] != d)
                    {
                        // Seen is updated before processing, so a batch that throws is logged and
                        // its files are not retried until their write time changes again.
                        p.Seen[f] = d;
                        batch.Add(f);
                    }
                }
                if (batch.Count > 0)
                {
                    try
                    {
                        Process(p, batch);
                    }
                    catch (Exception err)
                    {
                        cglobal.mglobal.LogError("Watcher " + p.Name + ": " + err.ToString());
                    }
                }
            }
        }

        internal static List<string> Process(Profile p, List<string> batch)
        {
            mengine60.mengine60 engine = cglobal.mglobal.CreateMARCEngine();
            int lError;
            // If JOINFIRST appears anywhere in the steps, the whole batch becomes one joined file
            // before any other step runs; otherwise each file runs alone.
            List<string> files = p.Processes.Any(x => x.ToUpper() == "JOINFIRST") ? new List<string> { Join(engine, batch) } : batch;

            List<string> results = new List<string>();
            foreach (string file in files)
            {
                string current = file;
                // Each step takes the previous step's output file. JOINFIRST, JOINLAST and any
                // unrecognised line match neither branch and do nothing here.
                foreach (string step in p.Processes)
                {
                    if (step.ToUpper() == "MARCXML")
                    {
                        string dest = cglobal.mglobal.GenerateTempFile(".mrc");
                        engine.ReadMARCXMLtoMARC(ref current, ref dest, out lError);
                        current = dest;
                    }
                    else if (step.StartsWith("TASK\t", StringComparison.OrdinalIgnoreCase))
                    {
                        current = RunTask(engine, current, step.Substring(5));
                    }
                }
                results.Add(current);
            }

            // Joining needs at least two results; a single result is written as it is.
            if (p.Processes.Any(x => x.ToUpper() == "JOINLAST") && results.Count > 1)
                results = new List<string> { Join(engine, results) };

            Directory.CreateDirectory(p.Output);
            List<string> written = new List<string>();
            foreach (string r in results)
            {
                // The input's own name is kept only for one file in and one file out, so "a.xml"
                // becomes "a.mrc". Otherwise every result is named after the profile, or "watcher"
                // when the profile has no name, and NextAvailableFilename picks the final path.
                string name = results.Count == 1 && batch.Count == 1 ? Path.GetFileNameWithoutExtension(batch[0]) : p.Name.Length > 0 ? p.Name : "watcher";
                string dest = cglobal.mglobal.NextAvailableFilename(Path.Combine(p.Output, name + ".mrc"));
                File.Copy(r, dest, true);
                written.Add(dest);
            }
            return written;
        }

        private static string Join(mengine60.mengine60 engine, List<string> files)
        {
            string sFiles = string.Join("|", files);
            string dest = cglobal.mglobal.GenerateTempFile(".mrc");
            engine.Join_MARCFile(ref sFiles, ref dest);
            return dest;
        }

        /// <summary>
        /// Runs the task over the records in a record editor that is never shown and compiles
        /// the edited records back to MARC.
        /// </summary>
        private static string RunTask(mengine60.mengine60 engine, string sFile, string sTask)
        {
            string mnemonic = cglobal.mglobal.GenerateTempFile(".mrk");
            string source = sFile;
            int lError;
            // The editor works on mnemonic text, so a mnemonic input is copied as it is and
            // anything else is converted with ReadMarc first.
            if (cglobal.mglobal.IsMnemonicFile(sFile))
                File.Copy(sFile, mnemonic, true);
            else
                engine.ReadMarc(ref source, ref mnemonic, out lError);

            // The editor is disposed even when the task throws, and the exception still reaches
            // Poll.
            meEditor editor = new meEditor(null);
            try
            {
                editor.LoadFile(mnemonic, false, true, false);
                editor.RunTask(sTask, true, null, true);
                editor.SaveFile(mnemonic, false, true);
            }
            finally
            {
                editor.Dispose();
            }
            string dest = cglobal.mglobal.GenerateTempFile(".mrc");
            // The edited mnemonic file is compiled back to MARC into a new temporary file, which
            // becomes the next step's input.
            engine.ReadMnemonic(ref mnemonic, ref dest, out lError);
            return dest;
        }
    }
}
