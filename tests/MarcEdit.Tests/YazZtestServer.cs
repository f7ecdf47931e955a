using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// Debian's yaz-ztest (package yaz), a Z39.50 and SRU test server, started once on 127.0.0.1
    /// and a free port for every test class in the "yaz-ztest" collection, and stopped after them.
    /// It answers for database "Default" only; a numeric term N gives N hits of its built-in record.
    /// </summary>
    public sealed class YazZtestServer : IDisposable
    {
        private readonly Process process;
        private readonly string log = Path.GetTempFileName();

        public string Host { get { return "127.0.0.1"; } }
        public int Port { get; }
        public string SruBaseUrl { get { return "http://127.0.0.1:" + Port + "/Default"; } }

        public YazZtestServer()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            process = Process.Start(new ProcessStartInfo("yaz-ztest", "-T -l " + log + " tcp:127.0.0.1:" + Port) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient(Host, Port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
            throw new InvalidOperationException("yaz-ztest did not start on port " + Port);
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            process.Dispose();
            File.Delete(log);
        }
    }

    [CollectionDefinition("yaz-ztest")]
    public class YazZtestCollection : ICollectionFixture<YazZtestServer>
    {
    }
}
