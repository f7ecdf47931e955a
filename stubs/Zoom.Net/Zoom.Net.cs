// Stand-in for the Zoom.Net library (namespace Zoom.Net), which no package registry serves: the
// interfaces, record syntaxes and exceptions the project uses. The work is handed on to Debian's
// libyaz.so.5 ZOOM C API by the classes in YazSharp.cs.
using System;

namespace Zoom.Net
{
    public interface IPrefixQuery
    {
    }

    public interface IResultSet
    {
        /// <summary>
        /// Result-set options such as elementSetName, applied to records fetched afterwards.
        /// </summary>
        OptionsCollection Options { get; }
        uint Size { get; }
        uint Count { get; }
        /// <summary>
        /// The record at a 0-based position.
        /// </summary>
        IRecord this[long index] { get; }
    }

    public interface IRecord
    {
        byte[] Content { get; }
    }

    public interface IPackage
    {
        OptionsCollection Options { get; }
        void Send();
    }

    public enum RecordSyntax
    {
        USMARC,
        UKMARC,
        XML
    }

    /// <summary>
    /// Sets a named option on the ZOOM object it belongs to.
    /// </summary>
    public sealed class OptionsCollection
    {
        private readonly Action<string, string> setter;

        internal OptionsCollection(Action<string, string> setter)
        {
            this.setter = setter;
        }

        public string this[string key]
        {
            set { setter(key, value); }
        }
    }

    public class ZoomImplementationException : Exception
    {
        public ZoomImplementationException(string message) : base(message) { }
    }

    public class Bib1Exception : Exception
    {
        public Bib1Exception(string message) : base(message) { }
    }

    public class ConnectionTimeoutException : Exception
    {
        public ConnectionTimeoutException(string message) : base(message) { }
    }

    public class ConnectionUnavailableException : Exception
    {
        public ConnectionUnavailableException(string message) : base(message) { }
    }

    public class InitRejectedException : Exception
    {
        public InitRejectedException(string message) : base(message) { }
    }

    public class QueryException : Exception
    {
        public QueryException(string message) : base(message) { }
    }

    public class InvalidQueryException : QueryException
    {
        public InvalidQueryException(string message) : base(message) { }
    }
}
