/*
 * Tests shared dialogs, rich-text helpers and network helpers. For modal dialogs, a WinForms timer
 * polls from inside the dialog's own message loop, finds the newest visible modal form and clicks
 * its buttons. Non-modal forms are shown directly and driven through their public fields. Network
 * helpers run against one-shot loopback servers: an HttpListener or TcpListener answers a single
 * request on a background task, and the test waits for that task before checking what it captured.
 * The caret-line test reads real screen pixels, so it needs a visible desktop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace MarcEdit.Tests
{
    public class SharedDialogsTests
    {
        // Runs show() (a modal dialog) and, once the dialog is up, act(dialog) from its message loop.
        private static DialogResult Drive(Func<DialogResult> show, Action<Form> act)
        {
            // The timer's Tick runs on the UI thread, so once show() starts a modal loop the ticks
            // fire inside it; polling every 50 ms keeps going until the dialog exists.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Before ShowDialog makes the form visible this finds nothing and returns null, so
                // the tick just waits for the next one; LastOrDefault takes the most recently
                // opened modal form.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                MainWindowTests.Listed(dialog);
                if (dialog == null)
                    return;
                // Stopping before act means a click that closes this dialog cannot be followed by
                // another tick acting on some other form.
                timer.Stop();
                act(dialog);
            };
            timer.Start();
            // The finally disposes the timer even when show() throws, so a leftover timer cannot
            // click a dialog from a later test.
            try { return show(); }
            finally { timer.Dispose(); }
        }

        private static void Click(Form dialog, string text)
        {
            // Single throws when no button or more than one button has this caption, so a renamed
            // button fails the test instead of being skipped.
            dialog.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose any free loopback port; stopping the listener releases
            // that port for the test's own server, which must bind it before anything else takes
            // it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void InputBox_ReturnsTypedValue()
        {
            string value = null;
            DialogResult r = Drive(() => InputBox.ShowInputBox("Field", "Title", out value, "245$a"), d =>
            {
                // The fifth argument shows up as the prefilled text before anything is typed.
                Assert.Equal("245$a", d.Controls.OfType<TextBox>().Single().Text);
                d.Controls.OfType<TextBox>().Single().Text = "776$t";
                Click(d, "OK");
            });
            Assert.Equal(DialogResult.OK, r);
            Assert.Equal("776$t", value);
        }

        [Fact]
        public void InputBox_CancelGivesEmptyValue()
        {
            string value = null;
            // Although "typed" is prefilled, Cancel gives back an empty string rather than null or
            // the prefilled text.
            DialogResult r = Drive(() => InputBox.ShowInputBox("Field", "Title", out value, "typed"), d => Click(d, "Cancel"));
            Assert.Equal(DialogResult.Cancel, r);
            Assert.Equal("", value);
        }

        [Fact]
        public void FrmResults_LoadStringShowsText()
        {
            using (var f = new frmResults())
            {
                f.Show();
                f.LoadString("Error Number: 3\nbad leader");
                Assert.Equal("Error Number: 3\nbad leader", f.rEdit.Text);
            }
        }

        [Fact]
        public void FrmResults_LogIconOpensLogWrittenSoFar()
        {
            string path = Path.GetTempFileName();
            using (var writer = new StreamWriter(path, false, Encoding.UTF8))
            using (var f = new frmResults())
            {
                writer.WriteLine("Run Task: Start");
                f.logfilehandle = writer;
                f.log_file_path = path;
                f.pEncoding = Encoding.UTF8;
                // The log icon is made visible here so the click below reaches a shown control.
                f.pic_log.Visible = true;
                f.Show();
                // Result windows an earlier test class left open are not this one's log.
                var before = Application.OpenForms.OfType<frmResults>().ToList();

                // A click on the log icon, as the mouse gives it.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(f.pic_log, new object[] { EventArgs.Empty });

                // The click opens a new results form, and Single over forms not in before isolates
                // it; it fails if none or two were opened.
                var log = Application.OpenForms.OfType<frmResults>().Single(x => !before.Contains(x));
                // Only the one WriteLine has been made so far, so the expected text is that line
                // plus the Environment.NewLine that StreamWriter appends; the writer itself stays
                // open until the using block ends.
                Assert.Equal("Run Task: Start" + Environment.NewLine, log.rEdit.Text);
                // Closing the log window keeps it out of the OpenForms scans of later tests.
                log.Close();
            }
            // The file is deleted only after both using blocks have closed the writer, because an
            // open handle would block the delete.
            File.Delete(path);
        }

        [Fact]
        public void FrmStatus_CancelRaisesUpdateStatus()
        {
            using (var f = new frmStatus())
            {
                bool cancelled = false;
                f.UpdateStatus += new ProcessedRecord((s, e) => cancelled = true);
                // The cancel button is made visible first because PerformClick does nothing on a
                // control that cannot be selected.
                f.cmdCancel.Visible = true;
                f.Show();
                f.cmdCancel.PerformClick();
                Assert.True(cancelled);
            }
        }

        [Fact]
        public void FrmOverwrite_ButtonsGiveTheResultsCallersRead()
        {
            // Each button must give a distinct result: Append is Yes, Overwrite is OK, Standard is
            // Ignore and Change Location is Cancel. A fresh dialog is created for each case.
            Assert.Equal(DialogResult.Yes, Drive(() => new frmOverwrite().ShowDialog(), d => Click(d, "Append")));
            Assert.Equal(DialogResult.OK, Drive(() => new frmOverwrite().ShowDialog(), d => Click(d, "Overwrite")));
            Assert.Equal(DialogResult.Ignore, Drive(() => new frmOverwrite().ShowDialog(), d => Click(d, "Standard")));
            Assert.Equal(DialogResult.Cancel, Drive(() => new frmOverwrite().ShowDialog(), d => Click(d, "Change Location")));
        }

        [Fact]
        public void OclcAgree_AgreeIsYesAndDeclineIsNo()
        {
            // Agree must come back as Yes and decline as No.
            Assert.Equal(DialogResult.Yes, Drive(() => new oclc_agree().ShowDialog(), d => Click(d, "I Agree")));
            Assert.Equal(DialogResult.No, Drive(() => new oclc_agree().ShowDialog(), d => Click(d, "I Do Not Agree")));
        }

        [Fact]
        public void RichTextExtensions_ClearAllFormattingKeepsSelection()
        {
            using (var box = new RichTextBox())
            {
                box.Text = "=LDR  00000nam\n=245  10$aTitle";
                box.Select(0, 4);
                box.SelectionColor = Color.Red;
                // The selection is moved off the red text so the test can check that the caret
                // range 6,3 is put back afterwards.
                box.Select(6, 3);

                box.ClearAllFormatting(new Font(FontFamily.GenericMonospace, 10));

                Assert.Equal(6, box.SelectionStart);
                Assert.Equal(3, box.SelectionLength);
                box.Select(0, 4);
                // ARGB values are compared because Color equality also compares names, so a named
                // and an unnamed colour with the same channels would differ.
                Assert.Equal(box.ForeColor.ToArgb(), box.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void RichEdit80_HighlightFollowsCaretLine()
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            using (var f = new Form { StartPosition = FormStartPosition.Manual, ClientSize = new Size(300, 120) })
            {
                // Offsets of 320 and 160 exceed the 300 by 120 client area, so the window sits
                // fully on the primary screen where CopyFromScreen can read it.
                f.Location = new Point(screen.Right - 320, screen.Bottom - 160);
                var box = new RichEdit80 { Dock = DockStyle.Fill, Text = "=LDR  00000nam\n=001  123\n=245  10$aTitle" };
                f.Controls.Add(box);
                box.HighlightColor = Color.Red;
                box.ShouldHighlightLine = true;
                f.Show();

                Func<int, Color> pixelRightOfLine = index =>
                {
                    // Pumping messages for about 200 ms lets the highlight repaint before the
                    // screen is sampled.
                    for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(20); }
                    // An x of 250 lies right of the text on every short line, and a y of 3 pixels
                    // below the line's top lands inside that line's band.
                    Point p = box.PointToScreen(new Point(250, box.GetPositionFromCharIndex(index).Y + 3));
                    using (var bmp = new Bitmap(1, 1))
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.CopyFromScreen(p, Point.Empty, new Size(1, 1));
                        return bmp.GetPixel(0, 0);
                    }
                };

                // The first line "=LDR  00000nam" is 14 characters, its newline is index 14, and
                // the second line starts at 15, so index 17 puts the caret on the second line.
                box.Select(17, 0);
                Color onCaretLine = pixelRightOfLine(17);
                Color onFirstLine = pixelRightOfLine(0);
                // Shading shows as R well above G; the 50 margin allows for blending. The unshaded
                // first line is expected to have equal R and G.
                Assert.True(onCaretLine.R > onCaretLine.G + 50, "caret line shaded: " + onCaretLine);
                Assert.Equal(onFirstLine.R, onFirstLine.G);

                box.Select(0, 0);
                onFirstLine = pixelRightOfLine(0);
                Assert.True(onFirstLine.R > onFirstLine.G + 50, "shade moved to the first line: " + onFirstLine);
            }
        }

        [Fact]
        public void ClsHttpConnect_GetsPageWithUserAgent()
        {
            int port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                string agent = null;
                Task server = Task.Run(() =>
                {
                    // GetContext blocks until exactly one request arrives, so the server answers
                    // once and the task then ends.
                    HttpListenerContext ctx = listener.GetContext();
                    agent = ctx.Request.UserAgent;
                    // The non-ASCII é together with the utf-8 charset checks that the body is
                    // decoded as UTF-8.
                    byte[] body = Encoding.UTF8.GetBytes("7.2.1\nUpdated: 2020-01-01 é");
                    ctx.Response.ContentType = "text/plain; charset=utf-8";
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                });

                string s = new clsHttpConnect().GetUrlString("http://127.0.0.1:" + port + "/update7.php?version=1", "MarcEdit 7.2", null).Result;

                // Waiting for the server task before the asserts ensures agent has been set; if
                // the task does not finish in 5000 ms, agent may still be null and the assert
                // fails.
                server.Wait(5000);
                Assert.Equal("7.2.1\nUpdated: 2020-01-01 é", s);
                Assert.Equal("MarcEdit 7.2", agent);
            }
        }

        [Fact]
        public void ClsHttpConnect_ErrorStatusThrowsOnResult()
        {
            int port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                });

                // Reading Result on a faulted task throws the failure wrapped in
                // AggregateException, which is what this asserts.
                Assert.Throws<AggregateException>(() => new clsHttpConnect().GetUrlString("http://127.0.0.1:" + port + "/missing", "MarcEdit 7.2", null).Result);
                server.Wait(5000);
            }
        }

        [Fact]
        public void Sockets_SendsRecordAndReadsReceipt()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            byte[] received = null;
            Task server = Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    NetworkStream ns = c.GetStream();
                    var ms = new MemoryStream();
                    int b;
                    // The server reads one byte at a time and stops at the first 0x1D or when the
                    // client closes, keeping the 0x1D byte in what it records.
                    while ((b = ns.ReadByte()) != -1)
                    {
                        ms.WriteByte((byte)b);
                        if (b == 0x1D)
                            break;
                    }
                    received = ms.ToArray();
                    byte[] ack = Encoding.ASCII.GetBytes("OK 1 record loaded");
                    ns.Write(ack, 0, ack.Length);
                }
            });

            var so = new Sockets();
            // A non-null client shows the connection was made within the 5000 timeout.
            TcpClient client = so.Socket_Open("127.0.0.1", port, 5000);
            Assert.NotNull(client);
            string reply;
            bool sent = so.Socket_Send(client, "00026nam\u001E=245 Caf\u00e9\u001D", true, out reply);
            so.Socket_Close(client);
            server.Wait(5000);
            // The listener is stopped only after the server task has finished with its accepted
            // client.
            listener.Stop();

            Assert.True(sent);
            Assert.Equal("OK 1 record loaded", reply);
            // The é must go out as the single byte it has in code page 1252, not as UTF-8's two
            // bytes, and the trailing 0x1D must arrive as the last byte.
            Assert.Equal(Encoding.GetEncoding(1252).GetBytes("00026nam\u001E=245 Caf\u00e9\u001D"), received);
        }

        [Fact]
        public void Sockets_OpenToClosedPortGivesNull()
        {
            // FreePort has just released its port and nothing listens there, so the connection is
            // refused and Socket_Open is expected to return null rather than throw.
            Assert.Null(new Sockets().Socket_Open("127.0.0.1", FreePort(), 2000));
        }
    }
}
