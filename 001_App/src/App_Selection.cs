namespace App
{
    internal class Selection : IItemSequence, System.Collections.Generic.IEnumerable<IItem>, System.Collections.IEnumerable
    {
        private TreeBuilder current;
        private int startIndex;
        private int endIndex;
        private EntryRecord style;
        private bool visible;
        private string label;

        public TreeBuilder Next()
        {
            return current;
        }

        private void SetCurrent(TreeBuilder value)
        {
            current = value;
        }

        public int Width()
        {
            return startIndex;
        }

        public void StartIndex(int value)
        {
            startIndex = value;
        }

        public int Height()
        {
            return endIndex;
        }

        public void Width(int value)
        {
            endIndex = value;
        }

        public EntryRecord Style()
        {
            return style;
        }

        public void Style(EntryRecord value)
        {
            style = value;
        }

        public bool IsVisible()
        {
            return visible;
        }

        public void IsVisible(bool value)
        {
            visible = value;
        }

        public string Summary()
        {
            // Both bounds are shown one-based (+1), while the count is the inclusive difference of
            // the zero-based bounds.
            return TextResources.StringTable.Text246() + (Width() + 1).ToString() + TextResources.StringTable.Text247() + (Height() + 1).ToString() + TextResources.StringTable.Text248() + SelectedCount().ToString();
        }

        public int SelectedCount()
        {
            // Reset2 sets the end index to -1, so nothing is selected until a first batch has been
            // recorded.
            if (Height() < 0)
            {
                return 0;
            }
            // The range is inclusive: start 2 and end 4 give 4 - 2 + 1 = 3 selected entries.
            return Height() - Width() + 1;
        }

        internal int HistoryCount()
        {
            return lines.Count;
        }

        internal void AddListener(IRenderer listener)
        {
            listeners.Add(listener);
        }

        private LineBuffer lines = new LineBuffer();
        private System.Collections.Generic.List<IRenderer> listeners = new System.Collections.Generic.List<IRenderer>();
        private System.Collections.Generic.Dictionary<int, TreeBuilder> entries = new System.Collections.Generic.Dictionary<int, TreeBuilder>();
        private RunStatistics statistics = new RunStatistics();

        public Selection()
        {
            Reset2();
        }

        public System.Collections.Generic.IEnumerator<IItem> GetEnumerator()
        {
            return new SelectionEnumerator(this);
        }

        internal void RecordCommand(IChunkBuffer buffer)
        {
            // The cursor statistic adds up the number of lines each buffer contributes, so it
            // grows across calls until the counters are rebuilt.
            statistics.Cursor(statistics.Cursor() + lines.AddLines(buffer));
            // Only the first buffer that brings lines while nothing is selected moves the
            // selection to entry 0. Later buffers leave the current selection alone.
            if (Next() == null && HistoryCount() > 0)
            {
                Height(0);
                string prefix = TextResources.StringTable.Text81();
                // The status text is one-based, so entry 0 is reported as 1.
                int number = Next().Priority() + 1;
                MainForm.StatusUpdater.SetBusyText(prefix + number.ToString());
                // Start and end both become the current entry's priority, which gives a one-entry
                // selection.
                Width(number = Next().Priority());
                StartIndex(number);
            }
        }

        internal void SetEntryIndex(int value)
        {
            Next().Resize(value);
        }

        internal void SetEntryName(string name)
        {
            Next().SelectByName(name);
        }

        internal void SetEntryStart(int value)
        {
            Next().SelectChild(value);
        }

        /// <summary>
        /// These setters take one-based values and pass them on zero-based, hence the -1.
        /// </summary>
        internal void SetEntryEnd(int value)
        {
            Next().SelectPeer(value - 1);
        }

        internal void SetEntryCount(int value)
        {
            Next().SelectLeaf(value - 1);
        }

        internal void SetEntryDepth(int value)
        {
            Next().SelectItem(value - 1);
        }

        internal void CopyToClipboard()
        {
            try
            {
                // The source text is added only when the entry has a code. Otherwise only the
                // header is copied, and a ready message is shown.
                if (Next().Code() != null)
                {
                    System.Windows.Forms.Clipboard.SetText(Next().Header().ToString() + TextResources.StringTable.Text249() + Next().Source().ToString());
                }
                else
                {
                    System.Windows.Forms.Clipboard.SetText(Next().Header().ToString());
                    MainForm.StatusUpdater.SetReadyText(TextResources.StringTable.Text250());
                }
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                MainForm.StatusUpdater.SetReadyText(TextResources.StringTable.Text251());
            }
        }

        /// <summary>
        /// Despite the name, this moves the current entry to the given index and creates a fresh
        /// entry if none is stored there.
        /// </summary>
        public void Height(int index)
        {
            SetCurrent(GetOrCreateEntry(index));
            // An entry with keys gets its selection pipeline, with an empty list of edit steps.
            if (current.Footer() == null && current.Keys() != null)
            {
                current.Footer(new Pipeline(current));
                current.Footer().Steps(new System.Collections.Generic.List<Pipeline.IReversibleStep>());
            }
        }

        /// <summary>
        /// Stores an entry, such as an edited one, without counting it in the statistics.
        /// </summary>
        internal void StoreEntry(TreeBuilder entry)
        {
            entries[entry.Priority()] = entry;
        }

        /// <summary>
        /// A newly created entry is not added to the dictionary. It is stored only when it is
        /// passed back through IItemSequence.Next(IItem), so repeated calls for an unstored index
        /// return distinct objects.
        /// </summary>
        internal TreeBuilder GetOrCreateEntry(int index)
        {
            TreeBuilder entry;
            if (entries.ContainsKey(index))
            {
                entry = entries[index];
            }
            else
            {
                entry = new TreeBuilder();
                entry.Priority(index);
                entry.Category(Selection.EntryKind.Idle);
                // A new entry starts as Idle, with its keys taken from the buffered line at the
                // same index.
                entry.SetKeys(lines[index]);
            }
            return entry;
        }

        internal void NotifyListeners(MainForm.UiFlags flags)
        {
            foreach (IRenderer listener in listeners)
            {
                listener.Render(flags);
            }
        }

        /// <summary>
        /// Clears lines, entries and the run statistics and sets the end index and start index to
        /// -1, which makes SelectedCount return 0.
        /// </summary>
        internal void Reset2()
        {
            lines.Clear();
            entries.Clear();
            statistics = new RunStatistics();
            SetCurrent(null);
            int index;
            // Width(int) sets the end index, not the start index, so together these two calls set
            // both bounds to -1.
            Width(index = -1);
            StartIndex(index);
        }

        public string Label()
        {
            return label;
        }

        public void Label(string value)
        {
            label = value;
        }

        public string GetStatisticsText()
        {
            return statistics.ToString();
        }

        IItem IItemSequence.Next()
        {
            return Next();
        }

        /// <summary>
        /// Storing an entry always counts it in the statistics, even when the same priority is
        /// stored again, so resubmitting an entry counts it twice.
        /// </summary>
        void IItemSequence.Next(IItem item)
        {
            TreeBuilder entry = item as TreeBuilder;
            entries[entry.Priority()] = entry;
            statistics.Record(entry);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Walks the selection by moving the owner's current entry. Current is always whatever the
        /// owner currently holds, so the enumeration changes the selection as it goes.
        /// </summary>
        private class SelectionEnumerator : System.Collections.Generic.IEnumerator<IItem>, System.IDisposable, System.Collections.IEnumerator
        {
            private Selection owner;
            private int position = -1;
            private int start = -1;
            private int end = -1;

            public SelectionEnumerator(Selection owner)
            {
                this.owner = owner;
                // The bounds are captured once at construction, so later changes to the selection
                // do not affect an enumeration that is already running.
                start = this.owner.Width();
                end = this.owner.Height();
                position = start;
            }

            public IItem Current
            {
                get
                {
                    return owner.Next();
                }
            }

            public void Dispose()
            {
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }

            public bool MoveNext()
            {
                // The end bound is inclusive, matching SelectedCount; bounds of -1 select nothing.
                bool hasNext = position >= 0 && position <= end;
                if (hasNext)
                {
                    owner.Height(position++);
                }
                return hasNext;
            }

            public void Reset()
            {
                // Reset restarts from the owner's current start index, which can differ from the
                // start captured in the constructor.
                position = owner.Width();
            }
        }

        public enum EntryKind : int
        {
            Idle = 0,
            Active = 1,
            Passed = 2,
            Failed = 3,
            Skipped = 4,
            Ignored = 5,
            Queued = 6,
            Blocked = 7
        }
    }

    public class RunStatistics
    {
        private int cursor;
        private int total;
        private int skipped;
        private int ignored;
        private int passed;
        private int failed;
        private int blocked;
        private long totalTicks;

        internal int Cursor()
        {
            return cursor;
        }

        internal void Cursor(int value)
        {
            cursor = value;
        }

        public override string ToString()
        {
            string text = TextResources.StringTable.Text64() + this.Cursor().ToString() + TextResources.StringTable.Text65() + total.ToString();
            // The average time covers only passed and failed entries, since only those add ticks.
            // Skipped, ignored and blocked entries are counted in the total, but not in the
            // average.
            if (passed + failed > 0)
            {
                // Example: 30,000,000 ticks over 2 entries gives 1.5 s.
                System.TimeSpan average = new System.TimeSpan(totalTicks / (passed + failed));
                text = text + TextResources.StringTable.Text66() + (passed + failed).ToString() + TextResources.StringTable.Text67() + passed.ToString() + TextResources.StringTable.Text68() + failed.ToString() + TextResources.StringTable.Text69() + ((int)average.TotalSeconds + average.Milliseconds / 1000d).ToString() + TextResources.StringTable.Text70();
            }
            if (total > 0)
            {
                text = text + TextResources.StringTable.Text71() + (skipped + ignored + blocked).ToString() + TextResources.StringTable.Text67() + blocked.ToString() + TextResources.StringTable.Text72() + skipped.ToString() + TextResources.StringTable.Text73() + ignored.ToString() + TextResources.StringTable.Text74();
            }
            return text;
        }

        internal void Record(TreeBuilder entry)
        {
            // Every recorded entry adds to the total, including Idle, Active and Queued entries,
            // which have no counter of their own.
            total++;
            if (entry.Category() == Selection.EntryKind.Skipped)
            {
                skipped++;
                return;
            }
            if (entry.Category() == Selection.EntryKind.Ignored)
            {
                ignored++;
                return;
            }
            if (entry.Category() == Selection.EntryKind.Blocked)
            {
                blocked++;
                return;
            }
            if (entry.Category() == Selection.EntryKind.Passed)
            {
                passed++;
                totalTicks += entry.Duration().Ticks;
                return;
            }
            if (entry.Category() == Selection.EntryKind.Failed)
            {
                failed++;
                totalTicks += entry.Duration().Ticks;
            }
        }

        public RunStatistics()
        {
        }
    }

    public class Pipeline
    {
        private ILayout layout;
        private NamedNode head;
        private IToken primary;
        private IToken secondary;
        private IToken tertiary;
        private IToken quaternary;
        private System.Collections.Generic.IList<Pipeline.IReversibleStep> steps;

        public NamedNode Head()
        {
            return head;
        }

        public void Head(NamedNode value)
        {
            head = value;
        }

        public IToken Primary()
        {
            return primary;
        }

        public void Primary(IToken value)
        {
            primary = value;
        }

        public IToken Secondary()
        {
            return secondary;
        }

        public void Secondary(IToken value)
        {
            secondary = value;
        }

        public IToken Tertiary()
        {
            return tertiary;
        }

        public void Tertiary(IToken value)
        {
            tertiary = value;
        }

        public IToken Quaternary()
        {
            return quaternary;
        }

        public void Quaternary(IToken value)
        {
            quaternary = value;
        }

        /// <summary>
        /// Compares by reference only, so an equal but different token object does not match.
        /// </summary>
        public bool ContainsReference(IToken token)
        {
            return (object)Head() == (object)token || (object)Primary() == (object)token || (object)Secondary() == (object)token || (object)Tertiary() == (object)token || (object)Quaternary() == (object)token;
        }

        public Pipeline(ILayout layout)
        {
            this.layout = layout;
            Initialize();
        }

        /// <summary>
        /// Takes the first row as head and then follows Previous() four times. Every link in that
        /// chain must be non-null, or a later call throws.
        /// </summary>
        internal void Initialize()
        {
            Head(layout.Rows()[0]);
            Primary(Head().Previous());
            Secondary(Primary().Previous());
            Tertiary(Secondary().Previous());
            Quaternary(Tertiary().Previous());
        }

        internal System.Collections.Generic.IList<Pipeline.IReversibleStep> Steps()
        {
            return steps;
        }

        internal void Steps(System.Collections.Generic.IList<Pipeline.IReversibleStep> value)
        {
            steps = value;
        }

        /// <summary>
        /// The step is applied before it is added, so the list only ever holds steps whose Apply
        /// has run.
        /// </summary>
        internal void AddStep(Pipeline.IReversibleStep step)
        {
            // Steps() must have been set before this is called, since the list is not created
            // here.
            step.Apply();
            this.Steps().Add(step);
        }

        internal abstract class EntryStep : Pipeline.IReversibleStep
        {
            private bool applied;
            private TreeBuilder target;

            public abstract void Apply();

            public abstract void Revert();

            public bool IsApplied()
            {
                return applied;
            }

            public void IsApplied(bool value)
            {
                applied = value;
            }

            internal TreeBuilder Target()
            {
                return target;
            }

            internal void Target(TreeBuilder value)
            {
                target = value;
            }

            protected EntryStep()
            {
            }
        }

        internal class TextReplaceStep : Pipeline.EntryStep
        {
            private char[] original;
            private char[] replacement;

            internal TextReplaceStep(TreeBuilder target, char[] replacement)
            {
                // Both arrays are cloned so that later changes to the entry's keys or the caller's
                // array cannot change what Apply or Revert restores.
                SetOriginal((char[])target.Keys().Clone());
                SetReplacement((char[])replacement.Clone());
                Target(target);
                IsApplied(false);
            }

            public override void Apply()
            {
                Target().SetKeys(Replacement());
                IsApplied(true);
            }

            public override void Revert()
            {
                Target().SetKeys(Original());
                IsApplied(false);
            }

            private char[] Original()
            {
                return original;
            }

            private void SetOriginal(char[] value)
            {
                original = value;
            }

            private char[] Replacement()
            {
                return replacement;
            }

            private void SetReplacement(char[] value)
            {
                replacement = value;
            }
        }

        internal interface IReversibleStep
        {
            bool IsApplied();

            void IsApplied(bool applied);

            void Apply();

            void Revert();
        }
    }
}
