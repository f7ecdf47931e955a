// Stand-in for the Zoom.Net library: the calls into Debian's libyaz.so.5 ZOOM C API (yaz/zoom.h)
// that the classes in YazSharp.cs hand their work on to.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Zoom.Net.YazSharp
{
    internal static class Yaz
    {
        private const string Lib = "libyaz.so.5";

        // ZOOM_ERROR_* codes from zoom.h.
        internal const int ZOOM_ERROR_CONNECT = 10000;
        internal const int ZOOM_ERROR_CONNECTION_LOST = 10004;
        internal const int ZOOM_ERROR_INIT = 10005;
        internal const int ZOOM_ERROR_TIMEOUT = 10007;
        internal const int ZOOM_ERROR_UNSUPPORTED_QUERY = 10009;
        internal const int ZOOM_ERROR_INVALID_QUERY = 10010;
        internal const int ZOOM_ERROR_CQL_PARSE = 10011;
        internal const int ZOOM_ERROR_CQL_TRANSFORM = 10012;
        internal const int ZOOM_ERROR_CCL_PARSE = 10014;

        [DllImport(Lib)] internal static extern IntPtr ZOOM_connection_create(IntPtr options);
        [DllImport(Lib)] internal static extern void ZOOM_connection_connect(IntPtr c, byte[] host, int portnum);
        [DllImport(Lib)] internal static extern void ZOOM_connection_destroy(IntPtr c);
        [DllImport(Lib)] internal static extern void ZOOM_connection_option_set(IntPtr c, byte[] key, byte[] val);
        [DllImport(Lib)] internal static extern int ZOOM_connection_error_x(IntPtr c, out IntPtr cp, out IntPtr addinfo, out IntPtr diagset);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_connection_search(IntPtr c, IntPtr q);

        [DllImport(Lib)] internal static extern IntPtr ZOOM_query_create();
        [DllImport(Lib)] internal static extern void ZOOM_query_destroy(IntPtr q);
        [DllImport(Lib)] internal static extern int ZOOM_query_prefix(IntPtr q, byte[] str);

        [DllImport(Lib)] internal static extern void ZOOM_resultset_destroy(IntPtr r);
        [DllImport(Lib)] internal static extern void ZOOM_resultset_option_set(IntPtr r, byte[] key, byte[] val);
        [DllImport(Lib)] internal static extern UIntPtr ZOOM_resultset_size(IntPtr r);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_resultset_record(IntPtr r, UIntPtr pos);
        [DllImport(Lib)] internal static extern IntPtr ZOOM_record_get(IntPtr rec, byte[] type, out int len);

        [DllImport(Lib)] internal static extern IntPtr ZOOM_connection_package(IntPtr c, IntPtr options);
        [DllImport(Lib)] internal static extern void ZOOM_package_destroy(IntPtr p);
        [DllImport(Lib)] internal static extern void ZOOM_package_send(IntPtr p, byte[] type);
        [DllImport(Lib)] internal static extern void ZOOM_package_option_set(IntPtr p, byte[] key, byte[] val);

        /// <summary>
        /// A NUL-terminated C string. The project keeps raw bytes in strings one code page 1252
        /// character per byte, so strings go to the library as 1252 bytes.
        /// </summary>
        internal static byte[] C(string s)
        {
            if (s == null) return null;
            byte[] b = Encoding.GetEncoding(1252).GetBytes(s);
            Array.Resize(ref b, b.Length + 1);
            return b;
        }

        internal static string S(IntPtr p)
        {
            return p == IntPtr.Zero ? "" : Marshal.PtrToStringAnsi(p);
        }

        /// <summary>
        /// Throws the exception matching the connection's last ZOOM error, if there is one.
        /// </summary>
        internal static void ThrowIfError(IntPtr c)
        {
            IntPtr cp, addinfo, diagset;
            int code = ZOOM_connection_error_x(c, out cp, out addinfo, out diagset);
            if (code == 0) return;
            string message = S(cp);
            if (S(addinfo).Length > 0) message += ": " + S(addinfo);
            if (S(diagset) == "Bib-1") throw new Bib1Exception(message);
            switch (code)
            {
                case ZOOM_ERROR_CONNECT:
                case ZOOM_ERROR_CONNECTION_LOST:
                    throw new ConnectionUnavailableException(message);
                case ZOOM_ERROR_TIMEOUT:
                    throw new ConnectionTimeoutException(message);
                case ZOOM_ERROR_INIT:
                    throw new InitRejectedException(message);
                case ZOOM_ERROR_INVALID_QUERY:
                case ZOOM_ERROR_CQL_PARSE:
                case ZOOM_ERROR_CCL_PARSE:
                    throw new InvalidQueryException(message);
                case ZOOM_ERROR_UNSUPPORTED_QUERY:
                case ZOOM_ERROR_CQL_TRANSFORM:
                    throw new QueryException(message);
                default:
                    throw new ZoomImplementationException(message);
            }
        }
    }
}
