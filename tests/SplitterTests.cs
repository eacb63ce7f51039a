/*
 * Exercises the log splitter end to end. It loads plain and framed files into a DocumentSession,
 * filters each page by segment, field and component, and checks what every page keeps, inverts,
 * resets and writes back out. Helpers build the fixtures: Framed wraps messages, Load reads files
 * and waits for every scan to end, Filter builds a one-condition filter, and Run applies a filter
 * to a single page on the calling thread. The session and history tests poll the session until its
 * background reads or searches finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using App.Buffers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The splitter's jobs through its own classes, joined as its MainForm joins them.
    /// </summary>
    public class SplitterTests
    {
        /// <summary>
        /// Wraps each message in a vertical tab before it and a file separator plus carriage return
        /// after it, the MLLP frame used around HL7 messages, so a framed log is just these
        /// wrappers laid end to end.
        /// </summary>
        private static string Framed(params string[] messages)
        {
            return string.Concat(messages.Select(m => "\v" + m + "\x1c\r"));
        }

        /// <summary>
        /// Adds and reads the files the way the files worker does, and waits until every read ends.
        /// </summary>
        private static DocumentSession Load(params string[] paths)
        {
            DocumentSession session = new DocumentSession(new MainForm.FormBinder(new MainForm()), new AboutDialog());
            foreach (string path in paths)
            {
                AudioFile log = new AudioFile(path);
                session.AddPage(log);
                // The page is added to the session before its scan starts, and is marked not
                // loaded before the scan begins.
                log.SetLoaded(false);
                // The wait below polls every 10 ms with no timeout, so a scan that never ends
                // hangs the test rather than failing it.
                log.StartScan();
            }
            while (session.HasLoadingPages()) Thread.Sleep(10);
            return session;
        }

        private static LineRecord Filter(string code, int field, int component, string value, bool include)
        {
            LineRecord filter = new LineRecord();
            // The fixed arguments 1, "" and false are the state each test starts from;
            // TheSecondConditionMustHoldToo switches the second condition on afterwards through
            // setters.
            filter.Load(code, field, component, value, 1, "", false, include);
            return filter;
        }

        /// <summary>
        /// Runs one filter over the messages as a search thread does; returns what the file keeps.
        /// </summary>
        private static List<string> Run(LineRecord filter, LibraryItem status, params string[] messages)
        {
            AudioFile page = new AudioFile("run.log");
            page.SetChunks(messages.Select(m => m.ToCharArray()).ToList());
            // Open and Run execute synchronously here, so the page's chunks are already filtered
            // when they are read back.
            filter.Open(page, status).Run();
            return page.GetChunks().Select(c => new string(c)).ToList();
        }

        private static List<string> Run(LineRecord filter, params string[] messages)
        {
            // A fresh LibraryItem for each call keeps scan and accept counts from carrying over
            // between runs.
            return Run(filter, new LibraryItem(filter), messages);
        }

        /// <summary>
        /// Three messages that differ in control ID and family name; all three share the given name
        /// John.
        /// </summary>
        private static readonly string Doe = CoreTests.Message("M1", "Doe");
        private static readonly string Roe = CoreTests.Message("M2", "Roe");
        private static readonly string Poe = CoreTests.Message("M3", "Poe");

        [Fact]
        public void PlainAndFramedLogsLoadWithTheirCountsAndKeepEveryMessage()
        {
            string plain = CoreTests.WriteFile((Doe + Roe).Replace("\r", "\r\n"));
            string framed = CoreTests.WriteFile(Framed(Doe, Roe, Poe));
            DocumentSession session = Load(plain, framed);

            // The plain file uses CRLF line ends, and it still splits into 2 messages; the framed
            // file splits into 3, for totals of 5.
            Assert.Equal(new[] { 2, 3 }, session.Pages().Select(p => p.Results().Count));
            Assert.Equal(5, session.TotalEntryCount());
            Assert.Equal(5, session.TotalBlockCount());
            // The third chunk equals Poe exactly, so the frame bytes are stripped on load.
            Assert.Equal(Poe, new string(session.Pages()[1].GetChunks()[2]));
        }

        [Fact]
        public void ApplyingAFilterKeepsItsMatchesAndSelectAndExcludeChangeWhatIsKept()
        {
            DocumentSession session = Load(CoreTests.WriteFile(Doe + Roe + Poe), CoreTests.WriteFile(Framed(Roe, Doe)));
            // Lower-case "doe" still matches Doe, so matching ignores case.
            session.SetCurrent(Filter("pid", 5, 1, "doe", true));
            session.ApplyFilter();
            while (session.HasSearchingPages()) Thread.Sleep(10);

            Assert.Equal(new[] { 1, 1 }, session.Pages().Select(p => p.GetChunks().Count));
            Assert.Equal(Doe, new string(session.Pages()[1].GetChunks()[0]));
            session.RefreshAll();
            // Page 0 read 3 messages and kept only Doe.
            Assert.Equal("3 read, 1 kept", session.Pages()[0].GetListItem().SubItems[1].Text);

            session.InvertAllChunks();
            // Inverting swaps kept and dropped: 3 - 1 = 2 on the first page and 2 - 1 = 1 on the
            // second. Resetting restores every read message.
            Assert.Equal(new[] { 2, 1 }, session.Pages().Select(p => p.GetChunks().Count));
            session.ResetAllChunks();
            Assert.Equal(new[] { 3, 2 }, session.Pages().Select(p => p.GetChunks().Count));
        }

        [Fact]
        public void ApplyFilterClickedAgainWhileTheFilterRunsDoesNotThrow()
        {
            MainForm form = new MainForm();
            // The handlers are private, so reflection calls them just as the form's events would.
            MethodInfo load = typeof(MainForm).GetMethod("MainForm_Load", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo apply = typeof(MainForm).GetMethod("ApplyFilter_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            load.Invoke(form, new object[] { form, EventArgs.Empty });
            // No message loop runs here, so the first run is still busy at the second click.
            apply.Invoke(form, new object[] { form, EventArgs.Empty });
            apply.Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void KeptMessagesAreWrittenFramed()
        {
            DocumentSession session = Load(CoreTests.WriteFile(Doe + Roe), CoreTests.WriteFile(Framed(Poe)));
            MemoryStream stream = new MemoryStream();
            session.WriteBlocks(stream);
            // Messages from the plain file come out framed too, with every page's kept messages in
            // page order.
            Assert.Equal(Framed(Doe, Roe, Poe), Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Fact]
        public void MovePagesPutsTheSelectionAfterTheTarget()
        {
            DocumentSession session = new DocumentSession(new MainForm.FormBinder(new MainForm()), new AboutDialog());
            foreach (string name in new[] { "a", "b", "c", "d" }) session.AddPage(new AudioFile(name + ".log"));
            // With a and c removed, b d remains; the selection is inserted after b, giving b a c
            // d.
            session.MovePages(new List<int> { 0, 2 }, 1);
            Assert.Equal("b a c d", string.Join(" ", session.Pages().Select(p => Path.GetFileNameWithoutExtension(p.File().Name))));
            // d is then placed after b, the entry at index 0.
            session.MovePages(new List<int> { 3 }, 0);
            Assert.Equal("b d a c", string.Join(" ", session.Pages().Select(p => Path.GetFileNameWithoutExtension(p.File().Name))));
        }

        [Fact]
        public void FilterHistoryKeepsTenNewestFirstWithoutDuplicates()
        {
            // Eleven entries overflow the ten-entry history, so Name0 falls out, along with
            // anything left by earlier runs. Even i sets include.
            for (int i = 0; i < 11; i++) TrackLoader.AddToHistory(Filter("PID", 5, 1, "Name" + i, i % 2 == 0));
            // Adding Name3 again moves it to the front instead of adding a second copy.
            List<LineRecord> history = TrackLoader.AddToHistory(Filter("PID", 5, 1, "Name3", false));

            string[] expected = new[] { 3, 10, 9, 8, 7, 6, 5, 4, 2, 1 }.Select(i => "Name" + i).ToArray();
            Assert.Equal(expected, history.Select(r => r.Value()));
            List<LineRecord> loaded = TrackLoader.LoadHistory();
            // Reloading gives the same order and summaries, so the history persists between calls.
            Assert.Equal(expected, loaded.Select(r => r.Value()));
            Assert.Equal(history.Select(r => r.Summary()), loaded.Select(r => r.Summary()));
            // loaded[1] is Name10, and since 10 is even it was added with include true.
            Assert.True(loaded[1].Includes());
        }

        [Fact]
        public void CaptionsNameTheFieldAndItsComponents()
        {
            LineRecord filter = Filter("PID", 5, 2, "John", true);
            filter.SetSecondComponent(1);
            // Field 5 of PID is labelled by its XPN type; the component labels give the
            // component's position in that type.
            Assert.Equal(new[] { "Patient Name (XPN)", "Given Name (XPN.2)", "Family Name (XPN.1)" },
                new[] { filter.FieldLabel(), filter.ComponentLabel(), filter.SecondComponentLabel() });
            Assert.Equal("Unknown ()", new LineRecord().FieldLabel());
            // A component number that XPN does not name still shows the type and position.
            Assert.Equal("Unknown (XPN.20)", Filter("PID", 5, 20, "x", true).ComponentLabel());
        }

        [Fact]
        public void AValueMatchesOnlyAtItsSegmentFieldAndComponent()
        {
            // MSH-10 is a field without components; PID-5.2 a component.
            Assert.Equal(new[] { Roe }, Run(Filter("MSH", 10, 1, "M2", true), Doe, Roe, Poe));
            // Every message has the given name John, so PID-5.2 keeps all three.
            Assert.Equal(new[] { Doe, Roe, Poe }, Run(Filter("PID", 5, 2, "john", true), Doe, Roe, Poe));
            // John is never a family name, so PID-5.1 keeps nothing.
            Assert.Empty(Run(Filter("PID", 5, 1, "John", true), Doe, Roe, Poe));

            // "Doe" in another field (PID-6), another segment (NK1-2) or another component.
            string elsewhere = CoreTests.Message("M4", "Roe").Replace("||19800101", "|Doe|19800101") + "NK1|1|Doe^Jane\r";
            string given = CoreTests.Message("M5", "Roe").Replace("Roe^John", "Roe^Doe");
            // Only Doe has Doe in PID-5.1; elsewhere and given carry it in other fields or
            // components.
            Assert.Equal(new[] { Doe }, Run(Filter("PID", 5, 1, "Doe", true), elsewhere, Doe, given));
            // Only elsewhere has an NK1 segment, so NK1-2 matches it alone.
            Assert.Equal(new[] { elsewhere }, Run(Filter("NK1", 2, 1, "Doe", true), elsewhere, Doe, given));
        }

        [Fact]
        public void TheSecondConditionMustHoldToo()
        {
            LineRecord filter = Filter("PID", 5, 1, "Doe", true);
            filter.SetSecondCondition(true);
            filter.SetSecondComponent(2);
            filter.SetSecondValue("John");
            string jane = CoreTests.Message("M6", "Doe").Replace("^John", "^Jane");
            // jane passes the family-name condition but fails the given-name condition, so only
            // Doe is kept.
            Assert.Equal(new[] { Doe }, Run(filter, Doe, jane, Roe));
            filter.SetSecondValue("");
            // An empty second value matches nothing, which drops every message; an empty first
            // value leaves them all.
            Assert.Empty(Run(filter, Doe, jane, Roe));
        }

        [Fact]
        public void AFilterWithoutAValueLeavesTheMessagesAsTheyAre()
        {
            // Both an empty and a null value keep every message.
            Assert.Equal(new[] { Doe, Roe, Poe }, Run(Filter("PID", 5, 1, "", true), Doe, Roe, Poe));
            Assert.Equal(new[] { Doe, Roe, Poe }, Run(Filter("PID", 5, 1, null, true), Doe, Roe, Poe));
        }

        [Fact]
        public void IncludeKeepsTheMatchesAndExcludeTheRest()
        {
            LibraryItem status = new LibraryItem(Filter("PID", 5, 1, "Doe", true));
            Assert.Equal(new[] { Doe }, Run(Filter("PID", 5, 1, "Doe", true), status, Doe, Roe, Poe));
            Assert.Equal(new[] { Roe, Poe }, Run(Filter("PID", 5, 1, "Doe", false), status, Doe, Roe, Poe));
            // The shared status adds up across both runs: 3 + 3 scanned, and 1 kept by include
            // plus 2 kept by exclude.
            Assert.Equal(6, status.ScannedCount());
            Assert.Equal(3, status.AcceptedCount());
        }
    }
}
