// Stand-in for the AtomPub (RFC 5023) server that the record editor's AtomPub publish button
// (atom_pub.Upload) posts MARCXML entries to. It serves one collection on 127.0.0.1: each POSTed
// entry is kept as a file in its folder and answered with 201 Created, a Location and the entry
// as stored; GET on the collection lists the kept entries as an Atom feed.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace AtomPubServer
{
    public class AtomPubServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly string user, password;
        private int count;

        /// <summary>Url is the collection address, e.g. http://127.0.0.1:8080/records/. With a user set, requests need Basic credentials.</summary>
        public AtomPubServer(string url, string folder, string user = "", string password = "")
        {
            this.folder = folder;
            this.user = user;
            this.password = password;
            Directory.CreateDirectory(folder);
            listener.Prefixes.Add(url);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); }
                catch { return; }
                try { Handle(c); }
                catch { c.Response.StatusCode = 500; }
                c.Response.Close();
            }
        }

        private void Reply(HttpListenerResponse r, int status, string body)
        {
            r.StatusCode = status;
            r.ContentType = "application/atom+xml; charset=utf-8";
            byte[] b = Encoding.UTF8.GetBytes(body);
            r.OutputStream.Write(b, 0, b.Length);
        }

        private void Handle(HttpListenerContext c)
        {
            if (user.Length > 0)
            {
                string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
                if (c.Request.Headers["Authorization"] != expected)
                {
                    c.Response.AddHeader("WWW-Authenticate", "Basic realm=\"atompub\"");
                    Reply(c.Response, 401, "");
                    return;
                }
            }
            if (c.Request.HttpMethod == "POST")
            {
                string entry;
                using (var reader = new StreamReader(c.Request.InputStream, Encoding.UTF8)) entry = reader.ReadToEnd();
                if (entry.IndexOf("<entry", StringComparison.Ordinal) < 0)
                {
                    Reply(c.Response, 400, "");
                    return;
                }
                int id = Interlocked.Increment(ref count);
                File.WriteAllText(Path.Combine(folder, id + ".xml"), entry, Encoding.UTF8);
                string location = c.Request.Url.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/" + id;
                c.Response.AddHeader("Location", location);
                Reply(c.Response, 201, entry);
                return;
            }
            var feed = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><feed xmlns=\"http://www.w3.org/2005/Atom\"><title>records</title>");
            foreach (string f in Directory.GetFiles(folder, "*.xml"))
                feed.Append(File.ReadAllText(f, Encoding.UTF8).Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""));
            Reply(c.Response, 200, feed.Append("</feed>").ToString());
        }

        /// <summary>AtomPubServer URL FOLDER [USER PASSWORD]: serves until Enter is pressed.</summary>
        public static void Main(string[] args)
        {
            var server = new AtomPubServer(args[0], args[1], args.Length > 3 ? args[2] : "", args.Length > 3 ? args[3] : "");
            server.Start();
            Console.WriteLine("AtomPub collection at " + args[0] + ", entries kept in " + args[1] + "; Enter stops it.");
            Console.ReadLine();
            server.Stop();
        }
    }
}
