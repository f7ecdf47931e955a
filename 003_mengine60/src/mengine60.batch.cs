/*
 * Converts every matching file in a folder, and optionally in its subfolders, with one of the
 * record converters, and writes each result into a processed_files folder beside the source.
 * BatchProcess checks the folder and settles the output extension. BatchFolder then walks the
 * files and recurses, checking pCancel between files and adding up the record count through a
 * shared ref counter. A file whose converter returns a negative value is skipped and not counted.
 */
using System;
using System.IO;

namespace mengine60
{
    /// <summary>
    /// Batch runs over a folder: each file whose name ends in one of the ";"-parted extensions
    /// (none: every file) is converted into the folder's processed_files, under its own name
    /// and the output extension. Returns the files made, -1 when the folder is missing;
    /// lProcessed is the records converted. UpdateStatus is raised for each file and
    /// b_CancelEvent stops the run.
    /// </summary>
    public partial class mengine60
    {
        public int BatchProcess(ref string sDirectory, ref string sExtensions, BATCH_FUNCTIONS lFunction, out int lProcessed, bool bSubfolders, string sOutExtension = "")
        {
            string sXSLT = "";
            return BatchProcess(ref sDirectory, ref sExtensions, ref sXSLT, lFunction, out lProcessed, bSubfolders, sOutExtension);
        }

        public int BatchProcess(ref string sDirectory, ref string sExtensions, ref string sXSLT, BATCH_FUNCTIONS lFunction, out int lProcessed, bool bSubfolders, string sOutExtension = "")
        {
            lProcessed = 0;
            // A null, empty or missing folder returns -1 with lProcessed left at 0.
            if (sDirectory == null || sDirectory.Length == 0 || !Directory.Exists(sDirectory)) return -1;
            // With no output extension given, one is picked by function: MARC_MNEMONIC gives .mrk,
            // MARC_MARCXML gives .xml and anything else gives .mrc. A given "xml" becomes ".xml".
            if (sOutExtension == null || sOutExtension.Length == 0)
            {
                switch (lFunction)
                {
                    case BATCH_FUNCTIONS.MARC_MNEMONIC: sOutExtension = ".mrk"; break;
                    case BATCH_FUNCTIONS.MARC_MARCXML: sOutExtension = ".xml"; break;
                    default: sOutExtension = ".mrc"; break;
                }
            }
            else if (!sOutExtension.StartsWith(".")) sOutExtension = "." + sOutExtension;
            // An empty extension list splits to one empty entry, which BatchFolder treats as
            // match-all. "mrc;" splits to {"mrc", ""} and matches only names ending in mrc.
            return BatchFolder(sDirectory, sExtensions.Split(';'), sXSLT, lFunction, ref lProcessed, bSubfolders, sOutExtension);
        }

        int BatchFolder(string sDirectory, string[] exts, string sXSLT, BATCH_FUNCTIONS lFunction, ref int lProcessed, bool bSubfolders, string sOutExtension)
        {
            int lFiles = 0;
            string outDir = Path.Combine(sDirectory, "processed_files");
            foreach (string path in Directory.GetFiles(sDirectory))
            {
                if (pCancel) return lFiles;
                // Match-all applies only when the list is exactly one empty entry. The suffix
                // compare below ignores case and adds no dot, so "mrc" also matches "formrc", and
                // empty entries never match.
                bool bMatch = exts.Length == 1 && exts[0] == "";
                foreach (string e in exts)
                    if (e.Length > 0 && path.ToLower().EndsWith(e.ToLower())) bMatch = true;
                if (!bMatch) continue;
                RaiseStatus();
                // The folder is created only once a file matches, so folders with no matching
                // files get no processed_files.
                Directory.CreateDirectory(outDir);
                string src = path;
                // Only the base name is kept, so a.mrc and a.dat map to the same destination.
                string dest = Path.Combine(outDir, Path.GetFileNameWithoutExtension(path) + sOutExtension);
                int err, ret;
                switch (lFunction)
                {
                    case BATCH_FUNCTIONS.MARC_MNEMONIC: ret = ReadMarc(ref src, ref dest, out err); break;
                    case BATCH_FUNCTIONS.MNEMONIC_MARC: ret = ReadMnemonic(ref src, ref dest, out err); break;
                    case BATCH_FUNCTIONS.MARC_MARCXML: ret = ReadMARCXML(ref src, ref dest, true, out err); break;
                    default: ret = MARCXMLtoMARC(src, dest, sXSLT, false, 1, out err); break;
                }
                if (ret < 0) continue;
                lProcessed += ret;
                lFiles++;
            }
            if (bSubfolders)
            {
                foreach (string d in Directory.GetDirectories(sDirectory))
                {
                    if (pCancel) break;
                    // Output folders are skipped so that earlier results are not converted again.
                    if (Path.GetFileName(d).ToLower() == "processed_files") continue;
                    lFiles += BatchFolder(d, exts, sXSLT, lFunction, ref lProcessed, true, sOutExtension);
                }
            }
            return lFiles;
        }
    }
}
