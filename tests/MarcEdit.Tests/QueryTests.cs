/*
 * Runs MARCEngine5's Query against the yaz-ztest server from the shared collection fixture. The
 * tests cover plain searches, limited searches, raw prefix queries, server and connection
 * failures, and batch searches driven by a term file. Each test builds its own Query, so no query
 * state passes from one test to the next. Results come back as MARC strings and are counted by
 * their record terminator.
 */
using System.IO;
using System.Linq;
using MARCEngine5;
using Xunit;

namespace MarcEdit.Tests
{
    /// <summary>
    /// MARCEngine5.Query searching yaz-ztest over Z39.50, through the Zoom.Net stand-in and libyaz.
    /// </summary>
    [Collection("yaz-ztest")]
    public class QueryTests
    {
        /// <summary>
        /// Fixture shared by the yaz-ztest collection; NewQuery takes its host and port from it.
        /// </summary>
        private readonly YazZtestServer server;

        public QueryTests(YazZtestServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// The database name defaults to Default; passing another name is how the unknown-database
        /// test gets a failure from the server.
        /// </summary>
        private Query NewQuery(string database = "Default")
        {
            return new Query { Host = server.Host, Port = server.Port, Database = database, Syntax = "usmarc" };
        }

        /// <summary>
        /// Counts records by the 0x1D terminator that ends each ISO 2709 record, so three
        /// concatenated records give 3.
        /// </summary>
        private static int RecordCount(string records)
        {
            return records.Count(c => c == '\u001D');
        }

        [Fact]
        public void Z3950Search_ReturnsEveryHitConcatenated()
        {
            Query q = NewQuery();
            // For the term "3" the test expects three hits, all concatenated into one string.
            string records = q.Z3950Search("3", 4);
            Assert.Equal("", q.Error);
            Assert.Equal(3, RecordCount(records));
            Assert.Contains("How to program a computer", records);
            Assert.Equal(3, q.Hits);
        }

        [Fact]
        public void Z3950SearchEx_StopsAtLimit()
        {
            Query q = NewQuery();
            q.Limit = 2;
            // Limit 2 against a search the next line shows has five hits returns only two
            // elements, each holding exactly one record rather than a concatenation.
            object[] records = q.Z3950SearchEx("5", 4);
            Assert.Equal(2, records.Length);
            Assert.All(records, r => Assert.Equal(1, RecordCount((string)r)));
            // A negative limit fetches every hit.
            q.Limit = -1;
            Assert.Equal(5, q.Z3950SearchEx("5", 4).Length);
        }

        [Fact]
        public void Z3950Search_RawPrefixQueryIsSentAsGiven()
        {
            Query q = NewQuery();
            // The query starts with '@' and is expected to give 4 hits, so it must reach the
            // server as written rather than as a plain term.
            q.Z3950Search("@attr 1=7 4", -1);
            Assert.Equal(4, q.Hits);
        }

        [Fact]
        public void Z3950Search_UnknownDatabase_ReportsServerError()
        {
            Query q = NewQuery("NoSuchBase");
            // A failed search returns the empty string and puts the reason in Error, with the
            // prefix the server-failure path adds.
            Assert.Equal("", q.Z3950Search("3", 4));
            Assert.StartsWith("Search Failed on Server: ", q.Error);
        }

        [Fact]
        public void Z3950Search_NoServer_ReportsError()
        {
            // Port 1 on the loopback address is expected to refuse the connection; only a
            // non-empty Error is checked, not its wording.
            Query q = new Query { Host = "127.0.0.1", Port = 1, Database = "Default" };
            Assert.Equal("", q.Z3950Search("3", 4));
            Assert.NotEqual("", q.Error);
        }

        [Fact]
        public void BatchZ3950Search_WritesHitsAndListsMisses()
        {
            string source = Path.GetTempFileName(), dest = Path.GetTempFileName(), notFound = Path.GetTempFileName();
            // Two terms, one per line: "2" finds records and "0" finds none.
            File.WriteAllLines(source, new[] { "2", "0" });
            Query q = NewQuery();
            // The return value counts the records written, 2 for the term "2", and the term with
            // no hit goes on its own line into the not-found file.
            Assert.Equal(2, q.BatchZ3950Search(source, dest, 4, notFound));
            Assert.Equal(2, RecordCount(File.ReadAllText(dest)));
            Assert.Equal(new[] { "0" }, File.ReadAllLines(notFound));
        }

        [Fact]
        public void BatchZ3950Search_MissingSource_ReturnsMinusOne()
        {
            // A source path that does not exist gives -1 instead of a count.
            Assert.Equal(-1, NewQuery().BatchZ3950Search(Path.Combine(Path.GetTempPath(), "no-such-terms.txt"), Path.GetTempFileName(), 4, Path.GetTempFileName()));
        }

        [Fact]
        public void BatchZ3950SearchEx_ReadsTermFileAndPairsTermsWithRecords()
        {
            string source = Path.GetTempFileName();
            File.WriteAllLines(source, new[] { "2", "0" });
            // The object array holds the term file's path; the result has one row per term, with
            // the term in column 0 and an object[] of its records in column 1, empty for a miss.
            object[,] rows = NewQuery().BatchZ3950SearchEx(new object[] { source }, 4);
            Assert.Equal(2, rows.GetLength(0));
            Assert.Equal("2", rows[0, 0]);
            Assert.Equal(2, ((object[])rows[0, 1]).Length);
            Assert.Equal("0", rows[1, 0]);
            Assert.Empty((object[])rows[1, 1]);
        }
    }
}
