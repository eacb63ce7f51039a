/*
 * Tracks one file shown as a list view row. A background Scan reads the file through a FileReadJob
 * into the results list, and chunks holds the subset currently kept, which starts as that same
 * list. StartSearch hands the file to a RecordView on another thread, which swaps in the filtered
 * chunks and sets ready back. InvertChunks and ResetChunks replace chunks with the complement or
 * the full results. RefreshStatus turns the two counts and the loaded and ready flags into the
 * row's text and icon, and each call while busy advances the icon one step.
 */
using App.Localization;
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;

namespace App.Buffers
{
    internal class AudioFile : IChunkReader
    {
        #region field

        /// <summary>
        /// Created lazily by GetListItem with three columns: file name, counts (sub-item 1) and
        /// directory (sub-item 2).
        /// </summary>
        private System.Windows.Forms.ListViewItem listItem;
        private bool ready;
        private bool loaded;

        private IList<char[]> results;
        private IList<char[]> chunks;

        private FileInfo file;


        #endregion

        #region properties

        public bool IsReady()
        {
            return ready;
        }

        /// <summary>
        /// StartSearch clears this flag and RecordView.Run sets it back.
        /// </summary>
        public void SetReady(bool value)
        {
            ready = value;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void SetLoaded(bool value)
        {
            loaded = value;
        }

        #endregion

        #region ctor

        public AudioFile(string filePath)
        {
            this.SetFile(new FileInfo(filePath));
            this.SetChunks(new List<char[]>());

            this.SetLoaded(true);
            this.SetReady(true);
        }

        #endregion

        #region interface impl

        public System.Windows.Forms.ListViewItem GetListItem()
        {
            if (listItem == null)
            {
                listItem = new System.Windows.Forms.ListViewItem(this.File().Name);
                listItem.SubItems.Add(StringResources.GetString9());
                listItem.SubItems.Add(this.File().DirectoryName);
                listItem.ImageIndex = 9;
            }
            return listItem;
        }

        public void SetListItem(System.Windows.Forms.ListViewItem value)
        {
            listItem = value;
        }

        public IList<char[]> Results()
        {
            return results;
        }

        public void SetResults(IList<char[]> value)
        {
            results = value;
        }

        public IList<char[]> GetChunks()
        {
            return chunks;
        }

        public void SetChunks(IList<char[]> value)
        {
            chunks = value;
        }

        #endregion

        #region operations

        public void RefreshStatus()
        {
            // Shows the result count and the chunk count between two resource strings. Results is
            // null until Scan sets it, so calling this earlier fails on Count.
            GetListItem().SubItems[1].Text = this.Results().Count.ToString()+StringResources.GetString32()+this.GetChunks().Count.ToString()+StringResources.GetString33();
            if (!(this.IsLoaded() && this.IsReady()))
            {
                // While not both loaded and ready, each call steps the icon through 0 to 7. From
                // 7, or from the initial 9 (which becomes 10), it wraps to 0.
                int index = GetListItem().ImageIndex + 1;
                GetListItem().ImageIndex = index > 7 ? 0 : index;
            }
            else
            {
                // Idle icon: 8 when no chunks are kept, 9 otherwise.
                GetListItem().ImageIndex = this.GetChunks().Count == 0 ? 8 : 9;
            }
        }

        public void StartScan()
        {
            // Scan runs on a new thread, so results and chunks change while the caller goes on.
            new Thread(new ThreadStart(Scan)).Start();
        }

        private void Scan()
        {
            // Results are set before the read fills them; one more GetChunks after IsEmpty keeps
            // the file's last message.
            List<char[]> list = new List<char[]>();
            this.SetResults(list);
            FileReadJob job = new FileReadJob(new string[] { this.File().FullName });
            job.Start();
            // Polls the job every 10 ms, moving whatever chunks it has produced so far into the
            // list.
            while (!job.IsEmpty())
            {
                list.AddRange(job.GetChunks());
                Thread.Sleep(10);
            }
            list.AddRange(job.GetChunks());
            // Chunks and results now refer to the same list, not a copy, so ResetChunks can
            // restore the full set.
            this.SetChunks(this.Results());
            this.SetLoaded(true);
        }

        #endregion

        internal void InvertChunks()
        {
            List<char[]> list = new List<char[]>();
            // Keeps every result not among the current chunks. IndexOf compares arrays by
            // reference, so equal contents in distinct arrays count as different. The cost grows
            // with results times chunks.
            foreach (var item in this.Results())
            {
                if (this.GetChunks().IndexOf(item) < 0)
                {
                    list.Add(item);
                }
            }
            this.SetChunks(list);
        }

        internal void ResetChunks()
        {
            this.SetChunks(this.Results());
        }

        public void StartSearch(LineRecord filterParam, LibraryItem status)
        {
            RecordView match = filterParam.Open(this, status);
            // Ready is cleared before the thread starts, so a RefreshStatus call in between cannot
            // show the file as idle while the filter is pending.
            this.SetReady(false);
            new Thread(match.Run).Start();
        }

        public FileInfo File()
        {
            return file;
        }

        public void SetFile(FileInfo value)
        {
            file = value;
        }

    }
}
