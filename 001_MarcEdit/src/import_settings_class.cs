using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace MarcEdit
{
    /// <summary>
    /// Reads an .export file (frmExportSettings) back into the user data folder. A migration
    /// points the previous version's folder named in the settings at this version's folder.
    /// </summary>
    internal class import_settings_class
    {
        internal void ImportSharedSettings(string sFile, bool bMigrate)
        {
            string work = cglobal.mglobal.GetTempPath() + "import_" + Guid.NewGuid().ToString("N") + Path.DirectorySeparatorChar;
            try
            {
                new FastZip().ExtractZip(sFile, work, "");
                foreach (string d in Directory.GetDirectories(work))
                    cglobal.mglobal.CopyFolder(d, cglobal.mglobal.UserDataPath() + Path.GetFileName(d), true);

                if (bMigrate)
                {
                    string app_data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    if (!app_data.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        app_data += Path.DirectorySeparatorChar;
                    cglobal.mglobal.MigrateFilePaths(app_data + "marcedit" + Path.DirectorySeparatorChar, cglobal.mglobal.UserDataPath(), cglobal.mglobal.XMLPath());
                }
            }
            finally
            {
                try { Directory.Delete(work, true); }
                catch { }
            }
        }
    }
}
