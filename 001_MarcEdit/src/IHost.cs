global using MarcEdit.Interfaces;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Interfaces { }

namespace MarcEdit.Interfaces
{
    /// <summary>
    /// What a plug-in reaches of the record editor that runs it (mglobal.RunPlugin).
    /// The editor's files name it both as MarcEdit.Interfaces.IHost and through `using Interfaces;`.
    /// </summary>
    public interface IHost
    {
        RichTextBox MarcEditor { get; }
        string ModFile { get; set; }
        string GetTempFile();
        void DeleteFile(string sfilename);
        StreamReader ReadFile(string sfilename);
        StreamReader ReadFile(string sfilename, string encoding);
        StreamWriter WriteFile(string sfilename);
        StreamWriter WriteFile(string sfilename, string sencoding);
        ToolStripButton AddButton(string caption);
        ToolStripButton AddButton(Image icon, string caption);
        ToolStripButton AddButton(string icon, string caption);
        void RemoveButton(ToolStripButton key);
        void WriteLine(StreamWriter writer, string s);
        string ReadLine(StreamReader reader);
        void CloseFile(StreamReader reader);
        void CloseFile(StreamWriter writer);
    }
}
