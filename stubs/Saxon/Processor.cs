// Stand-in for Saxon.Api (no registry serves it): Processor and DocumentBuilder, the members the
// project calls. XSLT is handed on to System.Xml.Xsl; XQuery has no processor here (see XQuery.cs).
using System;
using System.Xml;
using System.Xml.XPath;

namespace Saxon.Api
{
    public class Processor
    {
        public XsltCompiler NewXsltCompiler()
        {
            return new XsltCompiler();
        }

        public XQueryCompiler NewXQueryCompiler()
        {
            return new XQueryCompiler();
        }

        public DocumentBuilder NewDocumentBuilder()
        {
            return new DocumentBuilder();
        }
    }

    public class DocumentBuilder
    {
        public XdmNode Build(XmlReader reader)
        {
            return new XdmNode(new XPathDocument(reader));
        }
    }
}
