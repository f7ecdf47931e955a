// Stand-in for Saxon.Api (no registry serves it): XQueryCompiler, XQueryExecutable and
// XQueryEvaluator. No XQuery processor is to be had here (System.Xml has none and no served
// package does it), so Compile throws and the caller reports the error as it does any other.
using System;

namespace Saxon.Api
{
    public class XQueryCompiler
    {
        public string BaseUri { get; set; }

        public XQueryExecutable Compile(string query)
        {
            throw new NotSupportedException("XQuery is not available: this build has no XQuery processor.");
        }
    }

    public class XQueryExecutable
    {
        public XQueryEvaluator Load()
        {
            return new XQueryEvaluator();
        }
    }

    public class XQueryEvaluator
    {
        public void SetExternalVariable(QName name, XdmValue value)
        {
            throw new NotSupportedException("XQuery is not available: this build has no XQuery processor.");
        }

        public void Run(Serializer destination)
        {
            throw new NotSupportedException("XQuery is not available: this build has no XQuery processor.");
        }
    }
}
