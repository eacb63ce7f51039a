/*
 * Exercises the HL7 core directly: reading files into messages, the element tree, mapping a caret
 * to its element path, log rotation under concurrent writers, and the destination record's text
 * form. Adt is the base message every test builds on. Message derives variants by swapping its
 * control ID and family name, so two variants differ only in those texts. ReadAll, WriteFile and
 * Message are shared with SenderTests. WriteFile stores text as ISO-8859-1, so each character is
 * one byte on disk.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using App;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The HL7 core that every job of the suite rests on.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// Segments end with \r, not \n. "MSH|^~\&amp;|" makes | the field separator and ^~\&amp;
        /// the encoding characters, and MSG0001 sits in MSH-10.
        /// </summary>
        internal const string Adt = "MSH|^~\\&|SND|FAC|RCV|FAC|20260101120000||ADT^A01|MSG0001|P|2.5\rPID|1||12345^^^HOSP||Doe^John^Q||19800101|M\rPV1|1|I|WARD^101^A\r";

        internal static string Message(string id, string family)
        {
            // Replace hits every occurrence, but "MSG0001" and "Doe" each occur once in Adt, so
            // Message("A2", "Roe") changes only MSH-10 and the family name.
            return Adt.Replace("MSG0001", id).Replace("Doe", family);
        }

        /// <summary>
        /// Polls a read job the way the sender's window does: until it is empty, then once more.
        /// </summary>
        internal static List<string> ReadAll(IChunkBuffer job)
        {
            List<string> messages = new List<string>();
            job.Start();
            // A job can still hand out chunks after IsEmpty turns true between two polls, so a
            // last GetChunks after the loop collects them. Each chunk is taken as one whole
            // message.
            while (!job.IsEmpty())
            {
                foreach (char[] chunk in job.GetChunks()) messages.Add(new string(chunk));
                // The short sleep keeps the poll from spinning while the job advances.
                Thread.Sleep(5);
            }
            foreach (char[] chunk in job.GetChunks()) messages.Add(new string(chunk));
            return messages;
        }

        internal static string WriteFile(string text)
        {
            string path = Path.GetTempFileName();
            // GetTempFileName creates an empty file. Writing it as ISO-8859-1 maps each character
            // below 256 to one byte, so file length and string length agree.
            File.WriteAllText(path, text, Encoding.GetEncoding("iso-8859-1"));
            return path;
        }

        [Fact]
        public void FileReadJobSplitsPlainAndFramedFilesKeepingTheLastMessage()
        {
            // The second message is written with \r\n line ends, yet the expected list holds it
            // with plain \r, so the job must treat \r\n as one segment end. These messages run on
            // with no frame bytes.
            string plain = WriteFile(Message("A1", "Doe") + Message("A2", "Roe").Replace("\r", "\r\n"));
            List<string> read = ReadAll(new FileReadJob(new[] { plain }));
            Assert.Equal(new[] { Message("A1", "Doe"), Message("A2", "Roe") }, read);

            // The frame end falls exactly on the 16384-character chunk boundary.
            string first = "\v" + Message("F1", "Doe").Replace("PV1|1|I", "PV1|1|I|" + new string('x', 16384 - Adt.Length + 3)).TrimEnd('\r') + "\x1c";
            // Length trace: Message("F1", "Doe") is Adt.Length - 5 characters. The Replace adds 1
            // + (16384 - Adt.Length + 3), TrimEnd drops the final \r, and \v and \x1c add 2,
            // giving exactly 16384.
            Assert.Equal(16384, first.Length);
            // Frames are separated by \r, and the second frame keeps its own final \r before \x1c,
            // so the reader has to skip the bytes between frames.
            string framed = WriteFile(first + "\r\v" + Message("F2", "Roe") + "\x1c\r");
            read = ReadAll(new FileReadJob(new[] { framed }));
            Assert.Equal(2, read.Count);
            // The first message comes back without its \v and \x1c, and with a \r where TrimEnd
            // removed one. So the reader restores the segment end even when a frame closes right
            // on a chunk boundary.
            Assert.Equal(first.Substring(1, first.Length - 2) + "\r", read[0]);
            Assert.Equal(Message("F2", "Roe"), read[1]);
        }

        [Fact]
        public void MessageSpanningTwoReadChunksStaysWhole()
        {
            // The 20000 y characters make this message longer than one 16384-character chunk, so
            // it must be joined across two reads.
            string longer = Message("L1", "Doe").Replace("Doe^John", new string('y', 20000) + "^John");
            string path = WriteFile(Message("S1", "Doe") + longer + Message("S2", "Doe"));
            FileReadJob job = new FileReadJob(new[] { path });
            List<string> read = ReadAll(job);
            Assert.Equal(new[] { Message("S1", "Doe"), longer, Message("S2", "Doe") }, read);
            // Progress reports 100 once the last file is finished.
            Assert.Equal(100, job.Progress());
        }

        [Fact]
        public void AFileThatCannotBeReadIsSkippedAndTheBatchFinishes()
        {
            string path = WriteFile(Message("S1", "Doe"));
            // The missing path comes first, so reading has to carry on to the next file rather
            // than stop.
            List<string> read = ReadAll(new FileReadJob(new[] { path + ".missing", path }));
            Assert.Equal(new[] { Message("S1", "Doe") }, read);
        }

        [Fact]
        public void RecordTreeFindsElementsAndRebuildsTheText()
        {
            // Rewriting MSH to "#$%*!#" makes # the field separator and $%*! the encoding
            // characters, and the remaining | and ^ are swapped to match. So the tree must take
            // its separators from MSH rather than assume the usual ones.
            RecordTree tree = new RecordTree(Adt.Replace("|^~\\&|", "#$%*!#").Replace('|', '#').Replace('^', '$'));
            // GetSeparators is called on the type, and the test expects it to report the
            // separators of the tree just built, in MSH order.
            Assert.Equal(new[] { '#', '$', '%', '*', '!' }, RecordTree.GetSeparators());
            // MSH counts the field separator as field 1, so child 10 is MSG0001, the place
            // RangeSplitter names Message Control ID. FindEntry's second argument is the 1-based
            // occurrence, and an occurrence that does not exist gives null.
            Assert.Equal("MSG0001", tree.FindEntry("MSH", 1).GetChildAt(10).Label());
            // A field's label is its raw text, components included, with the custom $ separator
            // kept.
            Assert.Equal("Doe$John$Q", tree.FindEntry("PID", 1).GetChildAt(5).Label());
            Assert.Null(tree.FindEntry("PID", 2));

            tree = new RecordTree(Adt + "OBX|1|ST|A||one\rOBX|2|ST|B||two\r");
            Assert.Equal("two", tree.FindEntry("OBX", 2).GetChildAt(5).Label());
            // BuildText must give back the input exactly, segment ends included.
            Assert.Equal(Adt + "OBX|1|ST|A||one\rOBX|2|ST|B||two\r", tree.BuildText());

            // Padding slots are separate nodes: editing one leaves the others empty.
            IndentedNode segment = tree.FindEntry("OBX", 1);
            // OBX 1 has five fields, so setting child 9 pads fields 6 to 8. Because each pad is
            // its own node, labelling 6 leaves 7 and 8 empty, which gives "|A|||X".
            segment.SetChildAt(9, new TreeNode("X", segment));
            segment.GetChildAt(6).Label("A");
            Assert.Equal("OBX|1|ST|A||one|A|||X", segment.Label());
        }

        [Fact]
        public void CaretOffsetMapsToItsElementPath()
        {
            TreeBuilder entry = new TreeBuilder();
            entry.SetMessageText(Adt.ToCharArray());
            // The entry gets its Pipeline before SelectAt, and SelectAt then updates that path.
            entry.Path(new Pipeline(entry));
            // "PID|1||12345^^^HOSP||Doe^John..." : the caret on the J of John.
            int offset = Adt.IndexOf("John") + 1;
            // The offset is one past the J, inside John. It resolves to PID-5 component 2, while
            // Field still gives the whole Doe^John^Q.
            entry.SelectAt(offset);
            Pipeline path = entry.Path();
            Assert.Equal("PID", path.Segment().Name());
            Assert.Equal("Doe^John^Q", path.Field().Node().Label());
            Assert.Equal("John", path.Component().Node().Label());

            entry.SelectAt(Adt.IndexOf("WARD"));
            Assert.Equal("PV1", entry.Path().Segment().Name());
            Assert.Equal("WARD", entry.Path().Component().Node().Label());
        }

        [Fact]
        public void LogFilesRotateOneWriterAtATimeAndTrimWithoutPadding()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Four writers log 150 lines of 100 characters each, 60000 characters in all, against
            // Threshold 1. Any exception from a concurrent Log or rotation is caught per thread
            // and fails the Assert.Empty below.
            Logger logger = new Logger { Mode = Visibility.Shown, Rotation = Direction.Backward, Threshold = 1, FilePath = Path.Combine(folder, "App.log") };
            List<System.Exception> errors = new List<System.Exception>();
            Thread[] writers = new Thread[4];
            for (int i = 0; i < writers.Length; i++)
            {
                writers[i] = new Thread(() =>
                {
                    try
                    {
                        for (int n = 0; n < 150; n++) logger.Log(new string('x', 100), Alignment.Left);
                    }
                    catch (System.Exception e)
                    {
                        // List<T> is not thread-safe, so every add to the shared errors list
                        // happens under its lock.
                        lock (errors) errors.Add(e);
                    }
                });
                writers[i].Start();
            }
            foreach (Thread writer in writers) writer.Join();
            Assert.Empty(errors);

            // A text shorter in characters than the cut point is kept as it is.
            string text = new string('\u00e9', 1600);
            // File.WriteAllText writes UTF-8 by default, so 1600 é characters take 3200 bytes.
            // TrimCurrent with Threshold 3 must still leave the text exactly as written.
            File.WriteAllText(logger.FilePath, text);
            logger.Threshold = 3;
            logger.TrimCurrent();
            Assert.Equal(text, File.ReadAllText(logger.FilePath));
        }

        [Fact]
        public void EntryRecordRoundTripsThroughItsText()
        {
            // The record is rebuilt from its own Serialize text, so each of the six values must
            // survive the round trip with its type.
            EntryRecord record = new EntryRecord(new EntryRecord("Lab", "localhost", 2575, true, 30, false).Serialize());
            Assert.Equal(new object[] { "Lab", "localhost", 2575, true, 30, false },
                new object[] { record.Title(), record.Host(), record.Port(), record.WaitForAck(), record.Timeout(), record.StopOnFailure() });
        }
    }
}
