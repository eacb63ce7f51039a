/*
 * Holds a selection over a buffer of loaded message lines: a current entry, inclusive start and
 * end indices, and run statistics. Entries are built on demand from the line at the same index and
 * kept in a dictionary only when recorded or stored. Enumerating walks from start to end, moving
 * the current entry at each step, so the enumerator's Current is always the owner's current entry.
 * RunStatistics counts recorded entries by category and averages the durations of passed and
 * failed ones. Pipeline holds an entry's position at five levels, from segment down to
 * subcomponent, plus a list of reversible edit steps that are applied as they are added.
 */
namespace App
{
    internal class Selection : IItemSequence, System.Collections.Generic.IEnumerable<IItem>, System.Collections.IEnumerable
    {
        /// <summary>
        /// The entry that the Select calls and CopyToClipboard act on. It is null after Reset, and
        /// those calls use it without a null check, so LoadMessages or MoveTo must run first.
        /// </summary>
        private TreeBuilder currentEntry;
        /// <summary>
        /// Zero-based and inclusive together with endIndex; both are -1 after Reset, and Summary
        /// adds 1 to show them one-based.
        /// </summary>
        private int startIndex;
        private int endIndex;
        private EntryRecord destination;
        private bool cancelled;
        private string label;

        public TreeBuilder Current()
        {
            return currentEntry;
        }

        private void SetCurrentEntry(TreeBuilder value)
        {
            currentEntry = value;
        }

        public int StartIndex()
        {
            return startIndex;
        }

        public void StartIndex(int value)
        {
            startIndex = value;
        }

        public int EndIndex()
        {
            return endIndex;
        }

        public void EndIndex(int value)
        {
            endIndex = value;
        }

        public EntryRecord Destination()
        {
            return destination;
        }

        public void Destination(EntryRecord value)
        {
            destination = value;
        }

        public bool IsCancelled()
        {
            return cancelled;
        }

        public void IsCancelled(bool value)
        {
            cancelled = value;
        }

        public string Summary()
        {
            // Example: start 2 and end 4 show as 3 and 5 with a count of 3; right after Reset the
            // three numbers print as 0, 0 and 0.
            return TextResources.StringTable.Text246() + (StartIndex() + 1).ToString() + TextResources.StringTable.Text247() + (EndIndex() + 1).ToString() + TextResources.StringTable.Text248() + SelectedCount().ToString();
        }

        public int SelectedCount()
        {
            // Reset sets the end index to -1, so nothing is selected until a first batch has been
            // recorded.
            if (EndIndex() < 0)
            {
                return 0;
            }
            // Example: start 3 and end 7 give 7 - 3 + 1 = 5 entries, because both ends are
            // inclusive.
            return EndIndex() - StartIndex() + 1;
        }

        internal int MessageCount()
        {
            return lines.Count;
        }

        internal void AddListener(IRenderer listener)
        {
            listeners.Add(listener);
        }

        /// <summary>
        /// Indexed by entry index; GetOrCreateEntry reads lines[index] for any entry not yet
        /// stored, so lines must be loaded before MoveTo is called for that index.
        /// </summary>
        private LineBuffer lines = new LineBuffer();
        private System.Collections.Generic.List<IRenderer> listeners = new System.Collections.Generic.List<IRenderer>();
        /// <summary>
        /// Keyed by entry index and filled only through Record and StoreEntry, never by
        /// GetOrCreateEntry.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, TreeBuilder> entries = new System.Collections.Generic.Dictionary<int, TreeBuilder>();
        private RunStatistics statistics = new RunStatistics();

        public Selection()
        {
            // Calling Reset here starts a new selection with both bounds at -1 and no current
            // entry.
            Reset();
        }

        public System.Collections.Generic.IEnumerator<IItem> GetEnumerator()
        {
            // A new enumerator is made on each call, and it copies the bounds at that moment, so
            // later changes to EndIndex are not seen by a running loop.
            return new SelectionEnumerator(this);
        }

