/*
 * Runs SearchRetrieve.SruClient against the shared server fixture's SRU address and checks hit
 * counts, record text, titles and paging. The query term sets how many hits the server reports, as
 * the asserts show: 3 gives three records, 0 gives none and 5 gives five. Two more tests use a
 * local HttpListener that gives a reply with no record positions, and a loopback port with no
 * listener, to check the client's stopping and error paths.
 */
using System.Net;
using System.Text;
using System.Threading.Tasks;
using SearchRetrieve;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// SearchRetrieve.SruClient querying yaz-ztest over SRU (HTTP on the same port as Z39.50).
    /// </summary>
    [Collection("yaz-ztest")]
    public class SruClientTests
    {
        private readonly YazZtestServer server;

        public SruClientTests(YazZtestServer server)
        {
            this.server = server;
        }

        [Fact]
        public void SruQuery_ReturnsRecordsTitlesAndCount()
        {
            SruClient sru = new SruClient { baseURL = server.SruBaseUrl };
            Assert.True(sru.sruQuery("3", 1, 10, "marcxml"));
            Assert.Equal("3", sru.RetrievedRecords);
            Assert.Equal(3, sru.RecordSet.Count);
            // RetrievedRecords holds the count as text, while each RecordSet entry is a record's
            // XML; the MARC21/slim namespace marks it as MARCXML.
            Assert.Contains("MARC21/slim", (string)sru.RecordSet[0]);
            Assert.Equal("How to program a computer", sru.title[0]);
        }

        [Fact]
        public void SruQuery_NoHits_ReturnsNoRecords()
        {
            SruClient sru = new SruClient { baseURL = server.SruBaseUrl };
            Assert.True(sru.sruQuery("0", 1, 10, "marcxml"));
            Assert.Equal("0", sru.RetrievedRecords);
            Assert.Empty(sru.RecordSet);
        }

        [Fact]
        public void SruQueryEx_FetchesEveryPage()
        {
            SruClient sru = new SruClient { baseURL = server.SruBaseUrl };
            // With 2 records asked for at a time, the 5 hits take three requests (2, 2 and 1), and
            // RecordSet must hold all five.
            Assert.True(sru.sruQuery_Ex("5", 1, 2, "marcxml", 10));
            Assert.Equal("5", sru.RetrievedRecords);
            Assert.Equal(5, sru.RecordSet.Count);
        }

        [Fact]
        public void SruQueryEx_ReplyWithoutRecordPositionsIsNotAskedForAgain()
        {
            int port = RecordToolsTests.FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                int requests = 0;
                // The fake server runs on a worker thread because GetContext blocks until a
                // request arrives.
                Task server = Task.Run(() =>
                {
                    // A few replies at most, so a client that keeps asking ends on a refused request.
                    while (requests < 3)
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        requests++;
                        // The reply claims 5 records but returns one with no recordPosition, so
                        // the client has no next start point; asking only once is the result the
                        // test expects.
                        byte[] body = Encoding.UTF8.GetBytes("<searchRetrieveResponse><numberOfRecords>5</numberOfRecords><records><record><recordData><r/></recordData></record></records></searchRetrieveResponse>");
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                    listener.Stop();
                });

                SruClient sru = new SruClient { baseURL = "http://127.0.0.1:" + port + "/" };
                Assert.True(sru.sruQuery_Ex("5", 1, 2, "marcxml", 10));
                // requests is read as soon as sruQuery_Ex returns, while the worker may still be
                // waiting in GetContext.
                Assert.Equal(1, requests);
            }
        }

        [Fact]
        public void SruQuery_UnreachableServer_ReportsError()
        {
            // Port 1 on the loopback address, where nothing is expected to listen, so the
            // connection is refused.
            SruClient sru = new SruClient { baseURL = "http://127.0.0.1:1/Default" };
            Assert.False(sru.sruQuery("3", 1, 10, "marcxml"));
            Assert.Contains("Unable to connect to http://127.0.0.1:1/Default", sru.ErrorMessage);
        }
    }
}
