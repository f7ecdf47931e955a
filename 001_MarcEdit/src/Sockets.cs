using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace MarcEdit
{
    /// <summary>
    /// The TCP connection the TCP export sends records over. Records are code page 1252 text
    /// (one char per byte, as the export reads them), so they go out byte for byte.
    /// </summary>
    public class Sockets
    {
        private static readonly Encoding pEncoding = Encoding.GetEncoding(1252);

        /// <summary>
        /// Connects to host:port, waiting at most timeout milliseconds, which also bound each send
        /// and receive. Returns null when no connection is made.
        /// </summary>
        public TcpClient Socket_Open(string host, int port, int timeout)
        {
            TcpClient client = new TcpClient();
            try
            {
                IAsyncResult ar = client.BeginConnect(host, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(timeout) || !client.Client.Connected)
                {
                    client.Close();
                    return null;
                }
                client.EndConnect(ar);
                client.SendTimeout = timeout;
                client.ReceiveTimeout = timeout;
                return client;
            }
            catch (Exception)
            {
                client.Close();
                return null;
            }
        }

        public bool Socket_Send(TcpClient client, string data)
        {
            string reply;
            return Socket_Send(client, data, false, out reply);
        }

        /// <summary>
        /// Sends data. With receipt true it then waits for the host's reply and hands it back in
        /// reply; no reply within the receive timeout counts as a failed send.
        /// </summary>
        public bool Socket_Send(TcpClient client, string data, bool receipt, out string reply)
        {
            reply = "";
            if (client == null || !client.Connected)
                return false;

            try
            {
                NetworkStream stream = client.GetStream();
                byte[] buffer = pEncoding.GetBytes(data);
                stream.Write(buffer, 0, buffer.Length);
                stream.Flush();

                if (receipt)
                {
                    StringBuilder sb = new StringBuilder();
                    byte[] read = new byte[4096];
                    // The first read waits for the reply; what else has arrived with it is read
                    // too. A host that closes the connection ends the reply.
                    do
                    {
                        int count = stream.Read(read, 0, read.Length);
                        if (count == 0)
                            break;
                        sb.Append(pEncoding.GetString(read, 0, count));
                    } while (stream.DataAvailable);
                    reply = sb.ToString();
                    if (reply.Length == 0)
                        return false;
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (SocketException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }

        public void Socket_Close(TcpClient client)
        {
            if (client != null)
                client.Close();
        }
    }
}
