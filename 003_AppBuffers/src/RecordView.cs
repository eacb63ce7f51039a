using System.Collections.Generic;

namespace App.Buffers
{
    public partial class RecordView
    {
        private IChunkReader reader;
        private LineRecord filter;
        private LibraryItem status;

        public RecordView(LineRecord filterParam, IChunkReader log, LibraryItem status)
        {
            this.reader = log;
            this.filter = filterParam;
            this.status = status;
        }

        /// <summary>
        /// Hands the reader an empty list before scanning and fills it as messages are kept, so the
        /// reader's chunk count grows during the run. With a null or empty label nothing is
        /// scanned, and the reader keeps its chunks.
        /// </summary>
        public void Run()
        {
            IList<char[]> srcList = reader.GetChunks();
            IList<char[]> destList = new List<char[]>();
            if (filter.Value() != null && filter.Value().Length > 0)
            {
                reader.SetChunks(destList);
                for (int index = 0; index < srcList.Count; index++)
                {
                    // The lock makes read-then-set one step, so runs sharing this status object do
                    // not lose counts.
                    lock (status)
                    {
                        status.SetScannedCount(status.ScannedCount() + 1);
                    }
                    char[] src = srcList[index];
                    // A visible filter keeps matching messages; a hidden one keeps those that do
                    // not match. Accepted counts only kept messages.
                    if (IsMatch(src))
                    {
                        if (filter.Includes())
                        {
                            destList.Add(src);
                            lock (status)
                            {
                                status.SetAcceptedCount(status.AcceptedCount() + 1);
                            }
                        }
                    }
                    else if (filter.Includes() == false)
                    {
                        destList.Add(src);
                        lock (status)
                        {
                            status.SetAcceptedCount(status.AcceptedCount() + 1);
                        }
                    }
                }
            }
            // Runs even when nothing was scanned, so the reader always leaves the state
            // StartSearch put it in.
            reader.SetReady(true);
        }

        private OffsetList FindOffsets(char[] text, char[] pattern)
        {
            PatternMatcher matcher = new PatternMatcher(text);
            return matcher.Match(pattern);
        }

        /// <summary>
        /// Returns null when no segment holds the offset; otherwise the path of the element there,
        /// from the segment down to the subcomponent.
        /// </summary>
        private Pipeline FindMatch(ItemNavigator target, int patternIndex)
        {
            target.SelectAt(patternIndex);
            return target.Path().Segment() != null ? target.Path() : null;
        }

    }
}
