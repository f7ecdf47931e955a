// Stand-in for the linked data label services a rules file (linked_data_profile.xml) names: the
// label lookup protocol meedit60.BibFrameTools speaks, answered from a data file, on 127.0.0.1.
//
//   mono LabelService.exe DATAFILE PORT
//
// DATAFILE holds one heading a line: COLLECTION<TAB>LABEL<TAB>URI, COLLECTION being the path of
// the collection's base URL on this service (e.g. authorities/names, so its rules file <uri> is
// http://127.0.0.1:PORT/authorities/names). GET /COLLECTION/label/LABEL answers a known label
// (compared without case and end punctuation) with 302, the URI in X-Uri and Location, and an
// unknown one with 404. GET /COLLECTION answers 200 (the service status check).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace LabelService
{
    public class Program
    {
        static readonly Dictionary<string, Dictionary<string, string>> collections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: LabelService DATAFILE PORT");
                return 2;
            }
            foreach (string line in File.ReadAllLines(args[0], Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 3) continue;
                string name = parts[0].Trim('/');
                if (!collections.ContainsKey(name)) collections[name] = new Dictionary<string, string>();
                collections[name][Key(parts[1])] = parts[2].Trim();
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
            listener.Start();
            Console.WriteLine("Label service on http://127.0.0.1:" + args[1] + "/, collections: " + string.Join(", ", collections.Keys));
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try { Answer(context); }
                catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
            }
        }

        static string Key(string label)
        {
            return string.Join(" ", label.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).TrimEnd(' ', '.', ',', ';', ':', '/').ToLowerInvariant();
        }

        static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            int at = path.IndexOf("/label/", StringComparison.Ordinal);
            HttpListenerResponse response = context.Response;
            string body;
            if (at < 0)
            {
                bool known = collections.ContainsKey(Uri.UnescapeDataString(path));
                response.StatusCode = known ? 200 : 404;
                body = known ? "Label service for " + path : "No collection " + path;
            }
            else
            {
                Dictionary<string, string> labels;
                string uri = null;
                string label = Uri.UnescapeDataString(path.Substring(at + 7));
                if (collections.TryGetValue(path.Substring(0, at), out labels)) labels.TryGetValue(Key(label), out uri);
                if (uri != null)
                {
                    response.StatusCode = 302;
                    response.Headers["X-Uri"] = uri;
                    response.Headers["X-PrefLabel"] = label;
                    response.RedirectLocation = uri;
                    body = uri;
                }
                else
                {
                    response.StatusCode = 404;
                    body = "Label not found: " + label;
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.ContentType = "text/plain; charset=UTF-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
