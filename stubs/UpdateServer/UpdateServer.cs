// Stand-in for the program's update server (update7.php, asked by frmMain.readUpdate): answers
// every GET on http://127.0.0.1:<port>/ with the text of the file it is given (first line the
// newest version, second "Updated: <date>", then the notes), read afresh on each request.
// Usage: UpdateServer <port> <file>
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UpdateServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: UpdateServer <port> <file>");
                return 1;
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Update server on http://127.0.0.1:" + args[0] + "/ answering from " + args[1]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body;
                try
                {
                    body = Encoding.UTF8.GetBytes(File.ReadAllText(args[1], Encoding.UTF8));
                    context.Response.StatusCode = 200;
                }
                catch (IOException err)
                {
                    body = Encoding.UTF8.GetBytes(err.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
