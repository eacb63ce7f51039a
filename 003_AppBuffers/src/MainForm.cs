using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using App.Localization;

namespace App.Buffers
{
    /// <summary>
    /// HL7 Messages Filter Form to allow splitting large HL7 logs.
    /// </summary>
    /// <remarks>Use to extract subsets of HL7 messages from a log file.</remarks>
    public class MainForm : Form
    {
        private DocumentSession messages;
        private OpenFileDialog openFile;
        private AboutDialog aboutDialog;
        private ProgressMonitor progressMonitor;
        private IContainer components;
        private ToolStrip tsToolStrip;
        private StatusStrip ssStatusStrip;
        private TableLayoutPanel tlPanelMessageFilter;
        private ListView lvFiles;
        private TableLayoutPanel tlPanelFilterLayout;
        private CheckBox cbSubsets;
        private TextBox txtExclude;
        private Label label4;
        private Button getResultsButton;
        private ComboBox cbCriteria;
        private ToolStripStatusLabel tsStatusLabel;
        private ToolStripButton addFilesToolStripButton;
        private ToolStripButton removeFilesToolStripButton;
        private ToolStripSeparator tsSeparator2;
        private ToolStripButton aboutToolStripButton;
        private ToolStripButton saveResultsToolStripButton;
        private ToolStripSeparator tsSeparator1;
        private ToolStripButton selectNoneToolStripButton;
        private BackgroundWorker backgroundUpdateFiles;
        private RadioButton rbInclude;
        private RadioButton rbExclude;
        private TextBox txtWait;
        private ToolStripButton selectAllToolStripButton;
        private BackgroundWorker backgroundUpdateResults;
        private ListView lvResults;
        private ImageList resultsImageList;
        private GroupBox gbMessages;
        private TextBox txtInclude;
        private NumericUpDown nuDendNumber;
        private NumericUpDown nuDstart;
        private NumericUpDown nuDpDfileNumber;
        private Label lblFilter;
        private Label lblTo;
        private SplitContainer splitContainer;
        private GroupBox gbResults;
        private GroupBox groupBox2;
        private Label label6;
        private Label label7;
        private ToolTip tipFilter;
        private ToolStripButton websiteToolStripButton;
        private ToolStripButton contactHL7SoftwareDeveloperHyperToolStripButton;
        private ToolStripSeparator tsSeparator3;

        #region ui event handlers

