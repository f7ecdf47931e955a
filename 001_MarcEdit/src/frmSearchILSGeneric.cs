using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Searches a library system's own record store and adds the chosen records to the calling
    /// editor. SearchObject is the system's client; left null for the local database, the
    /// client is loaded from the program's resources, as the editor's update does, and pointed at
    /// HostName.
    /// </summary>
    public partial class frmSearchILSGeneric : Form
    {
        public object SearchObject;
        public string HostName = "";
        public string TypeOfObject = "";
        public meEditor pCaller;

        public frmSearchILSGeneric()
        {
            InitializeComponent();
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            if (SearchObject == null && TypeOfObject == "local")
            {
                string res = cglobal.IsWindows ? "MarcEdit.local_api.dll" : "MarcEdit.local_api_mono.dll";
                byte[] source;
                using (System.IO.Stream rs = Assembly.GetExecutingAssembly().GetManifestResourceStream(res))
                {
                    source = new byte[rs.Length];
                    rs.Read(source, 0, (int)rs.Length);
                }
                SearchObject = Activator.CreateInstance(Assembly.Load(source).GetType("local_api.Bib_Actions"));
                SearchObject.GetType().GetProperty("Database_Host").SetValue(SearchObject, HostName, null);
            }
            lstResults.Items.Clear();
            IList found = (IList)SearchObject.GetType().InvokeMember("Search",
                BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, SearchObject, new object[] { txtSearch.Text });
            foreach (string record in found)
                lstResults.Items.Add(new Hit(record));
            lbResults.Text = found.Count + " records found.";
        }

        private void cmdDownload_Click(object sender, EventArgs e)
        {
            foreach (Hit h in lstResults.SelectedItems)
                pCaller.rtxt_Edit.AppendText(h.Record.TrimEnd() + Environment.NewLine + Environment.NewLine);
        }

        // A listed record: shown by its 245 line, or its first line.
        private class Hit
        {
            public readonly string Record;
            public Hit(string record) { Record = record; }
            public override string ToString()
            {
                foreach (string line in Record.Split('\n'))
                    if (line.StartsWith("=245")) return line.Trim();
                return Record.Split('\n')[0].Trim();
            }
        }
    }
}
