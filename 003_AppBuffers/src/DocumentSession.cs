/*
 * Tracks an open session of AudioFile pages, the LineRecord being edited and a history of
 * LibraryItem snapshots, and mirrors them into the main form through MainForm.FormBinder. Pages
 * are added one by one; ApplyFilter then snapshots the current record and starts a search on every
 * page with that same snapshot. The Refresh, Reset and Invert methods update each page's status
 * before redrawing the file list with one ShowFiles call. SetExportKind turns the current phase
 * into edit and view flags plus a status line, and also folds in whether snapshots or chunks
 * exist. The MovePages overloads reorder pages by replacing the whole list.
 */
namespace App.Buffers {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using App.Localization;

    internal class DocumentSession
    {
        /// <summary>
        /// Page order here is the order written by WriteBlocks and shown by ShowFiles; MovePages
        /// swaps in a new list instance.
        /// </summary>
        private IList<AudioFile> pages;
        private LineRecord current;
        /// <summary>
        /// Newest first: ApplyFilter inserts at index 0, which RefreshAll relies on.
        /// </summary>
        private IList<LibraryItem> snapshots;
        private MainForm.FormBinder binder;
        private a.IAppInfo context;

        public DocumentSession(MainForm.FormBinder binder, a.IAppInfo context)
        {
            this.snapshots = new List<LibraryItem>();
            this.pages = new List<AudioFile>();
            this.context = context;
            this.binder = binder;
            // The run state is read from the context once, here, and the title is drawn from it
            // straight away.
            this.binder.State = this.context.GetRunState();
            this.binder.UpdateTitle(this.binder.State);
        }

        internal void AddPage(AudioFile page)
        {
            this.pages.Add(page);
            this.binder.AddFileItem(page.GetListItem());
        }

        internal void ShowSnapshot(LibraryItem snapshot)
        {
            // Only adds the row to the form; the snapshot is not stored in this session's history.
            this.binder.AddResultItem(snapshot.ListItem());
        }

        /// <summary>
        /// True as soon as one page reports it is not loaded; an empty session returns false.
        /// </summary>
        internal bool HasLoadingPages()
        {
            foreach (AudioFile page in this.pages)
            {
                if (!page.IsLoaded()) {
                    return true;
                }
            }
            return false;
        }

        public IList<AudioFile> Pages()
        {
            // Returns the live list, not a copy, so callers see later adds and removals but not a
            // reorder by MovePages.
            return this.pages;
        }

        public LineRecord Current()
        {
            return this.current;
        }

        public void SetCurrent(LineRecord record)
        {
            this.current = record;
        }

        internal void StoreCurrent()
        {
            this.binder.FillRecord(this.current);
        }

        internal void DisplayCurrent()
        {
            this.binder.ShowRecord(this.current);
        }

        /// <summary>
        /// Builds the snapshot from the current record before any search starts, so every page
        /// shares that one snapshot object.
        /// </summary>
        internal void ApplyFilter()
        {
            LibraryItem snapshot = new LibraryItem(this.current);
            this.snapshots.Insert(0, snapshot);
            foreach (AudioFile page in this.pages)
            {
                page.StartSearch(this.current, snapshot);
            }
        }

        internal void RefreshPages()
        {
            foreach (AudioFile page in this.Pages())
            {
                page.RefreshStatus();
            }
            this.binder.ShowFiles(this.pages);
        }

        /// <summary>
        /// Needs at least one snapshot, because only snapshots[0], the newest, is refreshed before
        /// the whole list is shown.
        /// </summary>
        internal void RefreshAll()
        {
            foreach (AudioFile page in this.Pages())
            {
                page.RefreshStatus();
            }
            this.binder.ShowFiles(this.pages);
            this.snapshots[0].RefreshItem();
            this.binder.ShowResults(this.snapshots);
        }

        /// <summary>
        /// Disposing the writer when the using block ends also closes the stream it was handed.
        /// Each chunk is framed by a vertical tab before it and a file-separator character plus
        /// carriage return after it, page by page in list order.
        /// </summary>
        internal void WriteBlocks(Stream stream)
        {
            using (StreamWriter writer = new StreamWriter(stream))
            {
                foreach (AudioFile page in this.pages)
                {
                    foreach (char[] block in page.GetChunks())
                    {
                        writer.Write('\v');
                        writer.Write(block);
                        writer.Write('\x001c');
                        writer.Write('\r');
                    }
                }
            }
        }

        /// <summary>
        /// The first four phases replace or extend the flags and status text; Idle ORs in Flag0 and
        /// Flag4 and leaves ViewFlags as they are. Any value outside the enum gets a status built
        /// around its name.
        /// </summary>
        internal void SetExportKind(ExportKind kind)
        {
            string str = StringResources.GetString9();
            switch (kind)
            {
                case ExportKind.FilesLoading:
                    this.binder.EditFlags = FlagSet.Flag4;
                    this.binder.ViewFlags = PageFlags.None;
                    str = StringResources.GetString159() + this.TotalEntryCount().ToString();
                    break;

                case ExportKind.FilesLoaded:
                    this.binder.EditFlags = this.binder.EditFlags | FlagSet.Flag0;
                    this.binder.ViewFlags = PageFlags.Readable | PageFlags.Writable;
                    str = StringResources.GetString160() + this.TotalEntryCount().ToString() + StringResources.GetString161();
                    break;

                case ExportKind.Filtering:
                    this.binder.EditFlags = FlagSet.Flag4;
                    this.binder.ViewFlags = PageFlags.None;
                    str = StringResources.GetString162();
                    break;

                case ExportKind.Filtered:
                    this.binder.EditFlags = this.binder.EditFlags | FlagSet.Flag0;
                    this.binder.ViewFlags = PageFlags.Readable | PageFlags.Writable;
                    str = StringResources.GetString163() + this.TotalBlockCount().ToString() + StringResources.GetString161();
                    break;

                // Idle keeps the current view flags and clears the status text to null.
                case ExportKind.Idle:
                    this.binder.EditFlags = this.binder.EditFlags | (FlagSet.Flag0 | FlagSet.Flag4);
                    str = null;
                    break;

                default:
                    str = StringResources.GetString164() + kind.ToString() + StringResources.GetString165();
                    break;
            }
            // These two checks run after the switch, so Flag2|Flag3 and Flag1 are added on top of
            // whatever the phase set.
            if (this.snapshots.Count > 0)
            {
                this.binder.EditFlags = this.binder.EditFlags | (FlagSet.Flag2 | FlagSet.Flag3);
            }
            if (this.TotalBlockCount() > 0)
            {
                this.binder.EditFlags = this.binder.EditFlags | FlagSet.Flag1;
            }
            this.binder.UpdateCommands(str);
        }

