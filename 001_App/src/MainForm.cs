/*
 * Loads messages through background read jobs, polls them into a shared Selection on a 100 ms
 * timer, shows the list, the current message and its reply, and starts sends on a worker thread.
 * Handlers change the Selection and then ask it to notify its listeners, this form among them,
 * with flags naming the views Render should redraw. The timer runs while a read job or a sender is
 * alive and stops once both are gone. Status text from the sending thread reaches the status bar
 * through StatusUpdater, which goes through the static current form and marshals to the UI thread.
 * Destinations are kept in numbered settings slots, the one last used in slot zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using TextResources;

namespace App
{
    /// <summary>
    /// The sender's main window: loads messages, shows and edits them, and sends the chosen range
    /// to a destination.
    /// </summary>
    internal class MainForm : Form, IRenderer
    {
        /// <summary>
        /// The views that a change asks to render again.
        /// </summary>
        [Flags]
        internal enum UiFlags
        {
            None = 0,
            List = 1,
            Message = 2,
            Status = 4,
            /// <summary>
            /// All is 1 | 2 | 4 = 7, so Render redraws every view.
            /// </summary>
            All = List | Message | Status,
        }

        /// <summary>
        /// Puts status texts into the open window's status bar from any thread.
        /// </summary>
        internal static class StatusUpdater
        {
            /// <summary>
            /// Behaves exactly as SetReadyText: both pass the text unchanged to SetText.
            /// </summary>
            internal static void SetBusyText(string text)
            {
                SetText(text);
            }

            internal static void SetReadyText(string text)
            {
                SetText(text);
            }

            private static void SetText(string text)
            {
                // Copied to a local so that the form checked below is the same one the delegate
                // uses, even if current is replaced meanwhile.
                MainForm form = current;
                // BeginInvoke needs a created window handle; before one exists, or with no form,
                // the text is dropped rather than queued.
                if (form == null || !form.IsHandleCreated)
                {
                    return;
                }
                // Posts to the UI thread without waiting, so the sending thread is not blocked and
                // the label is only touched on the thread that owns it.
                form.BeginInvoke((MethodInvoker)delegate { form.tsStatus.Text = text; });
            }
        }

        /// <summary>
        /// The number of destinations kept in the settings.
        /// </summary>
        private const int MaxDestinations = 10;

        /// <summary>
        /// The most recently constructed form; StatusUpdater reads it from other threads.
        /// </summary>
        private static MainForm current;

        private Selection selection = new Selection();
        /// <summary>
        /// Command-line paths, read once when the form loads.
        /// </summary>
        private string[] startFiles;
        /// <summary>
        /// The job polled by the timer; null when no read is running.
        /// </summary>
        private IChunkBuffer readJob;
        /// <summary>
        /// Not null while a send run is alive; Render uses this to enable Send or Stop.
        /// </summary>
        private MessageSender messageSender;
        /// <summary>
        /// Walks the shown reply; null when the current entry has no reply, so reply clicks are
        /// ignored.
        /// </summary>
        private ItemNavigator navigator;
        /// <summary>
        /// What the message views last showed; Render compares these by reference to skip
        /// rebuilding the text.
        /// </summary>
        private TreeBuilder shownEntry;
        private char[] shownMessageText;
        private char[] shownReplyText;
        /// <summary>
        /// True while Render runs, so handlers ignore the control events that Render itself raises.
        /// </summary>
        private bool rendering;

        private IContainer components;
        private ToolStrip tsMain;
        private ToolStripButton tsOpen;
        private ToolStripButton tsPaste;
        private ToolStripButton tsClear;
        private ToolStripSeparator tsSeparator1;
        private ToolStripButton tsSend;
        private ToolStripButton tsStop;
        private ToolStripSeparator tsSeparator2;
        private ToolStripButton tsApply;
        private ToolStripButton tsUndo;
        private ToolStripButton tsCopy;
        private ToolStripSeparator tsSeparator3;
        private ToolStripButton tsLog;
        private ToolStripButton tsAbout;
        private StatusStrip ssMain;
        private ToolStripStatusLabel tsStatus;
        private ToolStripStatusLabel tsSummary;
        private ToolStripStatusLabel tsStatistics;
        private FlowLayoutPanel pnlDestination;
        private Label lblName;
        private ComboBox cbDestination;
        private Label lblHost;
        private TextBox txtHost;
        private Label lblPort;
        private NumericUpDown nudPort;
        private CheckBox chkWait;
        private Label lblTimeout;
        private NumericUpDown nudTimeout;
        private CheckBox chkStop;
        private FlowLayoutPanel pnlSelect;
        private Label lblFrom;
        private NumericUpDown nudFrom;
        private Label lblTo;
        private NumericUpDown nudTo;
        private Label lblSegment;
        private ComboBox cbSegment;
        private Label lblField;
        private NumericUpDown nudField;
        private NumericUpDown nudRepeat;
        private NumericUpDown nudComponent;
        private NumericUpDown nudSubcomponent;
        private Label lblPath;
        private SplitContainer splitMain;
        private ListView lvMessages;
        private ColumnHeader colNumber;
        private ColumnHeader colStatus;
        private ColumnHeader colTime;
        private SplitContainer splitText;
        private RichTextBox rtbMessage;
        private RichTextBox rtbReply;
        private System.Windows.Forms.Timer tmrPoll;
        private OpenFileDialog ofdOpen;

        public MainForm(string[] args)
        {
            InitializeComponent();
            startFiles = args;
            current = this;
            // Registers the form as a listener, so NotifyListeners calls reach Render.
            selection.AddListener(this);
        }

        /// <summary>
        /// Reads the kept destinations, the newest first, up to the first empty slot.
        /// </summary>
        internal static List<EntryRecord> LoadDestinations()
        {
            List<EntryRecord> destinations = new List<EntryRecord>();
            // Reading stops at the first empty slot: with slots 0 and 1 filled, 2 empty and 3
            // filled, only two destinations load.
            for (int i = 0; i < MaxDestinations; i++)
            {
                // The key is Text78 followed by the slot index, so slot 3 uses Text78 with "3"
                // appended.
                string value = ConfigStore.GetAppSetting(StringTable.Text78() + i.ToString());
                if (string.IsNullOrEmpty(value))
                {
                    break;
                }
                destinations.Add(new EntryRecord(value));
            }
            return destinations;
        }

        /// <summary>
        /// Keeps the destination just used first, followed by the known ones under other names.
        /// The list never shrinks, so no stale slot is left behind.
        /// </summary>
        internal static List<EntryRecord> SaveDestinations(EntryRecord used, IEnumerable<EntryRecord> known)
        {
            // The used record always goes first, so at least one slot is written. For example,
            // used A and known [B, A, C] give [A, B, C] in slots 0 to 2. Known entries are only
            // compared with used, so two known entries with the same title are both kept. The
            // Count check caps the list at MaxDestinations.
            List<EntryRecord> destinations = new List<EntryRecord>();
            destinations.Add(used);
            foreach (EntryRecord destination in known)
            {
                if (destinations.Count < MaxDestinations && destination.Title() != used.Title())
                {
                    destinations.Add(destination);
                }
            }
            for (int i = 0; i < destinations.Count; i++)
            {
                ConfigStore.SetConfigValue(StringTable.Text78() + i.ToString(), destinations[i].Serialize());
            }
            return destinations;
        }

        /// <summary>
        /// Renders the views that the flags name from the selection's current state.
        /// </summary>
        public void Render(UiFlags flags)
        {
            // Set first so every control change below is ignored by the event handlers.
            rendering = true;
            TreeBuilder entry = selection.Current();
            if ((flags & UiFlags.List) != 0)
            {
                lvMessages.BeginUpdate();
                // Trims rows from the end, then adds rows numbered from one, until the row count
                // equals the selection's message count.
                while (lvMessages.Items.Count > selection.MessageCount())
                {
                    lvMessages.Items.RemoveAt(lvMessages.Items.Count - 1);
                }
                while (lvMessages.Items.Count < selection.MessageCount())
                {
                    lvMessages.Items.Add(new ListViewItem(new string[] { (lvMessages.Items.Count + 1).ToString(), "", "" }));
                }
                for (int i = 0; i < lvMessages.Items.Count; i++)
                {
                    // Every row is refreshed, not only new ones, because status and time change as
                    // a send progresses.
                    TreeBuilder item = selection.GetOrCreateEntry(i);
                    lvMessages.Items[i].SubItems[1].Text = item.Category().ToString();
                    // A zero duration shows blank; otherwise the time is shown as whole
                    // milliseconds, so 12.6 ms shows as "13".
                    lvMessages.Items[i].SubItems[2].Text = item.Duration() == TimeSpan.Zero ? "" : item.Duration().TotalMilliseconds.ToString("0");
                    // Only the current entry's row is selected; lvMessages_SelectedIndexChanged
                    // returns early because rendering is set.
                    lvMessages.Items[i].Selected = entry != null && i == entry.Index();
                }
                lvMessages.EndUpdate();
            }
            // The text is rebuilt when the entry or either char array differs by reference, or
            // when there is no entry. A new array from an edit redraws; the same array object does
            // not.
            if ((flags & UiFlags.Message) != 0 && (entry != shownEntry || entry == null || entry.MessageText() != shownMessageText || entry.ReplyText() != shownReplyText))
            {
                shownEntry = entry;
                shownMessageText = entry == null ? null : entry.MessageText();
                shownReplyText = entry == null ? null : entry.ReplyText();
                // A view holds one character per segment end, as the element offsets count it.
                rtbMessage.Text = entry == null ? "" : entry.Message().BuildText().Replace('\r', '\n');
                // The reply view is filled only when the entry has reply text.
                rtbReply.Text = shownReplyText == null ? "" : entry.Reply().BuildText().Replace('\r', '\n');
                // The navigator belongs to the shown reply, so it is rebuilt here and left null
                // when there is no reply.
                navigator = null;
                if (shownReplyText != null)
                {
                    navigator = new ItemNavigator(entry.Reply());
                    navigator.Path(new Pipeline(navigator));
                }
                // The segment choices are the path names of the entry's rows, in row order.
                cbSegment.Items.Clear();
                if (entry != null)
                {
                    foreach (NamedNode row in entry.Rows())
                    {
                        cbSegment.Items.Add(row.Entry().Path());
                    }
                }
                // Cleared because the old element path does not apply to the newly shown text.
                lblPath.Text = "";
            }
            if ((flags & UiFlags.Status) != 0)
            {
                tsSummary.Text = selection.Summary();
                tsStatistics.Text = selection.GetStatisticsText();
                // The boxes are one-based while the selection is zero-based: StartIndex 0 shows as
                // 1.
                nudFrom.Value = selection.StartIndex() + 1;
                nudTo.Value = selection.EndIndex() + 1;
                // Sending and moving through the list are both disabled while a sender is alive.
                tsSend.Enabled = lvMessages.Enabled = messageSender == null;
                tsStop.Enabled = messageSender != null;
                tsApply.Enabled = tsCopy.Enabled = rtbMessage.Enabled = cbSegment.Enabled = nudField.Enabled = nudRepeat.Enabled = nudComponent.Enabled = nudSubcomponent.Enabled = entry != null;
                // Undo is enabled only when the entry's path has a step to revert.
                tsUndo.Enabled = entry != null && entry.Path() != null && entry.Path().Steps().Count > 0;
            }
            rendering = false;
        }

        /// <summary>
        /// Shows the selected element's path, from the segment down to the deepest level chosen,
        /// and its value.
        /// </summary>
        private void ShowPath(Pipeline path)
        {
            // With no segment chosen there is nothing to show, so the label is cleared.
            if (path.Segment() == null)
            {
                lblPath.Text = "";
                return;
            }
            string text = path.Segment().Entry().Path();
            IToken last = path.Segment();
            // Levels are taken from the top down and stop at the first null. With field 3 and
            // repetition 1 but no component, the label reads the segment path, Text79 and 3,
            // Text79 and 1, then Text80 and the repetition's text.
            foreach (IToken token in new IToken[] { path.Field(), path.Repetition(), path.Component(), path.Subcomponent() })
            {
                if (token == null)
                {
                    break;
                }
                text = text + StringTable.Text79() + token.Number();
                last = token;
            }
            lblPath.Text = text + StringTable.Text80() + last.Text();
        }

        private void StartRead(IChunkBuffer job)
        {
            // A new job replaces any earlier one, which is then no longer polled; the job is
            // started before the timer that reads it.
            readJob = job;
            readJob.Start();
            tmrPoll.Start();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            cbDestination.Items.AddRange(LoadDestinations().ToArray());
            if (cbDestination.Items.Count > 0)
            {
                // Selecting index 0 raises cbDestination_SelectedIndexChanged, which fills the
                // host, port and option fields.
                cbDestination.SelectedIndex = 0;
            }
            if (startFiles.Length > 0)
            {
                StartRead(new FileReadJob(startFiles));
            }
            selection.NotifyListeners(UiFlags.All);
        }

        /// <summary>
        /// Pulls what a read job has split into the selection, once more after it reports empty so
        /// that the last message is kept, and follows a running send.
        /// </summary>
        private void tmrPoll_Tick(object sender, EventArgs e)
        {
            if (readJob != null)
            {
                // Read before loading, so that the load made on the tick that reports empty still
                // runs and keeps the remainder.
                bool done = readJob.IsEmpty();
                selection.LoadMessages(readJob);
                if (done)
                {
                    readJob = null;
                }
            }
            // Finished is set once a run has ended.
            if (messageSender != null && messageSender.Finished)
            {
                // Clearing the sender lets the render below enable Send and the list again.
                messageSender = null;
            }
            // The timer stops only when neither a read nor a send is left to follow.
            if (readJob == null && messageSender == null)
            {
                tmrPoll.Stop();
            }
            selection.NotifyListeners(UiFlags.All);
        }

        private void tsOpen_Click(object sender, EventArgs e)
        {
            if (ofdOpen.ShowDialog(this) == DialogResult.OK)
            {
                StartRead(new FileReadJob(ofdOpen.FileNames));
            }
        }

        private void tsPaste_Click(object sender, EventArgs e)
        {
            StartRead(new TextReadJob(Clipboard.GetText()));
        }

        private void tsClear_Click(object sender, EventArgs e)
        {
            selection.Reset();
            selection.NotifyListeners(UiFlags.All);
        }

        private void tsSend_Click(object sender, EventArgs e)
        {
            // The name comes from the combo's text, so a name typed into the box saves as a new
            // destination.
            EntryRecord destination = new EntryRecord(cbDestination.Text, txtHost.Text, (int)nudPort.Value, chkWait.Checked, (int)nudTimeout.Value, chkStop.Checked);
            List<EntryRecord> known = new List<EntryRecord>();
            // Copied before the items are cleared below.
            foreach (EntryRecord item in cbDestination.Items)
            {
                known.Add(item);
            }
            cbDestination.Items.Clear();
            cbDestination.Items.AddRange(SaveDestinations(destination, known).ToArray());
            // Raises cbDestination_SelectedIndexChanged, which reloads the fields from the saved
            // record.
            cbDestination.SelectedIndex = 0;
            selection.Destination(destination);
            // Reset before each run, because Stop and closing the form leave the flag set.
            selection.IsCancelled(false);
            messageSender = new MessageSender(selection);
            // The sender's messages go through StatusUpdater, since they are raised on the worker
            // thread.
            messageSender.AddHandler(new Notifier.MessageHandler(StatusUpdater.SetReadyText));
            new Thread(messageSender.Run).Start();
            // Started so the tick notices Finished and clears messageSender.
            tmrPoll.Start();
            selection.NotifyListeners(UiFlags.Status);
        }

        private void tsStop_Click(object sender, EventArgs e)
        {
            // Only sets the flag; messageSender is cleared by the timer once the run reports
            // Finished.
            selection.IsCancelled(true);
        }

        /// <summary>
        /// Replaces the current message's text with the edited one; the entry is kept so that the
        /// edit survives moving away and back.
        /// </summary>
        private void tsApply_Click(object sender, EventArgs e)
        {
            TreeBuilder entry = selection.Current();
            // The view shows '\n' where the stored text has '\r', so the edit is converted back
            // before it becomes a step.
            entry.Path().AddStep(new Pipeline.TextReplaceStep(entry, rtbMessage.Text.Replace('\n', '\r').ToCharArray()));
            entry.Path().Initialize();
            selection.StoreEntry(entry);
            selection.NotifyListeners(UiFlags.All);
        }

        private void tsUndo_Click(object sender, EventArgs e)
        {
            TreeBuilder entry = selection.Current();
            IList<Pipeline.IReversibleStep> steps = entry.Path().Steps();
            // The step is reverted before it is removed, and the path is initialized again
            // afterwards. The button is enabled only when at least one step exists.
            steps[steps.Count - 1].Revert();
            steps.RemoveAt(steps.Count - 1);
            entry.Path().Initialize();
            selection.NotifyListeners(UiFlags.All);
        }

        private void tsCopy_Click(object sender, EventArgs e)
        {
            selection.CopyToClipboard();
        }

        private void tsLog_Click(object sender, EventArgs e)
        {
            // CheckOnClick makes the button toggle its own Checked state; logging follows it.
            Notifier.Enabled = tsLog.Checked;
        }

        private void tsAbout_Click(object sender, EventArgs e)
        {
            new AboutDialog().ShowDialog(this);
        }

        private void cbDestination_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only when an item is selected; typing in the box does not raise this event.
            EntryRecord destination = (EntryRecord)cbDestination.SelectedItem;
            txtHost.Text = destination.Host();
            nudPort.Value = destination.Port();
            chkWait.Checked = destination.WaitForAck();
            nudTimeout.Value = destination.Timeout();
            chkStop.Checked = destination.StopOnFailure();
        }

        private void lvMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during Render and while the list briefly has no selection as one row is
            // swapped for another.
            if (rendering || lvMessages.SelectedIndices.Count == 0)
            {
                return;
            }
            selection.MoveTo(lvMessages.SelectedIndices[0]);
            selection.NotifyListeners(UiFlags.Message | UiFlags.Status);
        }

        private void nudFrom_ValueChanged(object sender, EventArgs e)
        {
            if (!rendering)
            {
                // Converts the one-based box value to the zero-based index.
                selection.StartIndex((int)nudFrom.Value - 1);
                selection.NotifyListeners(UiFlags.Status);
            }
        }

        private void nudTo_ValueChanged(object sender, EventArgs e)
        {
            if (!rendering)
            {
                selection.EndIndex((int)nudTo.Value - 1);
                selection.NotifyListeners(UiFlags.Status);
            }
        }

        private void rtbMessage_SelectionChanged(object sender, EventArgs e)
        {
            if (!rendering)
            {
                // The caret offset works as an element offset because Render turned each '\r' into
                // a single '\n'.
                selection.SelectAt(rtbMessage.SelectionStart);
                ShowPath(selection.Current().Path());
            }
        }

        private void rtbReply_SelectionChanged(object sender, EventArgs e)
        {
            if (!rendering && navigator != null)
            {
                // Clicks in the reply move the navigator, not the selection, and the label shows
                // the reply's element.
                navigator.SelectAt(rtbReply.SelectionStart);
                ShowPath(navigator.Path());
            }
        }

        private void cbSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!rendering)
            {
                // Selects by the segment path as shown in the list.
                selection.SelectByName(cbSegment.Text);
                ShowPath(selection.Current().Path());
            }
        }

        private void nudField_ValueChanged(object sender, EventArgs e)
        {
            selection.SelectField((int)nudField.Value);
            ShowPath(selection.Current().Path());
        }

        private void nudRepeat_ValueChanged(object sender, EventArgs e)
        {
            selection.SelectRepetition((int)nudRepeat.Value);
            ShowPath(selection.Current().Path());
        }

        private void nudComponent_ValueChanged(object sender, EventArgs e)
        {
            selection.SelectComponent((int)nudComponent.Value);
            ShowPath(selection.Current().Path());
        }

        private void nudSubcomponent_ValueChanged(object sender, EventArgs e)
        {
            selection.SelectSubcomponent((int)nudSubcomponent.Value);
            ShowPath(selection.Current().Path());
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A run still waiting for a reply ends at its next check.
            selection.IsCancelled(true);
        }

        /// <summary>
        /// components holds the poll timer, so disposing it stops the timer as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// splitMain is added first, so when docking it is laid out last and, docked Fill, takes
        /// the space the toolbar, panels and status bar leave. The window title comes from
        /// AboutDialog.GetTitle.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tsMain = new ToolStrip();
            tsOpen = new ToolStripButton();
            tsPaste = new ToolStripButton();
            tsClear = new ToolStripButton();
            tsSeparator1 = new ToolStripSeparator();
            tsSend = new ToolStripButton();
            tsStop = new ToolStripButton();
            tsSeparator2 = new ToolStripSeparator();
            tsApply = new ToolStripButton();
            tsUndo = new ToolStripButton();
            tsCopy = new ToolStripButton();
            tsSeparator3 = new ToolStripSeparator();
            tsLog = new ToolStripButton();
            tsAbout = new ToolStripButton();
            ssMain = new StatusStrip();
            tsStatus = new ToolStripStatusLabel();
            tsSummary = new ToolStripStatusLabel();
            tsStatistics = new ToolStripStatusLabel();
            pnlDestination = new FlowLayoutPanel();
            lblName = new Label();
            cbDestination = new ComboBox();
            lblHost = new Label();
            txtHost = new TextBox();
            lblPort = new Label();
            nudPort = new NumericUpDown();
            chkWait = new CheckBox();
            lblTimeout = new Label();
            nudTimeout = new NumericUpDown();
            chkStop = new CheckBox();
            pnlSelect = new FlowLayoutPanel();
            lblFrom = new Label();
            nudFrom = new NumericUpDown();
            lblTo = new Label();
            nudTo = new NumericUpDown();
            lblSegment = new Label();
            cbSegment = new ComboBox();
            lblField = new Label();
            nudField = new NumericUpDown();
            nudRepeat = new NumericUpDown();
            nudComponent = new NumericUpDown();
            nudSubcomponent = new NumericUpDown();
            lblPath = new Label();
            splitMain = new SplitContainer();
            lvMessages = new ListView();
            colNumber = new ColumnHeader();
            colStatus = new ColumnHeader();
            colTime = new ColumnHeader();
            splitText = new SplitContainer();
            rtbMessage = new RichTextBox();
            rtbReply = new RichTextBox();
            tmrPoll = new System.Windows.Forms.Timer(components);
            ofdOpen = new OpenFileDialog();
            tsMain.SuspendLayout();
            ssMain.SuspendLayout();
            pnlDestination.SuspendLayout();
            pnlSelect.SuspendLayout();
            ((ISupportInitialize)(nudPort)).BeginInit();
            ((ISupportInitialize)(nudTimeout)).BeginInit();
            ((ISupportInitialize)(nudFrom)).BeginInit();
            ((ISupportInitialize)(nudTo)).BeginInit();
            ((ISupportInitialize)(nudField)).BeginInit();
            ((ISupportInitialize)(nudRepeat)).BeginInit();
            ((ISupportInitialize)(nudComponent)).BeginInit();
            ((ISupportInitialize)(nudSubcomponent)).BeginInit();
            splitMain.Panel1.SuspendLayout();
            splitMain.Panel2.SuspendLayout();
            splitMain.SuspendLayout();
            splitText.Panel1.SuspendLayout();
            splitText.Panel2.SuspendLayout();
            splitText.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            tsMain.Items.AddRange(new ToolStripItem[] {
            tsOpen,
            tsPaste,
            tsClear,
            tsSeparator1,
            tsSend,
            tsStop,
            tsSeparator2,
            tsApply,
            tsUndo,
            tsCopy,
            tsSeparator3,
            tsLog,
            tsAbout});
            tsMain.Name = "tsMain";
            tsMain.TabIndex = 0;
            tsOpen.Name = "tsOpen";
            tsOpen.Text = "Open";
            tsOpen.ToolTipText = "Open message files";
            tsOpen.Click += new EventHandler(tsOpen_Click);
            tsPaste.Name = "tsPaste";
            tsPaste.Text = "Paste";
            tsPaste.ToolTipText = "Load the messages on the clipboard";
            tsPaste.Click += new EventHandler(tsPaste_Click);
            tsClear.Name = "tsClear";
            tsClear.Text = "Clear";
            tsClear.Click += new EventHandler(tsClear_Click);
            tsSeparator1.Name = "tsSeparator1";
            tsSend.Name = "tsSend";
            tsSend.Text = "Send";
            tsSend.ToolTipText = "Send the chosen range";
            tsSend.Click += new EventHandler(tsSend_Click);
            tsStop.Name = "tsStop";
            tsStop.Text = "Stop";
            tsStop.Click += new EventHandler(tsStop_Click);
            tsSeparator2.Name = "tsSeparator2";
            tsApply.Name = "tsApply";
            tsApply.Text = "Apply edit";
            tsApply.ToolTipText = "Keep the edited text of the current message";
            tsApply.Click += new EventHandler(tsApply_Click);
            tsUndo.Name = "tsUndo";
            tsUndo.Text = "Undo";
            tsUndo.Click += new EventHandler(tsUndo_Click);
            tsCopy.Name = "tsCopy";
            tsCopy.Text = "Copy";
            tsCopy.ToolTipText = "Copy the current message and its reply";
            tsCopy.Click += new EventHandler(tsCopy_Click);
            tsSeparator3.Name = "tsSeparator3";
            tsLog.CheckOnClick = true;
            tsLog.Name = "tsLog";
            tsLog.Text = "Log traffic";
            tsLog.ToolTipText = "Write the traffic to a log file beside the program";
            tsLog.Click += new EventHandler(tsLog_Click);
            tsAbout.Name = "tsAbout";
            tsAbout.Text = "About";
            tsAbout.Click += new EventHandler(tsAbout_Click);
            // 
            // ssMain
            // 
            ssMain.Items.AddRange(new ToolStripItem[] {
            tsStatus,
            tsSummary,
            tsStatistics});
            ssMain.LayoutStyle = ToolStripLayoutStyle.Flow;
            ssMain.Name = "ssMain";
            ssMain.TabIndex = 5;
            tsStatus.Name = "tsStatus";
            tsSummary.Name = "tsSummary";
            tsStatistics.Name = "tsStatistics";
            // 
            // pnlDestination
            // 
            pnlDestination.AutoSize = true;
            pnlDestination.Controls.Add(lblName);
            pnlDestination.Controls.Add(cbDestination);
            pnlDestination.Controls.Add(lblHost);
            pnlDestination.Controls.Add(txtHost);
            pnlDestination.Controls.Add(lblPort);
            pnlDestination.Controls.Add(nudPort);
            pnlDestination.Controls.Add(chkWait);
            pnlDestination.Controls.Add(lblTimeout);
            pnlDestination.Controls.Add(nudTimeout);
            pnlDestination.Controls.Add(chkStop);
            pnlDestination.Dock = DockStyle.Top;
            pnlDestination.Name = "pnlDestination";
            pnlDestination.TabIndex = 1;
            lblName.Anchor = AnchorStyles.Left;
            lblName.AutoSize = true;
            lblName.Name = "lblName";
            lblName.Text = "Destination";
            cbDestination.Name = "cbDestination";
            cbDestination.Size = new System.Drawing.Size(140, 21);
            cbDestination.TabIndex = 0;
            cbDestination.SelectedIndexChanged += new EventHandler(cbDestination_SelectedIndexChanged);
            lblHost.Anchor = AnchorStyles.Left;
            lblHost.AutoSize = true;
            lblHost.Name = "lblHost";
            lblHost.Text = "Host";
            txtHost.Name = "txtHost";
            txtHost.Size = new System.Drawing.Size(120, 20);
            txtHost.TabIndex = 1;
            lblPort.Anchor = AnchorStyles.Left;
            lblPort.AutoSize = true;
            lblPort.Name = "lblPort";
            lblPort.Text = "Port";
            nudPort.Maximum = new decimal(65535);
            nudPort.Name = "nudPort";
            nudPort.Size = new System.Drawing.Size(65, 20);
            nudPort.TabIndex = 2;
            nudPort.Value = new decimal(2575);
            chkWait.AutoSize = true;
            chkWait.Checked = true;
            chkWait.Name = "chkWait";
            chkWait.TabIndex = 3;
            chkWait.Text = "Wait for ACK";
            lblTimeout.Anchor = AnchorStyles.Left;
            lblTimeout.AutoSize = true;
            lblTimeout.Name = "lblTimeout";
            lblTimeout.Text = "Timeout (s)";
            nudTimeout.Maximum = new decimal(3600);
            nudTimeout.Name = "nudTimeout";
            nudTimeout.Size = new System.Drawing.Size(55, 20);
            nudTimeout.TabIndex = 4;
            nudTimeout.Value = new decimal(10);
            chkStop.AutoSize = true;
            chkStop.Name = "chkStop";
            chkStop.TabIndex = 5;
            chkStop.Text = "Stop on a failed ACK";
            // 
            // pnlSelect
            // 
            pnlSelect.AutoSize = true;
            pnlSelect.Controls.Add(lblFrom);
            pnlSelect.Controls.Add(nudFrom);
            pnlSelect.Controls.Add(lblTo);
            pnlSelect.Controls.Add(nudTo);
            pnlSelect.Controls.Add(lblSegment);
            pnlSelect.Controls.Add(cbSegment);
            pnlSelect.Controls.Add(lblField);
            pnlSelect.Controls.Add(nudField);
            pnlSelect.Controls.Add(nudRepeat);
            pnlSelect.Controls.Add(nudComponent);
            pnlSelect.Controls.Add(nudSubcomponent);
            pnlSelect.Controls.Add(lblPath);
            pnlSelect.Dock = DockStyle.Top;
            pnlSelect.Name = "pnlSelect";
            pnlSelect.TabIndex = 2;
            lblFrom.Anchor = AnchorStyles.Left;
            lblFrom.AutoSize = true;
            lblFrom.Name = "lblFrom";
            lblFrom.Text = "Send from";
            nudFrom.Maximum = new decimal(int.MaxValue);
            nudFrom.Name = "nudFrom";
            nudFrom.Size = new System.Drawing.Size(60, 20);
            nudFrom.TabIndex = 0;
            nudFrom.ValueChanged += new EventHandler(nudFrom_ValueChanged);
            lblTo.Anchor = AnchorStyles.Left;
            lblTo.AutoSize = true;
            lblTo.Name = "lblTo";
            lblTo.Text = "to";
            nudTo.Maximum = new decimal(int.MaxValue);
            nudTo.Name = "nudTo";
            nudTo.Size = new System.Drawing.Size(60, 20);
            nudTo.TabIndex = 1;
            nudTo.ValueChanged += new EventHandler(nudTo_ValueChanged);
            lblSegment.Anchor = AnchorStyles.Left;
            lblSegment.AutoSize = true;
            lblSegment.Name = "lblSegment";
            lblSegment.Text = "Segment";
            cbSegment.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSegment.Name = "cbSegment";
            cbSegment.Size = new System.Drawing.Size(80, 21);
            cbSegment.TabIndex = 2;
            cbSegment.SelectedIndexChanged += new EventHandler(cbSegment_SelectedIndexChanged);
            lblField.Anchor = AnchorStyles.Left;
            lblField.AutoSize = true;
            lblField.Name = "lblField";
            lblField.Text = "Field, repetition, component, subcomponent";
            nudField.Name = "nudField";
            nudField.Size = new System.Drawing.Size(45, 20);
            nudField.TabIndex = 3;
            nudField.ValueChanged += new EventHandler(nudField_ValueChanged);
            nudRepeat.Name = "nudRepeat";
            nudRepeat.Size = new System.Drawing.Size(45, 20);
            nudRepeat.TabIndex = 4;
            nudRepeat.ValueChanged += new EventHandler(nudRepeat_ValueChanged);
            nudComponent.Name = "nudComponent";
            nudComponent.Size = new System.Drawing.Size(45, 20);
            nudComponent.TabIndex = 5;
            nudComponent.ValueChanged += new EventHandler(nudComponent_ValueChanged);
            nudSubcomponent.Name = "nudSubcomponent";
            nudSubcomponent.Size = new System.Drawing.Size(45, 20);
            nudSubcomponent.TabIndex = 6;
            nudSubcomponent.ValueChanged += new EventHandler(nudSubcomponent_ValueChanged);
            lblPath.Anchor = AnchorStyles.Left;
            lblPath.AutoSize = true;
            lblPath.Name = "lblPath";
            // 
            // splitMain
            // 
            splitMain.Dock = DockStyle.Fill;
            splitMain.Name = "splitMain";
            splitMain.Panel1.Controls.Add(lvMessages);
            splitMain.Panel2.Controls.Add(splitText);
            splitMain.Size = new System.Drawing.Size(900, 450);
            splitMain.SplitterDistance = 230;
            splitMain.TabIndex = 3;
            lvMessages.Columns.AddRange(new ColumnHeader[] {
            colNumber,
            colStatus,
            colTime});
            lvMessages.Dock = DockStyle.Fill;
            lvMessages.FullRowSelect = true;
            lvMessages.HideSelection = false;
            lvMessages.MultiSelect = false;
            lvMessages.Name = "lvMessages";
            lvMessages.TabIndex = 0;
            lvMessages.UseCompatibleStateImageBehavior = false;
            lvMessages.View = View.Details;
            lvMessages.SelectedIndexChanged += new EventHandler(lvMessages_SelectedIndexChanged);
            colNumber.Text = "No.";
            colNumber.Width = 50;
            colStatus.Text = "Status";
            colStatus.Width = 80;
            colTime.Text = "Time (ms)";
            colTime.Width = 70;
            splitText.Dock = DockStyle.Fill;
            splitText.Name = "splitText";
            splitText.Orientation = Orientation.Horizontal;
            splitText.Panel1.Controls.Add(rtbMessage);
            splitText.Panel2.Controls.Add(rtbReply);
            splitText.Size = new System.Drawing.Size(666, 450);
            splitText.SplitterDistance = 280;
            splitText.TabIndex = 1;
            rtbMessage.DetectUrls = false;
            rtbMessage.Dock = DockStyle.Fill;
            rtbMessage.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            rtbMessage.Name = "rtbMessage";
            rtbMessage.TabIndex = 0;
            rtbMessage.WordWrap = false;
            rtbMessage.SelectionChanged += new EventHandler(rtbMessage_SelectionChanged);
            rtbReply.DetectUrls = false;
            rtbReply.Dock = DockStyle.Fill;
            rtbReply.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            rtbReply.Name = "rtbReply";
            rtbReply.ReadOnly = true;
            rtbReply.TabIndex = 0;
            rtbReply.WordWrap = false;
            rtbReply.SelectionChanged += new EventHandler(rtbReply_SelectionChanged);
            // 
            // tmrPoll
            // 
            tmrPoll.Interval = 100;
            tmrPoll.Tick += new EventHandler(tmrPoll_Tick);
            // 
            // ofdOpen
            // 
            ofdOpen.Filter = "HL7 messages (*.hl7;*.txt)|*.hl7;*.txt|All files (*.*)|*.*";
            ofdOpen.Multiselect = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(splitMain);
            this.Controls.Add(pnlSelect);
            this.Controls.Add(pnlDestination);
            this.Controls.Add(tsMain);
            this.Controls.Add(ssMain);
            this.Name = "MainForm";
            this.Text = new AboutDialog().GetTitle();
            this.Load += new EventHandler(MainForm_Load);
            this.FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            tsMain.ResumeLayout(false);
            tsMain.PerformLayout();
            ssMain.ResumeLayout(false);
            ssMain.PerformLayout();
            pnlDestination.ResumeLayout(false);
            pnlDestination.PerformLayout();
            pnlSelect.ResumeLayout(false);
            pnlSelect.PerformLayout();
            ((ISupportInitialize)(nudPort)).EndInit();
            ((ISupportInitialize)(nudTimeout)).EndInit();
            ((ISupportInitialize)(nudFrom)).EndInit();
            ((ISupportInitialize)(nudTo)).EndInit();
            ((ISupportInitialize)(nudField)).EndInit();
            ((ISupportInitialize)(nudRepeat)).EndInit();
            ((ISupportInitialize)(nudComponent)).EndInit();
            ((ISupportInitialize)(nudSubcomponent)).EndInit();
            splitMain.Panel1.ResumeLayout(false);
            splitMain.Panel2.ResumeLayout(false);
            splitMain.ResumeLayout(false);
            splitText.Panel1.ResumeLayout(false);
            splitText.Panel2.ResumeLayout(false);
            splitText.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
