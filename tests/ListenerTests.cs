using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App;
using AppUi;
using Xunit;
using Encodings = App.Shared.Encodings;
using MainForm = AppUi.MainForm;

// RecordTree keeps its separators in one static array, so parses must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The listener (002): its MLLP server, reply template, frame reader and message buffer.
    /// </summary>
    public class ListenerTests
    {
        private static byte[] Frame(string message)
        {
            return Encoding.ASCII.GetBytes("\v" + message + "\u001c\r");
        }

        private static byte[] ReadAck(NetworkStream stream)
        {
            List<byte> ack = new List<byte>();
            while (ack.Count < 2 || ack[ack.Count - 2] != 0x1c || ack[ack.Count - 1] != 0x0d)
            {
                int b = stream.ReadByte();
                if (b < 0) break;
                ack.Add((byte)b);
            }
            return ack.ToArray();
        }

        private static string ControlId(byte[] ack)
        {
            string text = Encodings.Hl7().GetString(ack, 1, ack.Length - 3);
            return new RecordTree(text.ToCharArray()).FindEntry("MSA", 1).GetChildAt(2).Label();
        }

        /// <summary>
        /// The connections list, each row as its group and its received count.
        /// </summary>
        private static string[] Rows(MainForm form)
        {
            ListView list = (ListView)typeof(MainForm).GetField("lvAuditHistory", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return (string[])form.Invoke(new Func<string[]>(() => list.Items.Cast<ListViewItem>().Select(item => item.Group.Header + " " + item.SubItems[2].Text).ToArray()));
        }

        // The listener's window subscribes to the shared log for good: one window a test run.
        [Fact]
        public void TwoMessagesOnOneConnectionGetTheirAcksAndAreKept()
        {
            MainForm form = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            ManualResetEvent closed = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                form = new MainForm();
                form.Load += (s, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(20000));
            MainPresenter presenter = (MainPresenter)typeof(MainForm).GetField("presenter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Assert.True((bool)form.Invoke(new Func<bool>(() => presenter.TryStart(port))));
            TcpClient open = null;
            try
            {
                string first = CoreTests.Message("LIS0001", "Doe"), second = CoreTests.Message("LIS0002", "Roe");
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    // Both frames in one write: the listener must answer each.
                    byte[] both = new byte[Frame(first).Length + Frame(second).Length];
                    Frame(first).CopyTo(both, 0);
                    Frame(second).CopyTo(both, Frame(first).Length);
                    stream.Write(both, 0, both.Length);
                    Assert.True(ControlId(ReadAck(stream)) == "LIS0001");
                    Assert.True(ControlId(ReadAck(stream)) == "LIS0002");
                    // The window must outlive the connection: its close is shown in the status bar.
                    App.Shared.Logger.Instance().Shown += text => closed.Set();
                }
                Assert.True(closed.WaitOne(10000));
                MessageBuffer model = presenter.GetModel();
                for (int i = 0; i < 100 && model.Count < 2; i++) Thread.Sleep(50);
                Assert.Equal(2, model.Count);
                Assert.Equal(second, new string(model.GetCurrent()));
                Assert.Equal(2, presenter.GetPosition());
                // The connection that closed itself is listed as disconnected, with its count.
                string[] disconnected = { Strings.StringTable.GetString172() + " 2" };
                for (int i = 0; i < 100 && !Rows(form).SequenceEqual(disconnected); i++) Thread.Sleep(50);
                Assert.Equal(disconnected, Rows(form));

                // Clients that reset as soon as they connect: the next client still gets its ACK.
                for (int i = 0; i < 30; i++)
                {
                    TcpClient reset = new TcpClient("127.0.0.1", port);
                    reset.LingerState = new LingerOption(true, 0);
                    reset.Close();
                }
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    client.GetStream().ReadTimeout = 10000;
                    client.GetStream().Write(Frame(first), 0, Frame(first).Length);
                    Assert.True(ControlId(ReadAck(client.GetStream())) == "LIS0001");
                }

                // A server disposed without Start, and one disposed while listening without Stop.
                form.Invoke(new Action(() => new TcpServer(presenter).Dispose()));
                TcpServer other = (TcpServer)form.Invoke(new Func<TcpServer>(() => new TcpServer(presenter)));
                probe.Start();
                int otherPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                form.Invoke(new Action(() => other.Start(otherPort)));
                Assert.True(other.IsRunning());
                other.Dispose();
                // Its pending accept ends on a pool thread.
                Thread.Sleep(500);
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", otherPort));

                // A client still connected when the window goes: its watch thread finds no window.
                open = new TcpClient("127.0.0.1", port);
                open.GetStream().Write(Frame(first), 0, Frame(first).Length);
                ReadAck(open.GetStream());
            }
            finally
            {
                form.Invoke(new Action(() => { presenter.Stop(); form.Dispose(); }));
                ui.Join(10000);
                Thread.Sleep(1000);
                open?.Close();
            }
        }

        [Fact]
        public void AckTemplateCarriesTheControlIdAndTheTime()
        {
            DateTime before = DateTime.Now;
            string ack = ResponseTemplate.RenderTemplate(new RecordTree(CoreTests.Message("TPL0001", "Doe").ToCharArray()), new AboutBox());
            DateTime after = DateTime.Now;
            RecordTree reply = new RecordTree(ack.ToCharArray());
            Assert.True(reply.FindEntry("MSH", 1) != null);
            Assert.True(reply.FindEntry("MSA", 1).GetChildAt(2).Label() == "TPL0001");
            Assert.True(ack.Contains(before.ToString(Strings.StringTable.GetString28())) || ack.Contains(after.ToString(Strings.StringTable.GetString28())));
            Assert.False(ack.Contains(Strings.StringTable.GetString30()) || ack.Contains(Strings.StringTable.GetString31()));
        }

        [Fact]
        public void WriteToFramesEveryMessage()
        {
            MessageBuffer buffer = new MessageBuffer();
            buffer.Append(new List<char[]> { "MSH|A\rPID|1".ToCharArray(), "MSH|B\r".ToCharArray() });
            MemoryStream stream = new MemoryStream();
            buffer.WriteTo(stream);
            Assert.Equal("\vMSH|A\rPID|1\u001c\r\vMSH|B\r\u001c\r", Encodings.Hl7().GetString(stream.ToArray()));
        }

        [Fact]
        public void MessageBufferWithNoMessageOrAfterClearAnswersTheLatest()
        {
            MessageBuffer buffer = new MessageBuffer();
            // Going back with no message received keeps the latest, which is none.
            buffer.SetIndex(-1);
            Assert.Null(buffer.GetCurrent());
            Assert.Equal(-1, buffer.GetIndex());

            // Clear while an older message is selected.
            buffer.Append(new List<char[]> { "MSH|A\r".ToCharArray(), "MSH|B\r".ToCharArray() });
            buffer.SetIndex(0);
            buffer.Clear();
            Assert.Null(buffer.GetCurrent());
        }

        private static int Feed(FrameReader reader, string bytes, int start = 0)
        {
            Encoding.ASCII.GetBytes(bytes).CopyTo(reader.readBuffer, 0);
            return reader.Feed(start, bytes.Length);
        }

        [Fact]
        public void FrameReaderJoinsSplitFramesKeepsStrayFsAndStopsAfterEachFrame()
        {
            FrameReader reader = new FrameReader();
            // Noise before VT is skipped; a frame split across two reads is joined.
            Feed(reader, "xx\vMSH|1\u001cA");
            Assert.Null(reader.TakeFrame());
            Assert.Equal(2, Feed(reader, "\u001c\r\vMSH|2\u001c\r"));
            // FS not followed by CR is data.
            Assert.Equal("MSH|1\u001cA", new string(reader.TakeFrame()));

            // The next frame of the same read is read from where the first one ended.
            reader.SetState(FrameReader.ReadState.Idle);
            Assert.Equal(10, Feed(reader, "\u001c\r\vMSH|2\u001c\r", 2));
            Assert.Equal("MSH|2", new string(reader.TakeFrame()));
        }
    }
}
