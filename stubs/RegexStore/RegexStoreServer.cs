// Stand-in for the public regular expression store web service (regex_store.php) that the
// Expression Store window searches and posts to. It keeps every expression it is sent in a JSON
// file and answers searches from it, as the window expects:
//   GET  ?type=all&query=Q   entries whose name, description or expression holds Q (any case)
//   GET  ?type=name&query=Q  entries whose name holds Q
//   POST id, name, description, expression [, create=true]   adds the entry, or updates the
//        entry with that id
// Replies to a search are a JSON array of {"id","name","description","expression"} objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace RegexStore
{
    public class Entry
    {
        public string id { get; set; } = "";
        public string name { get; set; } = "";
        public string description { get; set; } = "";
        public string expression { get; set; } = "";
    }

    public class RegexStoreServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string storeFile;
        private readonly object gate = new object();
        private Thread worker;

        public string Url { get; private set; }

        public RegexStoreServer(int port, string storeFile)
        {
            this.storeFile = storeFile;
            Url = "http://127.0.0.1:" + port + "/software/regex_store.php";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        public List<Entry> Load()
        {
            lock (gate)
            {
                if (!File.Exists(storeFile)) return new List<Entry>();
                return JsonConvert.DeserializeObject<List<Entry>>(File.ReadAllText(storeFile, Encoding.UTF8)) ?? new List<Entry>();
            }
        }

        private void Save(List<Entry> entries)
        {
            lock (gate)
            {
                File.WriteAllText(storeFile, JsonConvert.SerializeObject(entries, Formatting.Indented), new UTF8Encoding(false));
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch
                {
                    return;
                }
                try
                {
                    string reply = context.Request.HttpMethod == "POST" ? Post(context.Request) : Search(context.Request);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch
                {
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private string Search(HttpListenerRequest request)
        {
            string type = request.QueryString["type"] ?? "all";
            string query = (request.QueryString["query"] ?? "").ToLowerInvariant();
            var found = Load().Where(e => type == "name"
                ? e.name.ToLowerInvariant().Contains(query)
                : (e.name + "\t" + e.description + "\t" + e.expression).ToLowerInvariant().Contains(query));
            return JsonConvert.SerializeObject(found.ToList());
        }

        private string Post(HttpListenerRequest request)
        {
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var form = HttpUtility.ParseQueryString(body);
            var entries = Load();
            Entry entry = entries.FirstOrDefault(e => e.id.Length > 0 && e.id == (form["id"] ?? ""));
            if (entry == null)
            {
                entry = new Entry { id = form["id"] ?? Guid.NewGuid().ToString("N") };
                entries.Add(entry);
            }
            entry.name = form["name"] ?? "";
            entry.description = form["description"] ?? "";
            entry.expression = form["expression"] ?? "";
            Save(entries);
            return "{\"id\":" + JsonConvert.ToString(entry.id) + "}";
        }
    }

    public static class Program
    {
        /// <summary>RegexStore [port] [store file]: serves until Enter is pressed.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? Convert.ToInt32(args[0]) : 8099;
            string file = args.Length > 1 ? args[1] : "regex_store.json";
            var server = new RegexStoreServer(port, file);
            server.Start();
            Console.WriteLine("Regular expression store on " + server.Url + ", keeping " + Path.GetFullPath(file));
            Console.ReadLine();
            server.Stop();
        }
    }
}
