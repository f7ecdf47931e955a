using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// Writes a tree filled the way frmXMLTreeView fills it back out as XML: each node is an element
    /// named by its text, and a node whose one child has no children of its own holds that child's
    /// text as its value.
    /// </summary>
    public class TreeViewToXml
    {
        public static void exportToXml(TreeView tv, string filename)
        {
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(filename, settings))
            {
                writer.WriteStartDocument();
                foreach (TreeNode node in tv.Nodes)
                {
                    WriteNode(writer, node);
                }
                writer.WriteEndDocument();
            }
        }

        private static void WriteNode(XmlWriter writer, TreeNode node)
        {
            writer.WriteStartElement(node.Text);
            if (node.Nodes.Count == 1 && node.Nodes[0].Nodes.Count == 0)
            {
                writer.WriteString(node.Nodes[0].Text);
            }
            else
            {
                foreach (TreeNode child in node.Nodes)
                {
                    WriteNode(writer, child);
                }
            }
            writer.WriteEndElement();
        }
    }
}
