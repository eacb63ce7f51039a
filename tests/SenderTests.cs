/*
 * Drives the sender end to end against a local MLLP peer. Messages are loaded into a Selection, a
 * MessageSender sends the chosen range on its own thread, and afterwards the test checks each
 * entry's category, its reply and the run statistics. StartPeer answers each frame through a
 * callback, so one helper covers accepted, rejected and unanswered messages. Cancellation is
 * shared through Selection.IsCancelled, which a test sets while Run is waiting. Further tests
 * cover range enumeration, element paths, edit and undo, the statistics text and the saved
 * destination list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using App;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sender's jobs, through Selection, MessageSender and the settings as its window joins them.
    /// </summary>
    public class SenderTests
    {
        /// <summary>
        /// Two variants of CoreTests.Adt that differ in control ID (A1, A2) and family name, so the
        /// peer and the assertions can tell them apart.
        /// </summary>
        private static readonly string Doe = CoreTests.Message("A1", "Doe");
        private static readonly string Roe = CoreTests.Message("A2", "Roe");

        /// <summary>
        /// Loads messages the way the window polls a read job: until it is empty, then once more.
        /// </summary>
        private static Selection Load(params string[] messages)
        {
            Selection selection = new Selection();
            // TextReadJob reads from one string rather than from files; the joined messages carry
            // no frame bytes.
            IChunkBuffer job = new TextReadJob(string.Concat(messages));
            job.Start();
            bool done;
            do
            {
                // done is read before LoadMessages, so after the job reports empty one more load
                // still runs and picks up chunks produced between polls.
                done = job.IsEmpty();
                selection.LoadMessages(job);
                Thread.Sleep(5);
            } while (!done);
            return selection;
        }

        /// <summary>
        /// An MLLP peer on the loopback address and a free port: it keeps each framed message and
        /// sends back what answer gives for it, or nothing when that is null.
        /// </summary>
        private static int StartPeer(Func<string, string> answer, List<string> received)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint once
            // the listener has started.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                // Only one client is accepted. When that connection closes, ReadByte returns -1,
                // the loop ends and the listener is stopped.
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StringBuilder frame = new StringBuilder();
                    int value;
                    while ((value = stream.ReadByte()) >= 0)
                    {
                        // 0x0b opens a frame and discards anything read before it.
                        if (value == 0x0b)
                        {
                            frame.Clear();
                        }
                        else if (value == 0x1c)
                        {
                            // The byte after 0x1c is taken as the frame's trailing \r and dropped
                            // before the frame is recorded.
                            stream.ReadByte();
                            // received is shared with the test thread, hence the lock.
                            lock (received) received.Add(frame.ToString());
                            string reply = answer(frame.ToString());
                            if (reply != null)
                            {
                                // The reply goes back in the same framing, \v reply \x1c\r,
                                // encoded one byte per character.
                                byte[] bytes = Encoding.GetEncoding("iso-8859-1").GetBytes("\v" + reply + "\x1c\r");
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                        else
                        {
                            // Each byte becomes the char with the same code, which matches
                            // ISO-8859-1 as the test files use.
                            frame.Append((char)value);
                        }
                    }
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private static string Ack(string message, string code)
        {
            // Splitting on '|' puts "MSH" at 0 and the encoding characters at 1, so index 9 is
            // MSH-10; for Doe it is "A1".
            string id = message.Split('\r')[0].Split('|')[9];
            // The ACK carries "R" + id as its own control ID, the given code in MSA-1 and the
            // original ID in MSA-2, which the tests read back.
            return "MSH|^~\\&|RCV|FAC|SND|FAC|20260101||ACK|R" + id + "|P|2.5\rMSA|" + code + "|" + id + "\r";
        }

        /// <summary>
        /// Starts a run as the Send button does: destination, cancel flag cleared, notifications
        /// to a handler, Run on its own thread.
        /// </summary>
        private static Thread Send(Selection selection, int port, int timeout, List<string> notes)
        {
            // The argument order matches the accessors checked in CoreTests: title, host, port,
            // wait for acknowledgement, timeout, stop on failure.
            selection.Destination(new EntryRecord("Peer", IPAddress.Loopback.ToString(), port, true, timeout, false));
            // Clearing the flag first means Run starts uncancelled.
            selection.IsCancelled(false);
            MessageSender sender = new MessageSender(selection);
            // Notifications land in notes, and the tests read notes only after Join returns.
            sender.AddHandler(notes.Add);
            Thread run = new Thread(sender.Run);
            run.Start();
            return run;
        }

        [Fact]
        public void SentMessagesTakeTheCategoryAndReplyOfTheirAcknowledgement()
        {
            List<string> received = new List<string>();
            List<string> notes = new List<string>();
            // Roe gets AE and every other message AA, so one run yields one pass and one failure.
            int port = StartPeer(m => Ack(m, m.Contains("Roe") ? "AE" : "AA"), received);
            Selection selection = Load(Doe, Roe);
            // EndIndex(1) widens the range from the default start 0 to cover both messages.
            selection.EndIndex(1);
            // Join with a 10-second limit turns a hung run into a failed assertion instead of a
            // stuck test.
            Assert.True(Send(selection, port, 5, notes).Join(10000));

            Assert.Equal(new[] { Doe, Roe }, received);
            TreeBuilder first = selection.GetOrCreateEntry(0);
            TreeBuilder second = selection.GetOrCreateEntry(1);
            Assert.Equal(Selection.EntryKind.Passed, first.Category());
            Assert.Equal(Selection.EntryKind.Failed, second.Category());
            // Reply() is the parsed ACK: MSA-2 of the first reply holds the echoed ID A1, and
            // MSA-1 of the second holds AE.
            Assert.Equal("A1", first.Reply().FindEntry("MSA", 1).GetChildAt(2).Label());
            Assert.Equal("AE", second.Reply().FindEntry("MSA", 1).GetChildAt(1).Label());
            // Both answers count as acknowledged, and AE counts as failed.
            Assert.Contains("Loaded: 2   Recorded: 2   Acknowledged: 2 (1 passed, 1 failed)", selection.GetStatisticsText());
            Assert.Empty(notes);
        }

        [Fact]
        public void StopBlocksTheMessageAwaitingItsReplyAndEndsTheRun()
        {
            List<string> received = new List<string>();
            List<string> notes = new List<string>();
            // This peer records frames but never answers.
            int port = StartPeer(m => null, received);
            Selection selection = Load(Doe, Roe);
            selection.EndIndex(1);
            Thread run = Send(selection, port, 30, notes);
            // Waits up to 500 × 10 ms for the first frame to reach the peer, so the cancellation
            // lands while Run awaits its reply.
            for (int i = 0; i < 500 && received.Count == 0; i++) Thread.Sleep(10);
            // Setting the flag ends the run. The waiting message becomes Blocked, counted as
            // stopped, and the unsent second message stays Idle.
            selection.IsCancelled(true);
            Assert.True(run.Join(5000));

            Assert.Single(received);
            Assert.Equal(Selection.EntryKind.Blocked, selection.GetOrCreateEntry(0).Category());
            Assert.Equal(Selection.EntryKind.Idle, selection.GetOrCreateEntry(1).Category());
            Assert.Contains("(1 stopped, 0 timed out", selection.GetStatisticsText());
        }

        [Fact]
        public void AMissingReplyTimesOutWithANotificationAndEndsTheRun()
        {
            List<string> received = new List<string>();
            List<string> notes = new List<string>();
            int port = StartPeer(m => null, received);
            Selection selection = Load(Doe, Roe);
            selection.EndIndex(1);
            // With timeout 1 the run has to end on its own, before Join's 10-second limit.
            Assert.True(Send(selection, port, 1, notes).Join(10000));

            Assert.Single(received);
            // The timed-out message becomes Skipped, and the run ends without sending the second
            // message, which stays Idle.
            Assert.Equal(Selection.EntryKind.Skipped, selection.GetOrCreateEntry(0).Category());
            Assert.Equal(Selection.EntryKind.Idle, selection.GetOrCreateEntry(1).Category());
            // Exactly one notification is raised, carrying the text StringTable.Text236 returns.
            Assert.Equal(new[] { TextResources.StringTable.Text236() }, notes);
        }

        [Fact]
        public void TheRangeEnumeratesFromStartToEndInclusiveMovingTheCurrentEntry()
        {
            // Four messages are loaded. With no range set, the selection covers only the current
            // entry, index 0.
            Selection selection = Load(Doe, Roe, CoreTests.Message("A3", "Poe"), CoreTests.Message("A4", "Fox"));
            Assert.Equal(0, selection.Current().Index());
            Assert.Equal(1, selection.SelectedCount());
            selection.StartIndex(1);
            selection.EndIndex(2);

            // The selected count is End - Start + 1 = 2 - 1 + 1 = 2. Enumeration yields indexes 1
            // and 2, and setting EndIndex also moves Current to 2.
            Assert.Equal(2, selection.SelectedCount());
            Assert.Equal(new[] { 1, 2 }, selection.Select(item => item.Index()).ToArray());
            Assert.Equal(2, selection.Current().Index());
            // Summary numbers from 1, so indexes 1 to 2 read as messages 2 to 3.
            Assert.Equal("Messages 2 to 3, selected: 2", selection.Summary());

            // Before a first load, and after Clear, nothing is enumerated.
            selection.Reset();
            // After Reset the selection is empty, so enumerating it yields nothing.
            Assert.Empty(selection);
        }

        [Fact]
        public void AnEditedMessageIsKeptUncountedAndUndoRestoresIt()
        {
            Selection selection = Load(Doe, Roe);
            TreeBuilder entry = selection.Current();
            // The edit is added as a reversible step on the entry's path; Initialize and
            // StoreEntry then keep it on the entry.
            entry.Path().AddStep(new Pipeline.TextReplaceStep(entry, CoreTests.Message("A1", "Zoe").ToCharArray()));
            entry.Path().Initialize();
            selection.StoreEntry(entry);
            selection.MoveTo(1);
            // Moving away and back must return the same stored entry object with the edited text,
            // not rebuild it from the loaded message.
            selection.MoveTo(0);

            Assert.Same(entry, selection.Current());
            Assert.Equal(CoreTests.Message("A1", "Zoe"), selection.Current().Message().BuildText());
            // No message was sent, so Recorded stays 0 even though the entry changed.
            Assert.Equal("Loaded: 2   Recorded: 0", selection.GetStatisticsText());
            IList<Pipeline.IReversibleStep> steps = entry.Path().Steps();
            // Reverting the last step puts back the original Doe text.
            steps[steps.Count - 1].Revert();
            Assert.Equal(Doe, new string(entry.MessageText()));
        }

        [Fact]
        public void ElementPathsAreNumberedAsHl7FieldsRepetitionsAndComponents()
        {
            Selection selection = Load(Doe);
            // The offset one past the J lands in PID-5, Doe^John^Q, at repetition 1 and component
            // 2.
            selection.SelectAt(Doe.IndexOf("John") + 1);
            // path is fetched once, and the later selections update this same Pipeline, which the
            // following assertions read through it.
            Pipeline path = selection.Current().Path();
            Assert.Equal(new[] { "5", "1", "2" }, new[] { path.Field().Number(), path.Repetition().Number(), path.Component().Number() });

            selection.SelectAt(Doe.IndexOf("ADT"));
            Assert.Equal("MSH", path.Segment().Name());
            Assert.Equal("9", path.Field().Number());
            // Field 9 of MSH is ADT^A01, with the field separator counted as field 1, as in
            // CoreTests.
            Assert.Equal("ADT^A01", path.Field().Text());

            // Selecting by name, field and component: PID-3 is 12345^^^HOSP, whose components 2
            // and 3 are empty, so component 4 is HOSP.
            selection.SelectByName("PID[1]");
            selection.SelectField(3);
            selection.SelectComponent(4);
            Assert.Equal("HOSP", path.Component().Text());
        }

        [Fact]
        public void StatisticsCountEachOutcomeAndAverageTheAcknowledgedTimes()
        {
            RunStatistics statistics = new RunStatistics();
            // Each outcome is recorded once; Passed takes 30 s and every other outcome 150 s.
            foreach (Selection.EntryKind kind in new[] { Selection.EntryKind.Passed, Selection.EntryKind.Failed, Selection.EntryKind.Skipped, Selection.EntryKind.Ignored, Selection.EntryKind.Blocked, Selection.EntryKind.Queued })
            {
                TreeBuilder entry = new TreeBuilder();
                entry.Category(kind);
                entry.Duration(TimeSpan.FromSeconds(kind == Selection.EntryKind.Passed ? 30 : 150));
                statistics.Record(entry);
            }
            // Only Passed and Failed count as acknowledged, so the average is (30 + 150) / 2 = 90
            // s. Blocked and Skipped give stopped and timed out, as the tests above show, and
            // Ignored gives not awaited. Queued counts only toward Recorded 6. Loaded stays 0
            // because no Selection feeds this instance.
            Assert.Equal("Loaded: 0   Recorded: 6   Acknowledged: 2 (1 passed, 1 failed), average 90 s   Not acknowledged: 3 (1 stopped, 1 timed out, 1 not awaited)", statistics.ToString());

            // Clear starts the counts again.
            Selection selection = Load(Doe, Roe);
            // Reset also zeroes the statistics, Loaded included.
            selection.Reset();
            Assert.Equal("Loaded: 0   Recorded: 0", selection.GetStatisticsText());
        }

        [Fact]
        public void DestinationsAreKeptNewestFirstWithoutRepeatingAName()
        {
            EntryRecord lab = new EntryRecord("Lab", IPAddress.Loopback.ToString(), 2575, true, 30, false);
            EntryRecord ward = new EntryRecord("Ward", "localhost", 2576, false, 5, true);
            // SaveDestinations returns the list it saved, so the calls chain: lab and then ward
            // are saved, then lab again on a freshly loaded list.
            MainForm.SaveDestinations(ward, MainForm.SaveDestinations(lab, MainForm.LoadDestinations()));
            MainForm.SaveDestinations(lab, MainForm.LoadDestinations());

            List<EntryRecord> kept = MainForm.LoadDestinations();
            // Saving lab again moves it to the front and drops its older entry, so lab precedes
            // ward and appears only once.
            Assert.Equal(new[] { lab.Serialize(), ward.Serialize() }, kept.Take(2).Select(d => d.Serialize()));
            Assert.Single(kept, d => d.Title() == "Lab");
        }
    }
}