        internal void LoadMessages(IChunkBuffer buffer)
        {
            // The loaded statistic adds up the number of messages each buffer contributes, so it
            // grows across calls until the counters are rebuilt.
            statistics.Loaded(statistics.Loaded() + lines.AddLines(buffer));
            // Only the first buffer that brings messages while nothing is selected moves the
            // selection to entry 0. Later buffers leave the current selection alone.
            if (Current() == null && MessageCount() > 0)
            {
                MoveTo(0);
                // The status text shows the one-based number of the entry that has just become
                // current.
                MainForm.StatusUpdater.SetBusyText(TextResources.StringTable.Text81() + (Current().Index() + 1).ToString());
                // Start and end both become the current entry's index, which gives a one-entry
                // selection.
                EndIndex(Current().Index());
                StartIndex(Current().Index());
            }
        }

        internal void SelectAt(int value)
        {
            Current().SelectAt(value);
        }

        internal void SelectByName(string name)
        {
            Current().SelectByName(name);
        }

        internal void SelectField(int value)
        {
            Current().SelectField(value);
        }

        internal void SelectRepetition(int value)
        {
            // Repetition, component and subcomponent numbers come in one-based and are passed on
            // minus 1, while SelectAt, SelectByName and SelectField pass their value through
            // unchanged.
            Current().SelectRepetition(value - 1);
        }

        internal void SelectComponent(int value)
        {
            Current().SelectComponent(value - 1);
        }

        internal void SelectSubcomponent(int value)
        {
            Current().SelectSubcomponent(value - 1);
        }

        internal void CopyToClipboard()
        {
            try
            {
                // With reply text present, the clipboard receives the message, a separator string
                // and the reply; otherwise it receives the message alone.
                if (Current().ReplyText() != null)
                {
                    System.Windows.Forms.Clipboard.SetText(Current().Message().ToString() + TextResources.StringTable.Text249() + Current().Reply().ToString());
                }
                else
                {
                    System.Windows.Forms.Clipboard.SetText(Current().Message().ToString());
                    MainForm.StatusUpdater.SetReadyText(TextResources.StringTable.Text250());
                }
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                // Clipboard.SetText throws ExternalException when the clipboard cannot be opened,
                // so the failure is caught and reported through the status bar.
                MainForm.StatusUpdater.SetReadyText(TextResources.StringTable.Text251());
            }
        }

        /// <summary>
        /// Moves the current entry to the given index and creates a fresh entry if none is stored
        /// there.
        /// </summary>
        public void MoveTo(int index)
        {
            // An unstored index yields a fresh object, so edits to it are kept only if it is
            // recorded or stored before the next MoveTo to that index builds a new one.
            SetCurrentEntry(GetOrCreateEntry(index));
            // An entry with message text gets its selection pipeline, with an empty list of edit
            // steps.
            if (currentEntry.Path() == null && currentEntry.MessageText() != null)
            {
                // The entry itself is passed as the pipeline's layout, so the Pipeline constructor
                // reads its first row at once. Testing Path() for null keeps the pipeline and its
                // steps when moving back to a stored entry.
                currentEntry.Path(new Pipeline(currentEntry));
                currentEntry.Path().Steps(new System.Collections.Generic.List<Pipeline.IReversibleStep>());
            }
        }

        /// <summary>
        /// Stores an entry, such as an edited one, without counting it in the statistics.
        /// </summary>
        internal void StoreEntry(TreeBuilder entry)
        {
            // Replaces any entry already at that index, and unlike Record it leaves the statistics
            // unchanged.
            entries[entry.Index()] = entry;
        }

