// Stand-in for Saxon.Api (no registry serves it): Serializer, the destination a transformation
// writes to (a stream or a text writer).
using System;
using System.Collections.Generic;
using System.IO;

namespace Saxon.Api
{
    public class Serializer
    {
        public static readonly QName METHOD = new QName("", "method");
        public static readonly QName INDENT = new QName("", "indent");

        internal Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
        internal Stream OutputStream { get; private set; }
        internal TextWriter OutputWriter { get; private set; }

        public void SetOutputProperty(QName name, string value)
        {
            // The value is only stored: Run serializes by the stylesheet's xsl:output, whereas
            // Saxon applies these properties when it writes the result.
            Properties[name.LocalName] = value;
        }

        public void SetOutputStream(Stream stream)
        {
            OutputStream = stream;
            OutputWriter = null;
        }

        public void SetOutputWriter(TextWriter writer)
        {
            OutputWriter = writer;
            OutputStream = null;
        }

        public void Close()
        {
            if (OutputStream != null) OutputStream.Close();
            if (OutputWriter != null) OutputWriter.Close();
        }
    }
}
