// Stand-in for the host the TCP export sends MARC records to: listens on 127.0.0.1, takes the
// ISO 2709 records each connection sends (each ends with 0x1D), keeps them and answers each with
// a receipt line "ACK N LENGTH 001", N counting the records received since the start.
//
//   mono TcpAckListener.exe PORT [SAVEFILE]
//
// With SAVEFILE the records are appended to it byte for byte.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TcpAckListener
{
    public class Program
    {
        static readonly Encoding Bytes = Encoding.GetEncoding(28591);
        static readonly object gate = new object();
        static int received;
        static string saveFile;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: TcpAckListener PORT [SAVEFILE]");
                return 2;
            }
            if (args.Length > 1) saveFile = args[1];
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("TCP record listener on 127.0.0.1:" + args[0]);
            Console.Out.Flush();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var record = new MemoryStream();
                var buffer = new byte[4096];
                int count;
                try
                {
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            record.WriteByte(buffer[i]);
                            if (buffer[i] != 0x1D) continue;
                            byte[] reply = Bytes.GetBytes(Keep(record.ToArray()) + "\r\n");
                            stream.Write(reply, 0, reply.Length);
                            record.SetLength(0);
                        }
                    }
                }
                catch (IOException) { }
            }
        }

        // Keeps a record and makes its receipt: its number, length and control number.
        static string Keep(byte[] data)
        {
            lock (gate)
            {
                received++;
                if (saveFile != null)
                    using (var f = new FileStream(saveFile, FileMode.Append, FileAccess.Write)) f.Write(data, 0, data.Length);
                return "ACK " + received + " " + data.Length + " " + ControlNumber(Bytes.GetString(data));
            }
        }

        static string ControlNumber(string rec)
        {
            try
            {
                int baseAddress = int.Parse(rec.Substring(12, 5));
                for (int d = 24; d + 12 <= baseAddress - 1; d += 12)
                {
                    if (rec.Substring(d, 3) != "001") continue;
                    int length = int.Parse(rec.Substring(d + 3, 4)), start = int.Parse(rec.Substring(d + 7, 5));
                    return rec.Substring(baseAddress + start, length - 1);
                }
            }
            catch (FormatException) { }
            catch (ArgumentOutOfRangeException) { }
            return "";
        }
    }
}
