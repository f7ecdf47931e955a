using System.Collections;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Orders list view rows by the text of one column, ascending or descending; a column
    /// header click sets SortColumn and Order and then calls Sort.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }

        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object x, object y)
        {
            ListViewItem a = (ListViewItem)x;
            ListViewItem b = (ListViewItem)y;
            string sa = SortColumn < a.SubItems.Count ? a.SubItems[SortColumn].Text : "";
            string sb = SortColumn < b.SubItems.Count ? b.SubItems[SortColumn].Text : "";
            int result = new CaseInsensitiveComparer().Compare(sa, sb);
            if (Order == SortOrder.Ascending) return result;
            if (Order == SortOrder.Descending) return -result;
            return 0;
        }
    }
}
