// Stand-in for Saxon.Api (no registry serves it): XsltCompiler, XsltExecutable and
// XsltTransformer, handing the stylesheet on to System.Xml.Xsl.XslCompiledTransform (XSLT 1.0).
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace Saxon.Api
{
    public class XsltCompiler
    {
        public Uri BaseUri { get; set; }

        public XsltExecutable Compile(Stream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            using (XmlReader reader = BaseUri == null ? XmlReader.Create(stream, settings)
                                                      : XmlReader.Create(stream, settings, BaseUri.AbsoluteUri))
            {
                return Compile(reader);
            }
        }

        public XsltExecutable Compile(Uri uri)
        {
            using (XmlReader reader = XmlReader.Create(uri.AbsoluteUri))
            {
                return Compile(reader);
            }
        }

        private XsltExecutable Compile(XmlReader reader)
        {
            // XslCompiledTransform implements XSLT 1.0 only, so a stylesheet that relies on XSLT
            // 2.0 or 3.0 features, which Saxon runs, fails to load or to transform here.
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(reader, XsltSettings.TrustedXslt, new XmlUrlResolver());
            return new XsltExecutable(transform);
        }
    }

    public class XsltExecutable
    {
        private readonly XslCompiledTransform transform;

        internal XsltExecutable(XslCompiledTransform transform)
        {
            this.transform = transform;
        }

        public XsltTransformer Load()
        {
            return new XsltTransformer(transform);
        }
    }

    public class XsltTransformer
    {
        private readonly XslCompiledTransform transform;
        private readonly XsltArgumentList arguments = new XsltArgumentList();

        internal XsltTransformer(XslCompiledTransform transform)
        {
            this.transform = transform;
        }

        public XdmNode InitialContextNode { get; set; }

        public void SetParameter(QName name, XdmValue value)
        {
            arguments.RemoveParam(name.LocalName, name.Uri);
            arguments.AddParam(name.LocalName, name.Uri, value.Value);
        }

        public void Run(Serializer destination)
        {
            if (destination.OutputWriter != null)
            {
                // Written through a stream, the text names the encoding of the stylesheet's
                // xsl:output, not the writer's (UTF-16 for a StringWriter).
                MemoryStream output = new MemoryStream();
                transform.Transform(InitialContextNode.Document, arguments, output);
                output.Position = 0;
                destination.OutputWriter.Write(new StreamReader(output, transform.OutputSettings.Encoding).ReadToEnd());
            }
            else
                transform.Transform(InitialContextNode.Document, arguments, destination.OutputStream);
        }
    }
}
