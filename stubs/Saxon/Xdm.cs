// Stand-in for Saxon.Api (no registry serves it): QName and the Xdm values the project passes
// as stylesheet parameters and context nodes.
using System;
using System.Xml.XPath;

namespace Saxon.Api
{
    public class QName
    {
        public QName(string local) : this("", local)
        {
        }

        public QName(string uri, string local)
        {
            Uri = uri;
            LocalName = local;
        }

        public string Uri { get; }
        public string LocalName { get; }
    }

    public abstract class XdmValue
    {
        /// <summary>The value itself as System.Xml.Xsl takes it for a parameter.</summary>
        internal abstract object Value { get; }

        public XdmValue Simplify
        {
            get { return this; }
        }
    }

    public abstract class XdmItem : XdmValue
    {
    }

    public class XdmAtomicValue : XdmItem
    {
        private readonly string value;

        public XdmAtomicValue(string str)
        {
            value = str;
        }

        internal override object Value
        {
            get { return value; }
        }
    }

    public class XdmNode : XdmItem
    {
        internal XdmNode(IXPathNavigable document)
        {
            Document = document;
        }

        internal IXPathNavigable Document { get; }

        internal override object Value
        {
            get { return Document.CreateNavigator(); }
        }
    }
}
