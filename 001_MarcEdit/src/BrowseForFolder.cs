/*
 * Shows a folder picker through one FolderBrowserDialog that the instance reuses across calls. It
 * returns the chosen path, or an empty string when the user does not confirm.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    public class BrowseForFolder
    {
        private FolderBrowserDialog bDialog; 
        public BrowseForFolder()
        {
            bDialog = new FolderBrowserDialog();
        }

        public string browseDialog(string sTitle)
        {
            // A null path makes the dialog start at My Computer instead of preselecting a folder.
            return browseDialog(sTitle, null);
        }

        public string browseDialog(string sTitle, string sPath)
        {
            // A null or nonexistent path roots the dialog at My Computer; an existing path is
            // preselected instead.
            if ((sPath == null) || (!Directory.Exists(sPath)))
            {
                bDialog.RootFolder = System.Environment.SpecialFolder.MyComputer; 
            }
            else
            {
                bDialog.SelectedPath = sPath;
            }
            
            bDialog.Description = sTitle;
            bDialog.ShowNewFolderButton = true;
            
            if (bDialog.ShowDialog() == DialogResult.OK)
            {
                return bDialog.SelectedPath;
            }
            else
            {
                // Any result other than OK, such as Cancel, gives an empty string rather than
                // null.
                return "";
            }
        }
    }
}
