// Stand-in for the Zoom.Net library (namespace Zoom.Net.YazSharp), which no package registry
// serves: connections, prefix queries, result sets, records and extended-service packages, each
// handing on to Debian's libyaz.so.5 ZOOM C API (see Yaz.cs).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Zoom.Net.YazSharp
{
    public class PrefixQuery : IPrefixQuery
    {
        internal readonly string Query;

        public PrefixQuery(string query)
        {
            Query = query;
        }
    }

    /// <summary>
    /// A blocking ZOOM connection. Options are set first and the connection is made on the first
    /// search or package, as the callers set them after construction.
    /// </summary>
    public class Connection : IDisposable
    {
        internal IntPtr handle;
        private readonly string host;
        private readonly int port;
        private bool connected;
        private readonly List<IntPtr> resultSets = new List<IntPtr>();
        private readonly List<IntPtr> packages = new List<IntPtr>();

        public Connection(string host, int port)
        {
            this.host = host;
            this.port = port;
            handle = Yaz.ZOOM_connection_create(IntPtr.Zero);
            Options = new OptionsCollection((k, v) => Yaz.ZOOM_connection_option_set(handle, Yaz.C(k), Yaz.C(v)));
        }

        public OptionsCollection Options { get; }

        public string Username
        {
            set { Options["user"] = value; }
        }

        public string Password
        {
            set { Options["password"] = value; }
        }

        public string DatabaseName
        {
            set { Options["databaseName"] = value; }
        }

        public RecordSyntax Syntax
        {
            set { Options["preferredRecordSyntax"] = value.ToString().ToLower(); }
        }

        internal void Connect()
        {
            if (connected) return;
            Yaz.ZOOM_connection_connect(handle, Yaz.C(host), port);
            connected = true;
            Yaz.ThrowIfError(handle);
        }

        public IResultSet Search(IPrefixQuery query)
        {
            Connect();
            IntPtr q = Yaz.ZOOM_query_create();
            try
            {
                Yaz.ZOOM_query_prefix(q, Yaz.C(((PrefixQuery)query).Query));
                IntPtr r = Yaz.ZOOM_connection_search(handle, q);
                resultSets.Add(r);
                Yaz.ThrowIfError(handle);
                return new ResultSet(this, r);
            }
            finally
            {
                Yaz.ZOOM_query_destroy(q);
            }
        }

        internal IntPtr NewPackage()
        {
            IntPtr p = Yaz.ZOOM_connection_package(handle, IntPtr.Zero);
            packages.Add(p);
            return p;
        }

        public void Dispose()
        {
            if (handle == IntPtr.Zero) return;
            foreach (IntPtr r in resultSets) Yaz.ZOOM_resultset_destroy(r);
            foreach (IntPtr p in packages) Yaz.ZOOM_package_destroy(p);
            resultSets.Clear();
            packages.Clear();
            Yaz.ZOOM_connection_destroy(handle);
            handle = IntPtr.Zero;
        }
    }

    public class ConnectionExtended : Connection
    {
        public ConnectionExtended(string host, int port) : base(host, port) { }

        /// <summary>
        /// An extended-service package of a ZOOM type (update, commit, ...), sent by Send.
        /// </summary>
        public IPackage Package(string type)
        {
            return new Package(this, type);
        }
    }

    internal class ResultSet : IResultSet
    {
        private readonly Connection connection;
        private readonly IntPtr handle;

        internal ResultSet(Connection connection, IntPtr handle)
        {
            this.connection = connection;
            this.handle = handle;
            Options = new OptionsCollection((k, v) => Yaz.ZOOM_resultset_option_set(handle, Yaz.C(k), Yaz.C(v)));
        }

        public OptionsCollection Options { get; }

        public uint Size
        {
            get { return (uint)Yaz.ZOOM_resultset_size(handle); }
        }

        public uint Count
        {
            get { return Size; }
        }

        public IRecord this[long index]
        {
            get
            {
                IntPtr rec = Yaz.ZOOM_resultset_record(handle, new UIntPtr((ulong)index));
                if (rec == IntPtr.Zero)
                {
                    Yaz.ThrowIfError(connection.handle);
                    throw new ZoomImplementationException("No record at position " + index);
                }
                int len;
                IntPtr data = Yaz.ZOOM_record_get(rec, Yaz.C("raw"), out len);
                byte[] content = new byte[data == IntPtr.Zero ? 0 : len];
                if (content.Length > 0) Marshal.Copy(data, content, 0, len);
                return new Record(content);
            }
        }
    }

    internal class Record : IRecord
    {
        internal Record(byte[] content)
        {
            Content = content;
        }

        public byte[] Content { get; }
    }

    internal class Package : IPackage
    {
        private readonly Connection connection;
        private readonly string type;
        private readonly IntPtr handle;

        internal Package(Connection connection, string type)
        {
            this.connection = connection;
            this.type = type;
            handle = connection.NewPackage();
            Options = new OptionsCollection((k, v) => Yaz.ZOOM_package_option_set(handle, Yaz.C(k), Yaz.C(v)));
        }

        public OptionsCollection Options { get; }

        public void Send()
        {
            connection.Connect();
            Yaz.ZOOM_package_send(handle, Yaz.C(type));
            Yaz.ThrowIfError(connection.handle);
        }
    }
}