        /// <summary>
        /// A newly created entry is not added to the dictionary. It is stored only when it is
        /// passed back through IItemSequence.Record(IItem), so repeated calls for an unstored index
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
                entry.Index(index);
                entry.Category(Selection.EntryKind.Idle);
                // A new entry starts as Idle, with its message text taken from the buffered line at
                // the same index.
                entry.SetMessageText(lines[index]);
            }
            return entry;
        }

        internal void NotifyListeners(MainForm.UiFlags flags)
        {
            // Listeners are called in the order they were added, each with the same flags.
            foreach (IRenderer listener in listeners)
            {
                listener.Render(flags);
            }
        }

        /// <summary>
        /// Clears lines, entries and the run statistics and sets the end index and start index to
        /// -1, which makes SelectedCount return 0.
        /// </summary>
        internal void Reset()
        {
            lines.Clear();
            entries.Clear();
            // A new statistics object is created rather than cleared, so the loaded count starts
            // again at 0.
            statistics = new RunStatistics();
            SetCurrentEntry(null);
            EndIndex(-1);
            StartIndex(-1);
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

        IItem IItemSequence.Current()
        {
            return Current();
        }

        /// <summary>
        /// Storing an entry always counts it in the statistics, even when the same index is
        /// stored again, so resubmitting an entry counts it twice.
        /// </summary>
        void IItemSequence.Record(IItem item)
        {
            TreeBuilder entry = item as TreeBuilder;
            entries[entry.Index()] = entry;
            // The entry is counted under its category at the moment of this call; an entry still
            // Idle only raises the total.
            statistics.Record(entry);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class SelectionEnumerator : System.Collections.Generic.IEnumerator<IItem>, System.IDisposable, System.Collections.IEnumerator
        {
            private Selection owner;
            private int position = -1;
            private int start = -1;
            private int end = -1;

            public SelectionEnumerator(Selection owner)
            {
                this.owner = owner;
                // The bounds are copied once, and position starts at start, so the first MoveNext
                // moves the owner to the start entry.
                start = this.owner.StartIndex();
                end = this.owner.EndIndex();
                position = start;
            }

            public IItem Current
            {
                get
                {
                    // This returns whatever entry MoveTo has just made current; read before the
                    // first MoveNext, it gives the entry that was current before, which may be
                    // null.
                    return owner.Current();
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
                    // Example: start 2 and end 4 move to entries 2, 3 and 4, then return false
                    // once position reaches 5.
                    owner.MoveTo(position++);
                }
                return hasNext;
            }

            public void Reset()
            {
                // Only the start bound is read again from the owner; the end stays as it was
                // copied when the enumerator was built.
                position = owner.StartIndex();
            }
        }

        /// <summary>
        /// RunStatistics counts Skipped, Ignored and Blocked as not run and Passed and Failed as
        /// timed; Idle, Active and Queued only raise the total.
        /// </summary>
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
        /// <summary>
        /// Set from outside by Selection.LoadMessages; total rises on every Record, and totalTicks
        /// adds up only passed and failed durations.
        /// </summary>
        private int loaded;
        private int total;
        private int skipped;
        private int ignored;
        private int passed;
        private int failed;
        private int blocked;
        private long totalTicks;

        internal int Loaded()
        {
            return loaded;
        }

        internal void Loaded(int value)
        {
            loaded = value;
        }

        public override string ToString()
        {
            // The loaded and total figures are always part of the text; the other two parts depend
            // on the counters.
            string text = TextResources.StringTable.Text64() + this.Loaded().ToString() + TextResources.StringTable.Text65() + total.ToString();
            // The guard keeps the average from dividing by zero when no entry has passed or
            // failed.
            if (passed + failed > 0)
            {
                // Example: 30,000,000 ticks over 2 entries gives 1.5 s.
                System.TimeSpan average = new System.TimeSpan(totalTicks / (passed + failed));
                // Whole seconds plus Milliseconds / 1000 drops anything below a millisecond:
                // 12,345,678 ticks is 1.2345678 s and prints as 1.234.
                text = text + TextResources.StringTable.Text66() + (passed + failed).ToString() + TextResources.StringTable.Text67() + passed.ToString() + TextResources.StringTable.Text68() + failed.ToString() + TextResources.StringTable.Text69() + ((int)average.TotalSeconds + average.Milliseconds / 1000d).ToString() + TextResources.StringTable.Text70();
            }
            // This part appears whenever anything was recorded, so it can show 0 not run when
            // every entry passed or failed.
            if (total > 0)
            {
                text = text + TextResources.StringTable.Text71() + (skipped + ignored + blocked).ToString() + TextResources.StringTable.Text67() + blocked.ToString() + TextResources.StringTable.Text72() + skipped.ToString() + TextResources.StringTable.Text73() + ignored.ToString() + TextResources.StringTable.Text74();
            }
            return text;
        }

        internal void Record(TreeBuilder entry)
        {
            // Total rises before any category check, so each call counts once even when no later
            // branch matches.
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
        /// <summary>
        /// Source of the rows that Initialize reads from; it is kept so Initialize can be run again
        /// later.
        /// </summary>
        private ILayout layout;
        private NamedNode segment;
        private IToken field;
        private IToken repetition;
        private IToken component;
        private IToken subcomponent;
        /// <summary>
        /// Null until Steps is assigned, so AddStep needs the list set first, as Selection.MoveTo
        /// does right after building the pipeline.
        /// </summary>
        private System.Collections.Generic.IList<Pipeline.IReversibleStep> steps;

        public NamedNode Segment()
        {
            return segment;
        }

        public void Segment(NamedNode value)
        {
            segment = value;
        }

        public IToken Field()
        {
            return field;
        }

        public void Field(IToken value)
        {
            field = value;
        }

        public IToken Repetition()
        {
            return repetition;
        }

        public void Repetition(IToken value)
        {
            repetition = value;
        }

        public IToken Component()
        {
            return component;
        }

        public void Component(IToken value)
        {
            component = value;
        }

        public IToken Subcomponent()
        {
            return subcomponent;
        }

        public void Subcomponent(IToken value)
        {
            subcomponent = value;
        }

        public bool ContainsReference(IToken token)
        {
            return Segment() == token || Field() == token || Repetition() == token || Component() == token || Subcomponent() == token;
        }

        public Pipeline(ILayout layout)
        {
            this.layout = layout;
            // The positions are set during construction, so the layout must already have at least
            // one row whose chain of first members reaches a subcomponent.
            Initialize();
        }

        /// <summary>
        /// Takes the first row as segment and then follows FirstMember() four times. Every link in
        /// that chain must be non-null, or a later call throws.
        /// </summary>
        internal void Initialize()
        {
            Segment(layout.Rows()[0]);
            Field(Segment().FirstMember());
            Repetition(Field().FirstMember());
            Component(Repetition().FirstMember());
            Subcomponent(Component().FirstMember());
        }

        internal System.Collections.Generic.IList<Pipeline.IReversibleStep> Steps()
        {
            return steps;
        }

        internal void Steps(System.Collections.Generic.IList<Pipeline.IReversibleStep> value)
        {
            steps = value;
        }

        internal void AddStep(Pipeline.IReversibleStep step)
        {
            // Apply runs before the step is added, so a step whose Apply throws is never recorded,
            // and the list keeps the order in which steps were applied.
            step.Apply();
            this.Steps().Add(step);
        }

        internal abstract class EntryStep : Pipeline.IReversibleStep
        {
            /// <summary>
            /// Set by the subclasses; TextReplaceStep turns it on in Apply and off in Revert.
            /// </summary>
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
                // Both arrays are cloned so that later changes to the entry's text or the caller's
                // array cannot change what Apply or Revert restores.
                SetOriginal((char[])target.MessageText().Clone());
                SetReplacement((char[])replacement.Clone());
                Target(target);
                IsApplied(false);
            }

            public override void Apply()
            {
                // The replacement is the clone made when the step was built, so later changes to
                // the caller's array do not affect what is applied.
                Target().SetMessageText(Replacement());
                IsApplied(true);
            }

            public override void Revert()
            {
                // Restores the text captured when the step was built, not when it was applied, so
                // any text set between building and reverting is also discarded.
                Target().SetMessageText(Original());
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
            /// <summary>
            /// The flag is read and written through two overloads of the same name; TextReplaceStep
            /// sets it in both Apply and Revert.
            /// </summary>
            bool IsApplied();

            void IsApplied(bool applied);

            void Apply();

            void Revert();
        }
    }
}
