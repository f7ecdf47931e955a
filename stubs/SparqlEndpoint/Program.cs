// Stand-in for a SPARQL endpoint (the service the SPARQL browser sends its queries to): answers
// the SPARQL protocol's query GET (?query=...) on 127.0.0.1, handing each query on to dotNetRdf's
// in-memory engine over one RDF data file (Turtle, N-Triples, RDF/XML, ... by its extension).
//
//   mono SparqlEndpoint.exe DATAFILE PORT
//
// The endpoint is http://127.0.0.1:PORT/sparql. SELECT and ASK answer in the SPARQL results XML
// format, CONSTRUCT and DESCRIBE in RDF/XML; a query that does not parse answers 400.
using System;
using System.IO;
using System.Net;
using System.Text;
using VDS.RDF;
using VDS.RDF.Parsing;
using VDS.RDF.Query;
using VDS.RDF.Query.Datasets;
using VDS.RDF.Writing;

namespace SparqlEndpoint
{
    public class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SparqlEndpoint DATAFILE PORT");
                return 2;
            }
            var graph = new Graph();
            FileLoader.Load(graph, args[0]);
            var processor = new LeviathanQueryProcessor(new InMemoryDataset(graph));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
            listener.Start();
            Console.WriteLine("SPARQL endpoint on http://127.0.0.1:" + args[1] + "/sparql, " + graph.Triples.Count + " triples");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try { Answer(context, processor); }
                catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
            }
        }

        static void Answer(HttpListenerContext context, LeviathanQueryProcessor processor)
        {
            HttpListenerResponse response = context.Response;
            var buffer = new MemoryStream();
            var body = new StreamWriter(buffer, new UTF8Encoding(false));
            string text = context.Request.QueryString["query"];
            try
            {
                SparqlQuery query = new SparqlQueryParser().ParseFromString(text ?? "");
                object result = processor.ProcessQuery(query);
                if (result is SparqlResultSet results)
                {
                    response.ContentType = "application/sparql-results+xml; charset=UTF-8";
                    new SparqlXmlWriter().Save(results, body);
                }
                else
                {
                    response.ContentType = "application/rdf+xml; charset=UTF-8";
                    new RdfXmlWriter().Save((IGraph)result, body);
                }
            }
            catch (RdfParseException ex)
            {
                response.StatusCode = 400;
                response.ContentType = "text/plain; charset=UTF-8";
                body.Write("Query does not parse: " + ex.Message);
            }
            try { body.Flush(); } catch (ObjectDisposedException) { }
            byte[] bytes = buffer.ToArray();
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