        /// <summary>
        /// Constructor for the Message Filter Form.
        /// </summary>
        /// <remarks>Wires up the module for the required form actions.</remarks>
        public MainForm()
        {
            InitializeComponent();
            this.lvFiles.AllowDrop = true;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            
            this.lvFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Files_MouseDown);
            this.lvFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.Files_DragDrop);
            this.lvFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.Files_DragEnter);
            
            // Double buffering limits flicker while the files view is refreshed every 100 ms
            // during reads.
            ControlHelper.EnableStyles(lvFiles);

            this.openFile = new OpenFileDialog
            {
                Multiselect = true
            };

            aboutDialog = new AboutDialog();
            messages = new DocumentSession(new FormBinder(this), aboutDialog);
            // The form starts in the Idle state before any log has been added.
            messages.SetExportKind(DocumentSession.ExportKind.Idle);
        }

        /// <summary>
        /// Handler for the about button clicked event.
        /// </summary>
        /// <remarks>
        /// Action to show the about dialog.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void About_Click(object sender, EventArgs e)
        {
            aboutDialog.ShowDialog();
        }

        /// <summary>
        /// Handler for the form load event.
        /// </summary>
        /// <remarks>
        /// Action to load the file and results views with columns and load last filter used into controls.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            ColumnHeader filesColumn1 = new ColumnHeader();
            ColumnHeader filesColumn2 = new ColumnHeader();
            ColumnHeader filesColumn3 = new ColumnHeader();
            filesColumn1.Text = StringResources.GetString49();
            filesColumn1.TextAlign = HorizontalAlignment.Left;
            filesColumn1.Width = 270;
            lvFiles.Columns.Add(filesColumn1);
            filesColumn2.TextAlign = HorizontalAlignment.Left;
            filesColumn2.Text = StringResources.GetString50();
            filesColumn2.Width = 120;
            lvFiles.Columns.Add(filesColumn2);
            filesColumn3.TextAlign = HorizontalAlignment.Left;
            filesColumn3.Text = StringResources.GetString51();
            filesColumn3.Width = 300;
            lvFiles.Columns.Add(filesColumn3);

            ColumnHeader resultsColumn1 = new ColumnHeader();
            ColumnHeader resultsColumn2 = new ColumnHeader();
            ColumnHeader resultsColumn3 = new ColumnHeader();
            ColumnHeader resultsColumn4 = new ColumnHeader();
            resultsColumn1.Text = StringResources.GetString52();
            resultsColumn1.TextAlign = HorizontalAlignment.Left;
            resultsColumn1.Width = 300;
            lvResults.Columns.Add(resultsColumn1);
            resultsColumn2.TextAlign = HorizontalAlignment.Left;
            resultsColumn2.Text = StringResources.GetString53();
            resultsColumn2.Width = 90;
            lvResults.Columns.Add(resultsColumn2);
            resultsColumn3.TextAlign = HorizontalAlignment.Left;
            resultsColumn3.Text = StringResources.GetString54();
            resultsColumn3.Width = 120;
            lvResults.Columns.Add(resultsColumn3);
            resultsColumn4.TextAlign = HorizontalAlignment.Left;
            resultsColumn4.Text = StringResources.GetString55();
            resultsColumn4.Width = 90;
            lvResults.Columns.Add(resultsColumn4);

            List<LineRecord> criteria = TrackLoader.LoadHistory();
            // With no saved criteria, a default record is created, saved and listed, so the
            // picklist is never empty.
            if (criteria.Count == 0)
            {
                messages.SetCurrent(new LineRecord());
                messages.StoreCurrent();
                cbCriteria.Items.Add(messages.Current());
            }
            else
            {
                cbCriteria.Items.Clear();
                cbCriteria.Items.AddRange(criteria.ToArray());
                // Setting SelectedIndex raises Criteria_SelectedIndexChanged, which also sets the
                // current record. The next line sets it again explicitly.
                cbCriteria.SelectedIndex = 0;
                messages.SetCurrent((LineRecord)cbCriteria.SelectedItem);
            }
            // Pushes the current record into the filter controls.
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Starts monitoring the progress of a background task.
        /// </summary>
        private void StartProgress()
        {
            // One monitor serves both workers, so a running one is kept.
            if (progressMonitor == null)
            {
                progressMonitor = new ProgressMonitor();
            }
        }

        /// <summary>
        /// Stops monitoring the progress of a background task and frees the monitor.
        /// </summary>
        private void StopProgress()
        {
            // Repeated calls do nothing once the monitor has been freed, and it is kept while
            // either worker still runs.
            if (progressMonitor != null && !backgroundUpdateFiles.IsBusy && !backgroundUpdateResults.IsBusy)
            {
                progressMonitor.Dispose();
                progressMonitor = null;
            }
        }

        /// <summary>
        /// Handler for the files view add file clicked event.
        /// </summary>
        /// <remarks>
        /// Action to post an open file dialog to allow the source HL7 log(s) to be selected interactively.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void AddFiles_Click(object sender, EventArgs e)
        {
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                AddFiles(openFile.FileNames);
            }
        }

        /// <summary>
        /// Handler for the files view add multiple files.
        /// </summary>
        /// <remarks>
        /// Common routine to add multiple files to the files view based on the files selected either interactively or via drag and drop.
        /// </remarks>
        /// <param name="filepaths">The array of file paths.</param>
        private void AddFiles(string[] filepaths)
        {
            foreach(string filepath in filepaths)
            {
                AudioFile log = new AudioFile(filepath);
                messages.AddPage(log);
            }

            // Validates the form before starting the background read.
            Validate();

            StartProgress();
            // Only one files worker runs at a time. Pages added while it is busy are still stored
            // in the session by AddPage above.
            if (!backgroundUpdateFiles.IsBusy)
            {
                // Drops are refused while files are being read, so the page list cannot be added
                // to or reordered mid-read. UpdateFiles_RunWorkerCompleted turns drops back on.
                lvFiles.AllowDrop = false;
                backgroundUpdateFiles.RunWorkerAsync(string.Empty);
            }
        }

        /// <summary>
        /// Handler for the files view async process data retrieval.
        /// </summary>
        /// <remarks>
        /// Action to initate the process of data retrieval to update the files view.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void UpdateFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (AudioFile log in messages.Pages())
            {
                // Only logs whose Results are still null are read, so files loaded by an earlier
                // run are not read again when more files are added.
                if (log.Results() == null)
                {
                    // Marked as being read before the scan starts, so the polling below waits
                    // until the scan has read the whole file.
                    log.SetLoaded(false);
                    log.StartScan();
                }
            }

            // Polls every 100 ms until no page of the session is loading. Each ReportProgress call
            // runs UpdateFiles_ProgressChanged on the UI thread, so the files view refreshes while
            // the reads finish.
            while (messages.HasLoadingPages())
            {
                System.Threading.Thread.Sleep(100);
                backgroundUpdateFiles.ReportProgress(0);
            }
        }

        /// <summary>
        /// Handler for the files view async process progress indicator.
        /// </summary>
        /// <remarks>
        /// Action to update the files view whilst processing and querying the log file messages and to indicate periodic progress.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void UpdateFiles_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            messages.RefreshPages();
            messages.SetExportKind(DocumentSession.ExportKind.FilesLoading);
        }

        /// <summary>
        /// Handler for the files view when data retrieval completed.
        /// </summary>
        /// <remarks>
        /// Action to respond to the files view display when data retrieval has completed.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void UpdateFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            messages.RefreshPages();
            messages.SetExportKind(DocumentSession.ExportKind.FilesLoaded);

            StopProgress();
            // Drops are turned back on only after the read has completed.
            lvFiles.AllowDrop = true;
        }

        /// <summary>
        /// Handler for the files view external drag and drop.
        /// </summary>
        /// <remarks>
        /// Action to handle the drop of files onto the files view and reorder the file list items.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs" /> instance containing the event data.</param>
        private void Files_DragDrop(object sender, DragEventArgs e)
        {
            // An external file drop adds the files and returns; only an internal drag goes on to
            // the reorder step below. An internal drag with nothing selected returns early.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])(e.Data.GetData(DataFormats.FileDrop, false));
                AddFiles(files);
                return;
            }
            else if (lvFiles.SelectedItems.Count == 0)
            {
                return;
            }

            // Drop coordinates are in screen space and must be turned into client coordinates
            // before hit-testing the list.
            Point p = lvFiles.PointToClient(new Point(e.X, e.Y));
            ListViewItem target = lvFiles.GetItemAt(p.X, p.Y);
            // A drop onto empty space below the last item has no target, so the order is left
            // unchanged.
            if (target == null)
            {
                return;
            }
            // The index of the item under the cursor is the destination for every selected item.
            int n = target.Index;
            List<int> indices = new List<int>();
            // Collects the indices of the selected items in selection order and passes them to the
            // session, which owns the page order.
            for (int i = 0; i <= lvFiles.SelectedItems.Count - 1; i++)
            {
                indices.Add(lvFiles.SelectedItems[i].Index);
            }
            messages.MovePages(indices, n);
            // The view is rebuilt from the session after the reorder, not moved item by item.
            messages.RefreshPages();
        }

        /// <summary>
        /// Handler for the files view external drag and drop.
        /// </summary>
        /// <remarks>
        /// Action to enable files to be dragged and dropped onto the files view control.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs" /> instance containing the event data.</param>
        private void Files_DragEnter(object sender, DragEventArgs e)
        {
            // A drag from outside carrying files is always accepted as a copy.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            // For other data, Move is allowed only when one of the offered formats matches the
            // resource-named format. Otherwise the effect stays at its default and the drop is
            // refused.
            int last = e.Data.GetFormats().Length - 1;
            for (int i = 0; i <= last; i++)
            {
                if (e.Data.GetFormats()[i].Equals(StringResources.GetString56()))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// Handler for the files view drag down.
        /// </summary>
        /// <remarks>
        /// Action to start dragging the selected items of the files view.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemDragEventArgs" /> instance containing the event data.</param>
        private void Files_MouseDown(object sender, ItemDragEventArgs e)
        {
            // The payload is the selected item collection and only Move is offered.
            // Files_DragEnter and Files_DragDrop depend on this.
            lvFiles.DoDragDrop(lvFiles.SelectedItems, DragDropEffects.Move);
        }

        /// <summary>
        /// Handler for the files view remove the selected files menu item clicked event.
        /// </summary>
        /// <remarks>
        /// Action to remove the selected files from the files view and internal file list.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void RemoveFiles_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvFiles.SelectedItems)
            {
                messages.RemovePage(item);
            }
        }

        /// <summary>
        /// Handler for the save button clicked event.
        /// </summary>
        /// <remarks>
        /// Action to open the save file dialog to save the results page to file.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void SaveResults_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = "Text Files (*.txt)|*.txt|Log Files (*.log)|*.log|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects the *.log entry.
            saveFile.FilterIndex = 2;
            saveFile.RestoreDirectory = true;
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                Stream stream;
                // The stream from OpenFile is handed to the session to write the results.
                if ((stream = saveFile.OpenFile()) != null)
                {
                    messages.WriteBlocks(stream);
                }
            }
        }

        /// <summary>
        /// Handler for the message filter button clicked event.
        /// </summary>
        /// <remarks>
        /// Action to start the message filter process for comparing against filter criteria.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ApplyFilter_Click(object sender, EventArgs e)
        {
            StartProgress();

            // The results worker starts before the criteria list is reloaded. Only one results
            // worker runs at a time; a click while a filter is still active starts none.
            if (!backgroundUpdateResults.IsBusy)
            {
                backgroundUpdateResults.RunWorkerAsync(string.Empty);
            }

            // Reloads the saved criteria, including the current one, and selects the first entry.
            // Setting SelectedIndex raises Criteria_SelectedIndexChanged, which makes that entry
            // current.
            List<LineRecord> criteria = TrackLoader.AddToHistory(messages.Current());
            cbCriteria.Items.Clear();
            cbCriteria.Items.AddRange(criteria.ToArray());
            cbCriteria.SelectedIndex = 0;
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the results async process data retrieval.
        /// </summary>
        /// <remarks>
        /// Action to run the filter and report periodic progress whilst it is active.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void UpdateResults_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts the filter. The loop below reports progress every 100 ms while it is active,
            // so the results view refreshes on the UI thread.
            messages.ApplyFilter();

            while (messages.HasSearchingPages())
            {
                System.Threading.Thread.Sleep(100);
                backgroundUpdateResults.ReportProgress(0);
            }
        }

        /// <summary>
        /// Handler for the results async process progress indicator.
        /// </summary>
        /// <remarks>
        /// Action to update the results view whilst processing and querying the log file messages and to indicate periodic progress.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void UpdateResults_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // During the run the results are shown in the Filtering state. Completion switches them to
            // the Filtered state.
            messages.RefreshAll();
            messages.SetExportKind(DocumentSession.ExportKind.Filtering);
        }

        /// <summary>
        /// Handler for the results view when data retrieval completed.
        /// </summary>
        /// <remarks>
        /// Action to respond to the results view display when data retrieval has completed.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void UpdateResults_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            messages.RefreshAll();
            messages.SetExportKind(DocumentSession.ExportKind.Filtered);

            // The progress monitor is freed only after the final results update.
            StopProgress();
        }

        /// <summary>
        /// Handler for the select filter picklist selected index changed event.
        /// </summary>
        /// <remarks>
        /// Action to load the selected filter into the filter controls.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Criteria_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is cast with "as", so a selection that is not a LineRecord passes null
            // to SetCurrent.
            messages.SetCurrent(cbCriteria.SelectedItem as LineRecord);
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the exclude radio button checked changed event.
        /// </summary>
        /// <remarks>
        /// Action to set the exclude setting of the filter.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Exclude_CheckedChanged(object sender, EventArgs e)
        {
            messages.Current().SetIncludes(!rbExclude.Checked);
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the subsets checkbox checked changed event.
        /// </summary>
        /// <remarks>
        /// Action to set the subsets setting of the filter.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Subsets_CheckedChanged(object sender, EventArgs e)
        {
            messages.Current().SetSecondCondition(cbSubsets.Checked);
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the wait text changed event.
        /// </summary>
        /// <remarks>
        /// Action to validate the entry once a three character entry has been entered.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Wait_TextChanged(object sender, EventArgs e)
        {
            // Validation runs as soon as three characters are typed, not only when focus leaves
            // the box.
            if (txtWait.Text.Length == 3)
            {
                Wait_Leave(sender, e);
            }
        }

        /// <summary>
        /// Handler for the wait text leave event.
        /// </summary>
        /// <remarks>
        /// Action to store the wait characters and to inform the user when they were not accepted.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Wait_Leave(object sender, EventArgs e)
        {
            // The code is stored first and then read back. It counts as accepted only if the
            // stored value equals the upper-cased entry, so lower-case input that the record
            // normalises still passes.
            messages.Current().SetCode(txtWait.Text);
            if (txtWait.Text.ToUpper().Equals(messages.Current().GetCode()))
            {
                messages.DisplayCurrent();
            }
            else
            {
                // A rejected entry is selected and refocused so the user can retype it straight
                // away, and a message explains why.
                txtWait.SelectAll();
                txtWait.Focus();
                MessageBox.Show(StringResources.GetString58());
            }
        }

        /// <summary>
        /// Handler for the exclude text changed event.
        /// </summary>
        /// <remarks>
        /// Action to store the exclude text in the filter.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Exclude_TextChanged(object sender, EventArgs e)
        {
            messages.Current().SetValue(txtExclude.Text);
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the include text changed event.
        /// </summary>
        /// <remarks>
        /// Action to store the include text in the filter.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Include_TextChanged(object sender, EventArgs e)
        {
            messages.Current().SetSecondValue(txtInclude.Text);
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the results view item click event.
        /// </summary>
        /// <remarks>
        /// Action to toggle the selected destination files and grey out the disabled ones.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Results_Click(object sender, EventArgs e)
        {
            // Selected results are passed to RestoreSnapshot. Unselected items whose text already ends
            // with the resource suffix are only greyed out.
            foreach (ListViewItem item in lvResults.Items)
            {
                if (item.Selected)
                {
                    messages.RestoreSnapshot(item);
                }
                else if (item.Text.EndsWith(StringResources.GetString59()))
                {
                    item.ForeColor = SystemColors.GrayText;
                    item.BackColor = SystemColors.InactiveBorder;
                }
            }
        }

        /// <summary>
        /// Handler for the select all button click event.
        /// </summary>
        /// <remarks>
        /// Action to select all destination files for output.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void SelectAll_Click(object sender, EventArgs e)
        {
            // Selects all destination files for output through the session.
            messages.ResetAllChunks();
        }

        /// <summary>
        /// Handler for the select none button click event.
        /// </summary>
        /// <remarks>
        /// Action to deselect all destination files from output and mark them as disabled.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void SelectNone_Click(object sender, EventArgs e)
        {
            // The session inverts what every file keeps. The loop then updates only the
            // items, leaving list contents unchanged.
            messages.InvertAllChunks();
            foreach (ListViewItem item in lvResults.Items)
            {
                // Items that already end with the suffix are skipped, so the marker text is not
                // appended twice on repeated clicks.
                if (!item.Text.EndsWith(StringResources.GetString59()))
                {
                    item.ForeColor = SystemColors.GrayText;
                    item.BackColor = SystemColors.InactiveBorder;
                    item.Text += StringResources.GetString60();
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// Handler for the files view item select event.
        /// </summary>
        /// <remarks>
        /// Action to refresh the form state when the selection of the files view changes.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Files_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Any change to the files selection resets the session state, which re-evaluates the
            // commands.
            messages.SetExportKind(DocumentSession.ExportKind.Idle);
        }

        /// <summary>
        /// Handler for the file number changed event.
        /// </summary>
        /// <remarks>
        /// Action to set the file number of the filter.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void FileNumber_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value is passed unconverted. The control limits it to 1 to 99.
            messages.Current().SetField(nuDpDfileNumber.Value);
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the sequence start number changed event.
        /// </summary>
        /// <remarks>
        /// Action to convert the number to Int32 and set the sequence start number.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Start_ValueChanged(object sender, EventArgs e)
        {
            // The control range of 1 to 99 means the cast to int cannot overflow or lose digits.
            messages.Current().SetComponent((int)nuDstart.Value);
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the end number changed event.
        /// </summary>
        /// <remarks>
        /// Action to convert the number to Int32 and set the end number.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void EndNumber_ValueChanged(object sender, EventArgs e)
        {
            // Same 1 to 99 range as the start number, so the int cast is exact.
            messages.Current().SetSecondComponent((int)nuDendNumber.Value);
            messages.DisplayCurrent();
        }

        /// <summary>
        /// Handler for the contact website hyper link event.
        /// </summary>
        /// <remarks>
        /// Action to open a browser window with the author's particulars.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Website_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringResources.GetString61());
        }

        /// <summary>
        /// Handler for the contact email hyper link event.
        /// </summary>
        /// <remarks>
        /// Action to open a mail window with the author's particulars.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Contact_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(StringResources.GetString62());
        }
        #endregion

        /// <summary>
        /// Dispose of all of the controls and free resources.
        /// </summary>
        /// <remarks>
        /// Free the resources when disposing.
        /// </remarks>
        /// <param name="disposing">Whether we are disposing or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region controls

        /// <summary>
        /// Custom code to initialise the UI controls.
        /// </summary>
        /// <remarks>
        /// Initialise the UI controls.
        /// </remarks>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            tsToolStrip = new ToolStrip();
            tsSeparator1 = new ToolStripSeparator();
            tsSeparator3 = new ToolStripSeparator();
            tsSeparator2 = new ToolStripSeparator();
            ssStatusStrip = new StatusStrip();
            tsStatusLabel = new ToolStripStatusLabel();
            tlPanelMessageFilter = new TableLayoutPanel();
            tlPanelFilterLayout = new TableLayoutPanel();
            gbMessages = new GroupBox();
            label7 = new Label();
            label6 = new Label();
            nuDendNumber = new NumericUpDown();
            lblTo = new Label();
            txtInclude = new TextBox();
            txtExclude = new TextBox();
            nuDstart = new NumericUpDown();
            cbSubsets = new CheckBox();
            nuDpDfileNumber = new NumericUpDown();
            lblFilter = new Label();
            txtWait = new TextBox();
            label4 = new Label();
            gbResults = new GroupBox();
            groupBox2 = new GroupBox();
            rbInclude = new RadioButton();
            rbExclude = new RadioButton();
            cbCriteria = new ComboBox();
            getResultsButton = new Button();
            splitContainer = new SplitContainer();
            lvFiles = new ListView();
            resultsImageList = new ImageList(components);
            lvResults = new ListView();
            backgroundUpdateFiles = new System.ComponentModel.BackgroundWorker();
            backgroundUpdateResults = new System.ComponentModel.BackgroundWorker();
            tipFilter = new ToolTip(components);
            addFilesToolStripButton = new ToolStripButton();
            removeFilesToolStripButton = new ToolStripButton();
            saveResultsToolStripButton = new ToolStripButton();
            selectAllToolStripButton = new ToolStripButton();
            selectNoneToolStripButton = new ToolStripButton();
            websiteToolStripButton = new ToolStripButton();
            contactHL7SoftwareDeveloperHyperToolStripButton = new ToolStripButton();
            aboutToolStripButton = new ToolStripButton();
            tsToolStrip.SuspendLayout();
            ssStatusStrip.SuspendLayout();
            tlPanelMessageFilter.SuspendLayout();
            tlPanelFilterLayout.SuspendLayout();
            gbMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(nuDendNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nuDstart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nuDpDfileNumber)).BeginInit();
            gbResults.SuspendLayout();
            groupBox2.SuspendLayout();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsToolStrip
            // 
            tsToolStrip.Items.AddRange(new ToolStripItem[] {
            addFilesToolStripButton,
            removeFilesToolStripButton,
            saveResultsToolStripButton,
            tsSeparator1,
            selectAllToolStripButton,
            selectNoneToolStripButton,
            tsSeparator3,
            websiteToolStripButton,
            contactHL7SoftwareDeveloperHyperToolStripButton,
            tsSeparator2,
            aboutToolStripButton});
            tsToolStrip.Location = new System.Drawing.Point(0, 0);
            tsToolStrip.Name = "tsToolStrip";
            tsToolStrip.Size = new System.Drawing.Size(787, 25);
            tsToolStrip.TabIndex = 0;
            tsToolStrip.Text = "toolStrip1";
            // 
            // tsSeparator1
            // 
            tsSeparator1.Name = "tsSeparator1";
            tsSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSeparator3
            // 
            tsSeparator3.Name = "tsSeparator3";
            tsSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSeparator2
            // 
            tsSeparator2.Name = "tsSeparator2";
            tsSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // ssStatusStrip
            // 
            ssStatusStrip.Items.AddRange(new ToolStripItem[] {
            tsStatusLabel});
            ssStatusStrip.Location = new System.Drawing.Point(0, 531);
            ssStatusStrip.Name = "ssStatusStrip";
            ssStatusStrip.Size = new System.Drawing.Size(787, 22);
            ssStatusStrip.TabIndex = 1;
            ssStatusStrip.Text = "statusStrip1";
            // 
            // tsStatusLabel
            // 
            tsStatusLabel.AutoSize = false;
            tsStatusLabel.Name = "tsStatusLabel";
            tsStatusLabel.Size = new System.Drawing.Size(250, 17);
            tsStatusLabel.Text = "No HL7 log files selected";
            tsStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlPanelMessageFilter
            // 
            tlPanelMessageFilter.ColumnCount = 1;
            tlPanelMessageFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlPanelMessageFilter.Controls.Add(tlPanelFilterLayout, 0, 1);
            tlPanelMessageFilter.Controls.Add(splitContainer, 0, 0);
            tlPanelMessageFilter.Dock = DockStyle.Fill;
            tlPanelMessageFilter.Location = new System.Drawing.Point(0, 25);
            tlPanelMessageFilter.Name = "tlPanelMessageFilter";
            tlPanelMessageFilter.RowCount = 2;
            tlPanelMessageFilter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlPanelMessageFilter.RowStyles.Add(new RowStyle(SizeType.Absolute, 134F));
            tlPanelMessageFilter.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            tlPanelMessageFilter.Size = new System.Drawing.Size(787, 506);
            tlPanelMessageFilter.TabIndex = 2;
            // 
            // tlPanelFilterLayout
            // 
            tlPanelFilterLayout.AutoSize = true;
            tlPanelFilterLayout.ColumnCount = 2;
            tlPanelFilterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlPanelFilterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 350F));
            tlPanelFilterLayout.Controls.Add(gbMessages, 0, 0);
            tlPanelFilterLayout.Controls.Add(gbResults, 1, 0);
            tlPanelFilterLayout.Dock = DockStyle.Fill;
            tlPanelFilterLayout.Location = new System.Drawing.Point(3, 375);
            tlPanelFilterLayout.Name = "tlPanelFilterLayout";
            tlPanelFilterLayout.RowCount = 1;
            tlPanelFilterLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 128F));
            tlPanelFilterLayout.Size = new System.Drawing.Size(781, 128);
            tlPanelFilterLayout.TabIndex = 1;
            // 
            // gbMessages
            // 
            gbMessages.AutoSize = true;
            gbMessages.Controls.Add(label7);
            gbMessages.Controls.Add(label6);
            gbMessages.Controls.Add(nuDendNumber);
            gbMessages.Controls.Add(lblTo);
            gbMessages.Controls.Add(txtInclude);
            gbMessages.Controls.Add(txtExclude);
            gbMessages.Controls.Add(nuDstart);
            gbMessages.Controls.Add(cbSubsets);
            gbMessages.Controls.Add(nuDpDfileNumber);
            gbMessages.Controls.Add(lblFilter);
            gbMessages.Controls.Add(txtWait);
            gbMessages.Controls.Add(label4);
            gbMessages.Dock = DockStyle.Fill;
            gbMessages.Location = new System.Drawing.Point(2, 2);
            gbMessages.Margin = new Padding(2);
            gbMessages.Name = "gbMessages";
            gbMessages.Padding = new Padding(2);
            gbMessages.Size = new System.Drawing.Size(427, 124);
            gbMessages.TabIndex = 1;
            gbMessages.TabStop = false;
            gbMessages.Text = "Filter Settings";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(11, 33);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(29, 13);
            label7.TabIndex = 26;
            label7.Text = "Start";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(7, 63);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(37, 13);
            label6.TabIndex = 28;
            label6.Text = "Number";
            // 
            // nuDendNumber
            // 
            nuDendNumber.Location = new System.Drawing.Point(46, 91);
            nuDendNumber.Margin = new System.Windows.Forms.Padding(2);
            nuDendNumber.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            nuDendNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nuDendNumber.Name = "nuDendNumber";
            nuDendNumber.Size = new System.Drawing.Size(34, 20);
            nuDendNumber.TabIndex = 18;
            nuDendNumber.TextAlign = HorizontalAlignment.Center;
            tipFilter.SetToolTip(nuDendNumber, "Total number of files to spit HL7 logs into one take advantage of this to give incremental file name");
            nuDendNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nuDendNumber.ValueChanged += new System.EventHandler(EndNumber_ValueChanged);
            // 
            // lblTo
            // 
            lblTo.AutoSize = true;
            lblTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblTo.Location = new System.Drawing.Point(130, 32);
            lblTo.Margin = new Padding(2, 0, 2, 0);
            lblTo.Name = "lblTo";
            lblTo.Size = new System.Drawing.Size(26, 13);
            lblTo.TabIndex = 25;
            lblTo.Text = "Max";
            // 
            // txtInclude
            // 
            txtInclude.Location = new System.Drawing.Point(85, 91);
            txtInclude.Name = "txtInclude";
            txtInclude.Size = new System.Drawing.Size(141, 20);
            txtInclude.TabIndex = 4;
            tipFilter.SetToolTip(txtInclude, "Only include messages that contain the filter text; e.g. ADT");
            txtInclude.TextChanged += new System.EventHandler(Include_TextChanged);
            // 
            // txtExclude
            // 
            txtExclude.Location = new System.Drawing.Point(85, 61);
            txtExclude.Name = "txtExclude";
            txtExclude.Size = new System.Drawing.Size(141, 20);
            txtExclude.TabIndex = 4;
            tipFilter.SetToolTip(txtExclude, "Only include messages that contain the filter text; e.g. ADT");
            txtExclude.TextChanged += new System.EventHandler(Exclude_TextChanged);
            // 
            // nuDstart
            // 
            nuDstart.Location = new System.Drawing.Point(46, 61);
            nuDstart.Margin = new System.Windows.Forms.Padding(2);
            nuDstart.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            nuDstart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nuDstart.Name = "nuDstart";
            nuDstart.Size = new System.Drawing.Size(34, 20);
            nuDstart.TabIndex = 18;
            nuDstart.TextAlign = HorizontalAlignment.Center;
            tipFilter.SetToolTip(nuDstart, "Total number of files to spit HL7 logs into one take advantage of this to give incremental file name");
            nuDstart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nuDstart.ValueChanged += new System.EventHandler(Start_ValueChanged);
            // 
            // cbSubsets
            // 
            cbSubsets.AutoSize = true;
            cbSubsets.Location = new System.Drawing.Point(24, 93);
            cbSubsets.Name = "cbSubsets";
            cbSubsets.RightToLeft = RightToLeft.Yes;
            cbSubsets.Size = new System.Drawing.Size(15, 14);
            cbSubsets.TabIndex = 6;
            tipFilter.SetToolTip(cbSubsets, "Uncheck to disable splitting messages; default setting is checked");
            cbSubsets.UseVisualStyleBackColor = true;
            cbSubsets.CheckedChanged += new System.EventHandler(Subsets_CheckedChanged);
            // 
            // nuDpDfileNumber
            // 
            nuDpDfileNumber.Location = new System.Drawing.Point(85, 31);
            nuDpDfileNumber.Margin = new System.Windows.Forms.Padding(2);
            nuDpDfileNumber.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            nuDpDfileNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nuDpDfileNumber.Name = "nuDpDfileNumber";
            nuDpDfileNumber.Size = new System.Drawing.Size(38, 20);
            nuDpDfileNumber.TabIndex = 17;
            nuDpDfileNumber.TextAlign = HorizontalAlignment.Center;
            tipFilter.SetToolTip(nuDpDfileNumber, "Incremental file name only actioned when there are subsets i.e total number > 1");
            nuDpDfileNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nuDpDfileNumber.ValueChanged += new System.EventHandler(FileNumber_ValueChanged);
            // 
            // lblFilter
            // 
            lblFilter.AutoSize = true;
            lblFilter.Location = new System.Drawing.Point(230, 93);
            lblFilter.Name = "lblFilter";
            lblFilter.Size = new System.Drawing.Size(39, 13);
            lblFilter.TabIndex = 2;
            lblFilter.Text = "Filter";
            // 
            // txtWait
            // 
            txtWait.Location = new System.Drawing.Point(46, 31);
            txtWait.Margin = new System.Windows.Forms.Padding(2);
            txtWait.Name = "txtWait";
            txtWait.Size = new System.Drawing.Size(34, 20);
            txtWait.TabIndex = 16;
            txtWait.Text = "<cr>";
            txtWait.TextAlign = HorizontalAlignment.Center;
            txtWait.TextChanged += new System.EventHandler(Wait_TextChanged);
            txtWait.Leave += new System.EventHandler(Wait_Leave);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(230, 63);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(39, 13);
            label4.TabIndex = 2;
            label4.Text = "Filter";
            // 
            // gbResults
            // 
            gbResults.Controls.Add(groupBox2);
            gbResults.Controls.Add(cbCriteria);
            gbResults.Controls.Add(getResultsButton);
            gbResults.Dock = DockStyle.Fill;
            gbResults.Location = new System.Drawing.Point(433, 2);
            gbResults.Margin = new Padding(2);
            gbResults.Name = "gbResults";
            gbResults.Padding = new Padding(2);
            gbResults.Size = new System.Drawing.Size(346, 124);
            gbResults.TabIndex = 2;
            gbResults.TabStop = false;
            gbResults.Text = "Filter Criteria";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(rbInclude);
            groupBox2.Controls.Add(rbExclude);
            groupBox2.Location = new System.Drawing.Point(23, 54);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(162, 56);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            // 
            // rbInclude
            // 
            rbInclude.AutoSize = true;
            rbInclude.Location = new System.Drawing.Point(83, 22);
            rbInclude.Name = "rbInclude";
            rbInclude.Size = new System.Drawing.Size(63, 17);
            rbInclude.TabIndex = 14;
            rbInclude.Text = "Include";
            rbInclude.UseVisualStyleBackColor = true;
            // 
            // rbExclude
            // 
            rbExclude.AutoSize = true;
            rbExclude.Checked = true;
            rbExclude.Location = new System.Drawing.Point(13, 22);
            rbExclude.Name = "rbExclude";
            rbExclude.Size = new System.Drawing.Size(60, 17);
            rbExclude.TabIndex = 13;
            rbExclude.TabStop = true;
            rbExclude.Text = "Exclude";
            rbExclude.UseVisualStyleBackColor = true;
            rbExclude.CheckedChanged += new System.EventHandler(Exclude_CheckedChanged);
            // 
            // cbCriteria
            // 
            cbCriteria.FormattingEnabled = true;
            cbCriteria.Location = new System.Drawing.Point(24, 28);
            cbCriteria.Name = "cbCriteria";
            cbCriteria.Size = new System.Drawing.Size(286, 21);
            cbCriteria.TabIndex = 1;
            tipFilter.SetToolTip(cbCriteria, "All the saved filters are shown for selection and will cater for filters by sending or destination author");
            cbCriteria.SelectedIndexChanged += new System.EventHandler(Criteria_SelectedIndexChanged);
            // 
            // getResultsButton
            // 
            getResultsButton.Location = new System.Drawing.Point(217, 74);
            getResultsButton.Name = "getResultsButton";
            getResultsButton.Size = new System.Drawing.Size(92, 25);
            getResultsButton.TabIndex = 2;
            getResultsButton.Text = "Apply Filter";
            tipFilter.SetToolTip(getResultsButton, "Cick to apply the filter to the file(s) ensure that you have selected a filter");
            getResultsButton.UseVisualStyleBackColor = true;
            getResultsButton.Click += new System.EventHandler(ApplyFilter_Click);
            // 
            // splitContainer
            // 
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Location = new System.Drawing.Point(2, 2);
            splitContainer.Margin = new Padding(2);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(lvFiles);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(lvResults);
            splitContainer.Size = new System.Drawing.Size(783, 368);
            splitContainer.SplitterDistance = 187;
            splitContainer.SplitterWidth = 3;
            splitContainer.TabIndex = 3;
            // 
            // lvFiles
            // 
            lvFiles.Dock = DockStyle.Fill;
            lvFiles.HideSelection = false;
            lvFiles.Location = new System.Drawing.Point(0, 0);
            lvFiles.Name = "lvFiles";
            lvFiles.Size = new System.Drawing.Size(783, 187);
            lvFiles.SmallImageList = resultsImageList;
            lvFiles.TabIndex = 0;
            tipFilter.SetToolTip(lvFiles, "Select the source files here where a valid file shows a blank icon");
            lvFiles.UseCompatibleStateImageBehavior = false;
            lvFiles.View = System.Windows.Forms.View.Details;
            lvFiles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.Files_ItemSelectionChanged);
            // 
            // resultsImageList
            // 
            resultsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("resultsImageList.ImageStream")));
            resultsImageList.TransparentColor = System.Drawing.Color.Transparent;
            resultsImageList.Images.SetKeyName(0, "NoFilesToProcess.ico");
            resultsImageList.Images.SetKeyName(1, "HL7FileProgress.ico");
            resultsImageList.Images.SetKeyName(2, "HL7File.ico");
            resultsImageList.Images.SetKeyName(3, "FilesToProcess.ico");
            resultsImageList.Images.SetKeyName(4, "ProcessingWarning.ico");
            resultsImageList.Images.SetKeyName(5, "FileReadyToProcess.ico");
            resultsImageList.Images.SetKeyName(6, "HL7File01.ico");
            resultsImageList.Images.SetKeyName(7, "ProcessingNotAvailable.ico");
            resultsImageList.Images.SetKeyName(8, "HL7File02.ico");
            resultsImageList.Images.SetKeyName(9, "ProcessingAvailable.ico");
            resultsImageList.Images.SetKeyName(10, "ProcessingComplete.ico");
            // 
            // lvResults
            // 
            lvResults.Dock = DockStyle.Fill;
            lvResults.HideSelection = false;
            lvResults.Location = new System.Drawing.Point(0, 0);
            lvResults.MultiSelect = false;
            lvResults.Name = "lvResults";
            lvResults.Size = new System.Drawing.Size(783, 178);
            lvResults.SmallImageList = resultsImageList;
            lvResults.TabIndex = 2;
            tipFilter.SetToolTip(lvResults, "Select the destination files to be processed and uncheck (red) any files not to process");
            lvResults.UseCompatibleStateImageBehavior = false;
            lvResults.View = System.Windows.Forms.View.Details;
            lvResults.Click += new System.EventHandler(Results_Click);
            // 
            // backgroundUpdateFiles
            // 
            backgroundUpdateFiles.WorkerReportsProgress = true;
            backgroundUpdateFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateFiles_DoWork);
            backgroundUpdateFiles.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateFiles_ProgressChanged);
            backgroundUpdateFiles.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.UpdateFiles_RunWorkerCompleted);
            // 
            // backgroundUpdateResults
            // 
            backgroundUpdateResults.WorkerReportsProgress = true;
            backgroundUpdateResults.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateResults_DoWork);
            backgroundUpdateResults.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateResults_ProgressChanged);
            backgroundUpdateResults.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.UpdateResults_RunWorkerCompleted);
            // 
            // addFilesToolStripButton
            // 
            addFilesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addFilesToolStripButton.Image")));
            addFilesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            addFilesToolStripButton.Name = "addFilesToolStripButton";
            addFilesToolStripButton.Size = new System.Drawing.Size(49, 22);
            addFilesToolStripButton.Text = "Add";
            addFilesToolStripButton.ToolTipText = "Select HL7 log file(s) to be filtered";
            addFilesToolStripButton.Click += new System.EventHandler(this.AddFiles_Click);
            // 
            // removeFilesToolStripButton
            // 
            removeFilesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("removeFilesToolStripButton.Image")));
            removeFilesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            removeFilesToolStripButton.Name = "removeFilesToolStripButton";
            removeFilesToolStripButton.Size = new System.Drawing.Size(70, 22);
            removeFilesToolStripButton.Text = "Remove";
            removeFilesToolStripButton.ToolTipText = "Remove the selected file(s) from list";
            removeFilesToolStripButton.Click += new System.EventHandler(RemoveFiles_Click);
            // 
            // saveResultsToolStripButton
            // 
            saveResultsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveResultsToolStripButton.Image")));
            saveResultsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            saveResultsToolStripButton.Name = "saveResultsToolStripButton";
            saveResultsToolStripButton.Size = new System.Drawing.Size(51, 22);
            saveResultsToolStripButton.Text = "Save";
            saveResultsToolStripButton.ToolTipText = "Save results from files to disk";
            saveResultsToolStripButton.Click += new System.EventHandler(SaveResults_Click);
            // 
            // selectAllToolStripButton
            // 
            selectAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("selectAllToolStripButton.Image")));
            selectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            selectAllToolStripButton.Name = "selectAllToolStripButton";
            selectAllToolStripButton.Size = new System.Drawing.Size(57, 22);
            selectAllToolStripButton.Text = "Select";
            selectAllToolStripButton.ToolTipText = "Select all destination files for output";
            selectAllToolStripButton.Click += new System.EventHandler(SelectAll_Click);
            // 
            // selectNoneToolStripButton
            // 
            selectNoneToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("selectNoneToolStripButton.Image")));
            selectNoneToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            selectNoneToolStripButton.Name = "selectNoneToolStripButton";
            selectNoneToolStripButton.Size = new System.Drawing.Size(60, 22);
            selectNoneToolStripButton.Text = "Exclude";
            selectNoneToolStripButton.ToolTipText = "Deselect all destination files from output";
            selectNoneToolStripButton.Click += new System.EventHandler(SelectNone_Click);
            // 
            // websiteToolStripButton
            // 
            websiteToolStripButton.Image = ImageResources.GetWebsiteImage();
            websiteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            websiteToolStripButton.Name = "websiteToolStripButton";
            websiteToolStripButton.Size = new System.Drawing.Size(106, 22);
            websiteToolStripButton.Text = "GarriNix Website";
            websiteToolStripButton.ToolTipText = "Visit the GarriNix open source website";
            websiteToolStripButton.Click += new System.EventHandler(Website_Click);
            // 
            // contactHL7SoftwareDeveloperHyperToolStripButton
            // 
            contactHL7SoftwareDeveloperHyperToolStripButton.Image = ImageResources.GetContactImage();
            contactHL7SoftwareDeveloperHyperToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            contactHL7SoftwareDeveloperHyperToolStripButton.Name = "contactHL7SoftwareDeveloperHyperToolStripButton";
            contactHL7SoftwareDeveloperHyperToolStripButton.Size = new System.Drawing.Size(90, 22);
            contactHL7SoftwareDeveloperHyperToolStripButton.Text = "Contact Sam";
            contactHL7SoftwareDeveloperHyperToolStripButton.ToolTipText = "Contact the author of the software directly";
            contactHL7SoftwareDeveloperHyperToolStripButton.Click += new System.EventHandler(Contact_Click);
            // 
            // aboutToolStripButton
            // 
            aboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripButton.Image")));
            aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            aboutToolStripButton.Name = "aboutToolStripButton";
            aboutToolStripButton.Size = new System.Drawing.Size(60, 22);
            aboutToolStripButton.Text = "About";
            aboutToolStripButton.Click += new System.EventHandler(this.About_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 553);
            this.Controls.Add(this.tlPanelMessageFilter);
            this.Controls.Add(ssStatusStrip);
            this.Controls.Add(tsToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MessageFilter";
            this.Text = "HL7 Message File Splitter";
            this.Load += new System.EventHandler(this.MainForm_Load);
            tsToolStrip.ResumeLayout(false);
            tsToolStrip.PerformLayout();
            ssStatusStrip.ResumeLayout(false);
            ssStatusStrip.PerformLayout();
            tlPanelMessageFilter.ResumeLayout(false);
            tlPanelMessageFilter.PerformLayout();
            tlPanelFilterLayout.ResumeLayout(false);
            tlPanelFilterLayout.PerformLayout();
            gbMessages.ResumeLayout(false);
            gbMessages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(nuDendNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nuDstart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nuDpDfileNumber)).EndInit();
            gbResults.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Binds the form controls to the document session.
        /// </summary>
        /// <remarks>
        /// Moves filter settings between the controls and a record, enables the commands and fills the views.
        /// </remarks>
        internal class FormBinder
        {
            private MainForm form;
            private FlagSet editFlags;
            private PageFlags viewFlags;
            private a.RunState state;

            /// <summary>
            /// The flags that enable the toolbar commands.
            /// </summary>
            internal FlagSet EditFlags
            {
                get { return editFlags; }
                set { editFlags = value; }
            }

            /// <summary>
            /// The flags that enable the filter group boxes.
            /// </summary>
            internal PageFlags ViewFlags
            {
                get { return viewFlags; }
                set { viewFlags = value; }
            }

            /// <summary>
            /// Constructor for the form binder.
            /// </summary>
            /// <param name="form">The form whose controls are bound.</param>
            internal FormBinder(MainForm form)
            {
                this.form = form;
            }

            /// <summary>
            /// Stores the filter controls into the record.
            /// </summary>
            /// <param name="record">The record to fill.</param>
            internal void FillRecord(LineRecord record)
            {
                // The argument order must match the parameter order of LineRecord.Load. Swapping
                // two values of the same type would compile but store the wrong fields.
                record.Load(form.txtWait.Text, form.nuDpDfileNumber.Value, form.nuDstart.Value, form.txtExclude.Text, form.nuDendNumber.Value, form.txtInclude.Text, form.cbSubsets.Checked, !form.rbExclude.Checked);
            }

            /// <summary>
            /// The current run state.
            /// </summary>
            internal a.RunState State
            {
                get { return state; }
                set { state = value; }
            }

            /// <summary>
            /// Loads the record into the filter controls.
            /// </summary>
            /// <param name="record">The record to show.</param>
            internal void ShowRecord(LineRecord record)
            {
                form.txtWait.Text = record.GetCode();
                // Setting a NumericUpDown Value outside its 1 to 99 range throws
                // ArgumentOutOfRangeException, so the record values must stay in that range.
                form.nuDpDfileNumber.Value = record.GetField();
                form.nuDstart.Value = record.GetComponent();
                form.txtExclude.Text = record.Value();
                form.nuDendNumber.Value = record.GetSecondComponent();
                form.txtInclude.Text = record.SecondValue();
                form.cbSubsets.Checked = record.HasSecondCondition();
                // Each assignment here raises the control's change handler, which writes back into
                // the current record.
                form.rbExclude.Checked = !record.Includes();
                // rbInclude is set explicitly. Unchecking rbExclude does not check its sibling on
                // its own.
                form.rbInclude.Checked = !form.rbExclude.Checked;
                form.lblTo.Text = record.FieldLabel();
                form.label4.Text = record.ComponentLabel();
                form.lblFilter.Text = record.SecondComponentLabel();
                form.cbCriteria.Text = record.FormatRecord();
                // The include text, end number and its label are usable only when subsets are
                // checked.
                form.lblFilter.Enabled = form.nuDendNumber.Enabled = form.txtInclude.Enabled = form.cbSubsets.Checked;
            }

            /// <summary>
            /// Enables the commands according to the flags and run state and shows the status text.
            /// </summary>
            /// <param name="status">The status text, or null to keep the current one.</param>
            internal void UpdateCommands(string status)
            {
                form.addFilesToolStripButton.Enabled = HasFlag(FlagSet.Flag0);
                // Remove depends on the files selection, not on the edit flags.
                form.removeFilesToolStripButton.Enabled = form.lvFiles.SelectedItems.Count > 0;
                form.aboutToolStripButton.Enabled = HasFlag(FlagSet.Flag4);
                form.selectAllToolStripButton.Enabled = HasFlag(FlagSet.Flag2);
                form.selectNoneToolStripButton.Enabled = HasFlag(FlagSet.Flag3);
                // Saving is allowed only when no run is in progress (Idle or Completed) and Flag1
                // is set.
                form.saveResultsToolStripButton.Enabled = (State == a.RunState.Idle || State == a.RunState.Completed) && HasFlag(FlagSet.Flag1);
                form.gbMessages.Enabled = HasFlag(PageFlags.Readable);
                form.gbResults.Enabled = HasFlag(PageFlags.Writable);
                if (status != null)
                {
                    form.tsStatusLabel.Text = status;
                }
            }

            private bool HasFlag(FlagSet flag)
            {
                // True when any bit of the given flag is set in EditFlags.
                return (EditFlags & flag) != 0;
            }

            private bool HasFlag(PageFlags flag)
            {
                // True when any bit of the given flag is set in ViewFlags.
                return (ViewFlags & flag) != 0;
            }

            /// <summary>
            /// Adds an item to the files view.
            /// </summary>
            /// <param name="item">The item to add.</param>
            internal void AddFileItem(ListViewItem item)
            {
                form.lvFiles.Items.Add(item);
            }

            /// <summary>
            /// Adds an item to the results view.
            /// </summary>
            /// <param name="item">The item to add.</param>
            internal void AddResultItem(ListViewItem item)
            {
                form.lvResults.Items.Add(item);
            }

            /// <summary>
            /// Refills the files view with the given source files.
            /// </summary>
            /// <param name="files">The source files.</param>
            internal void ShowFiles(IList<AudioFile> files)
            {
                // The view is cleared and rebuilt, so its order always matches the list passed in.
                form.lvFiles.Items.Clear();
                foreach (AudioFile file in files)
                {
                    form.lvFiles.Items.Add(file.GetListItem());
                }
                form.lvFiles.Refresh();
            }

            /// <summary>
            /// Refills the results view with the given destination files.
            /// </summary>
            /// <param name="items">The destination files.</param>
            internal void ShowResults(IList<LibraryItem> items)
            {
                // Results are rebuilt from scratch. Colours and suffixes set directly on items by
                // Results_Click or SelectNone_Click are replaced by what ToListViewItem returns.
                form.lvResults.Items.Clear();
                foreach (LibraryItem item in items)
                {
                    form.lvResults.Items.Add(item.ListItem());
                }
                form.lvResults.Refresh();
            }

            /// <summary>
            /// Sets the form title according to the run state.
            /// </summary>
            /// <param name="runState">The run state.</param>
            internal void UpdateTitle(a.RunState runState)
            {
                // The title is reset from the about dialog each time, so the running suffix is
                // never appended twice.
                form.Text = form.aboutDialog.GetTitle();
                // Any state other than Completed or Idle counts as running and adds the suffix to
                // the title and the save tooltip.
                if (runState != a.RunState.Completed && runState != a.RunState.Idle)
                {
                    form.Text += StringResources.GetString169();
                    form.saveResultsToolStripButton.ToolTipText = StringResources.GetString170();
                }
            }
        }
    }
}