        /// <summary>
        /// Sums the result counts of every page; 0 for an empty session.
        /// </summary>
        public int TotalEntryCount()
        {
            int count = 0;
            foreach (AudioFile page in this.Pages())
            {
                count += page.Results().Count;
            }
            return count;
        }

        /// <summary>
        /// Counts chunks over all pages; it is 0 when there are no pages or none has chunks.
        /// </summary>
        public int TotalBlockCount()
        {
            int count = 0;
            foreach (AudioFile page in this.Pages())
            {
                count += page.GetChunks().Count;
            }
            return count;
        }

        /// <summary>
        /// Matches by reference to the ListViewItem; the break stops the loop right after Remove,
        /// before the enumerator is advanced again. With no match the list is only redrawn.
        /// </summary>
        internal void RemovePage(ListViewItem item)
        {
            foreach (AudioFile page in this.pages)
            {
                if (page.GetListItem() == item)
                {
                    this.pages.Remove(page);
                    break;
                }
            }
            this.binder.ShowFiles(this.pages);
        }

        /// <summary>
        /// Matches by reference; with no match the current record and form stay as they were.
        /// </summary>
        internal void RestoreSnapshot(ListViewItem item)
        {
            foreach (LibraryItem snapshot in this.snapshots)
            {
                if (snapshot.ListItem() == item)
                {
                    this.current = snapshot.Record();
                    this.DisplayCurrent();
                    break;
                }
            }
        }

        internal void ResetAllChunks()
        {
            foreach (AudioFile page in this.pages)
            {
                page.ResetChunks();
                page.RefreshStatus();
            }
            this.binder.ShowFiles(this.pages);
        }

        internal void InvertAllChunks()
        {
            foreach (AudioFile page in this.pages)
            {
                page.InvertChunks();
                page.RefreshStatus();
            }
            this.binder.ShowFiles(this.pages);
        }

        /// <summary>
        /// True while the search of at least one file runs; an empty session returns false.
        /// </summary>
        internal bool HasSearchingPages()
        {
            foreach (AudioFile page in this.pages)
            {
                if (!page.IsReady()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pages at first..last keep their order and are put right after the page at target.
        /// Example: pages A B C D E with first 1, last 2, target 3 become A D B C E; with first 3,
        /// last 3, target 0 they become A D B C E.
        /// </summary>
        internal void MovePages(int first, int last, int target)
        {
            List<AudioFile> result = new List<AudioFile>();
            List<AudioFile> before = new List<AudioFile>();
            List<AudioFile> after = new List<AudioFile>();
            List<AudioFile> moved = new List<AudioFile>();
            for (int j = 0; j < this.pages.Count; j++)
            {
                if ((j >= first) && (j <= last))
                {
                    moved.Add(this.pages[j]);
                    continue;
                }
                if (j > target)
                {
                    after.Add(this.pages[j]);
                    continue;
                }
                before.Add(this.pages[j]);
            }
            result.AddRange(before);
            result.AddRange(moved);
            result.AddRange(after);
            this.pages = result;
        }

        /// <summary>
        /// Same placement as the range overload, but a page moves if its index appears anywhere in
        /// indices; moved pages keep list order, not the order of indices. Each index check is a
        /// linear search of indices.
        /// </summary>
        internal void MovePages(List<int> indices, int target)
        {
            List<AudioFile> before = new List<AudioFile>();
            List<AudioFile> after = new List<AudioFile>();
            List<AudioFile> moved = new List<AudioFile>();
            for (int j = 0; j < this.pages.Count; j++)
            {
                if (indices.IndexOf(j) >= 0)
                {
                    moved.Add(this.pages[j]);
                    continue;
                }
                if (j > target)
                {
                    after.Add(this.pages[j]);
                    continue;
                }
                before.Add(this.pages[j]);
            }
            List<AudioFile> collection = new List<AudioFile>();
            collection.AddRange(before);
            collection.AddRange(moved);
            collection.AddRange(after);
            this.pages = collection;
        }

        /// <summary>
        /// Phases passed to SetExportKind; the declared order gives them the values 0 to 4.
        /// </summary>
        public enum ExportKind
        {
            FilesLoading,
            Filtering,
            FilesLoaded,
            Filtered,
            Idle
        }

        public enum SettingKind
        {
            Setting0,
            Setting1,
            Setting2,
            Setting3,
            Setting4,
            Setting5,
            Setting6,
            Setting7,
            Setting8,
            Setting9,
            Setting10
        }

        public enum ViewMode
        {
            Mode0,
            Mode1,
            Mode2,
            Mode3,
            Mode4,
            Mode5,
            Mode6
        }
    }
}
