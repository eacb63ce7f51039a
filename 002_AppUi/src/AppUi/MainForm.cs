/*
 * Builds and drives the main window: a toolbar for browsing buffered records and choosing a
 * listening port, a rich-text pane that shows one record, a grouped history list, and a status
 * strip with a link icon. Nested presenter classes each hold the form and write to its controls,
 * and most of them marshal onto the UI thread with Invoke so background callers can use them. The
 * constructor hands the four presenters and the about box to a MainPresenter, and the event
 * handlers pass user actions on to that presenter. Recently used ports are kept as a
 * most-recent-first list of up to five entries, which is saved to and loaded from the config
 * store.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.ComponentModel;

namespace AppUi
{
	/// <summary>
	/// 窗体的主界面
	/// </summary>
	public class MainForm
		:Form
	{
        /// <summary>
        /// 另存按钮不可用时的提示
        /// </summary>
        private static readonly string saveDisabledTip = Strings.StringTable.GetString146();
        /// <summary>  
        ///窗体控件处理的基类  
        /// </summary>  
        internal class PresenterBase
        {
            /// <summary>
            /// 窗体
            /// </summary>
            protected MainForm mainForm;
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="mf">窗体</param>
            internal PresenterBase(MainForm mf)
            {
                // The form reference is the only state every presenter shares; because the
                // presenters are nested inside MainForm, they can reach its private controls
                // through it.
                this.mainForm = mf;
            }

            /// <summary>
            /// Subclasses cannot chain to this private constructor, so every presenter has to be
            /// built with a form.
            /// </summary>
            private PresenterBase()
            {
            }
        }
        /// <summary>  
        ///状态栏的处理  
        /// </summary>  
        internal class StatusPresenter : MainForm.PresenterBase
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="mf">窗体</param>
            internal StatusPresenter(MainForm mf)
                : base(mf)
            {
            }

            /// <summary>
            /// 设置状态栏信息
            /// </summary>
            /// <param name="i_info">状态信息</param>
            internal void SetStatusMessage(string i_info)
            {
                // Control.Invoke runs the update synchronously on the thread that owns the status
                // strip, so the caller blocks until the label text is set.
                this.mainForm.mstStatus.Invoke(new MethodInvoker(
                                () =>
                                {
                                    this.mainForm.tsStatus.Text = i_info;
                                }));
            }
            /// <summary>
            /// 设置ImageList中图片的显示状态
            /// 1-表示可以连接，0-表示未连接
            /// </summary>
            /// <param name="i_status">图片显示状态标示</param>
            internal void SetStatusIcon(bool i_status)
            {
                // Unlike SetStatusMessage, this method does not marshal, so it writes the label on
                // whichever thread calls it. Image 1 of the shared image list marks a live link
                // and image 0 a dropped one.
                this.mainForm.tsLink.ImageIndex = i_status ? 1 : 0;
                this.mainForm.tsLink.ToolTipText = i_status ? Strings.StringTable.GetString169() : Strings.StringTable.GetString168();
            }

        }
        /// <summary>  
        ///历史记录列表的处理  
        /// </summary>  
        internal class ResultsPresenter : MainForm.PresenterBase
        {
            /// <summary>
            /// 下一条记录使用的图片序号
            /// </summary>
            internal int nextImageIndex = 2;

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="mf">窗体</param>
            internal ResultsPresenter(MainForm mf)
                : base(mf)
            {
            }

            /// <summary>
            /// 显示历史记录
            /// </summary>
            /// <param name="results">记录列表</param>
            internal void ShowResults(List<INameList> results)
            {
                // Each call rebuilds the whole list: items and groups are cleared and two fresh
                // groups are added, so the list shows exactly the given results. Record icons use
                // fixed slots in imageList1: 10 for active, 11 for stopped, and 2 through 9 as a
                // rotating set for running records.
                this.mainForm.lvAuditHistory.Invoke(new MethodInvoker(
                                () =>
                                {
                                    ListView list = this.mainForm.lvAuditHistory;
                                    list.Items.Clear();
                                    list.Groups.Clear();
                                    ListViewGroup activeGroup = new ListViewGroup(Strings.StringTable.GetString171());
                                    ListViewGroup stoppedGroup = new ListViewGroup(Strings.StringTable.GetString172());
                                    list.Groups.Add(activeGroup);
                                    list.Groups.Add(stoppedGroup);
                                    foreach (INameList result in results)
                                    {
                                        ListViewItem item;
                                        // The record's phase comes from GetPhase(). Only Stopped and
                                        // Running are singled out; any other phase falls into the
                                        // active group with the plain icon.
                                        Phase phase = (Phase)result.GetPhase();
                                        if (phase == Phase.Stopped)
                                        {
                                            item = new ListViewItem(result.Names(), 11, stoppedGroup);
                                        }
                                        else
                                        {
                                            item = new ListViewItem(result.Names(), 10, activeGroup);
                                            if (phase == Phase.Running)
                                            {
                                                //当前记录以绿色标记，并轮换图片
                                                item.UseItemStyleForSubItems = false;
                                                // With item styling turned off, only the third
                                                // column turns green; index 2 assumes Names() yields
                                                // at least three entries, one for each column added
                                                // in MainForm_Load.
                                                item.SubItems[2].BackColor = Color.LightGreen;
                                                // nextImageIndex persists across calls, so each
                                                // running record, and each refresh, moves the icon
                                                // on; for example, 9 is used, becomes 10, exceeds 9
                                                // and wraps back to 2.
                                                item.ImageIndex = this.nextImageIndex;
                                                this.nextImageIndex++;
                                                if (this.nextImageIndex > 9)
                                                {
                                                    this.nextImageIndex = 2;
                                                }
                                            }
                                        }
                                        list.Items.Add(item);
                                    }
                                    list.Refresh();
                                }));
            }
        }
        /// <summary>  
        ///导航按钮的处理  
        /// </summary>  
        internal class NavigationPresenter : MainForm.PresenterBase
        {
            private bool isEditing;
            private MessageBuffer buffer;

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="mf">窗体</param>
            internal NavigationPresenter(MainForm mf)
                : base(mf)
            {
            }

            /// <summary>
            /// 在界面线程中刷新按钮状态
            /// </summary>
            internal void RefreshOnUi()
            {
                // This is a synchronous marshal onto the toolbar's thread for callers that are off
                // the UI thread; RefreshControls itself touches the controls directly.
                this.mainForm.tstMain.Invoke(new MethodInvoker(
                                () =>
                                {
                                    this.RefreshControls();
                                }));
            }

            /// <summary>
            /// 是否处于编辑模式
            /// </summary>
            internal bool IsEditing
            {
                // While this is true, RefreshControls leaves the offset box text alone, so the
                // number the user is typing is not overwritten.
                get { return this.isEditing; }
                set { this.isEditing = value; }
            }

            /// <summary>
            /// 记录缓冲区
            /// </summary>
            internal MessageBuffer Buffer
            {
                // The buffer must be set before RefreshControls or RefreshOnUi runs, since both
                // read its index and count.
                get { return this.buffer; }
                set { this.buffer = value; }
            }

            /// <summary>
            /// 刷新按钮状态
            /// </summary>
            internal void RefreshControls()
            {
                // Turns the buffer's zero-based index into a one-based position. For example, with
                // Count 5 and index 0, position 1 enables Next and Last (1 < 5) but disables First
                // and Previous (1 > 1 is false); at index 4, position 5 does the reverse.
                int position = this.Buffer.GetIndex() + 1;
                if (!this.IsEditing)
                {
                    // Shows the position, a separator string and the count, for example 3 of 5,
                    // but only outside edit mode.
                    this.mainForm.tlOffset.Text = position.ToString() + Strings.StringTable.GetString170() + this.Buffer.Count.ToString();
                }
                // When the buffer is empty, every record action and the offset box are disabled.
                this.mainForm.tsNew.Enabled = this.mainForm.tsSaveAs.Enabled = this.mainForm.tsClear.Enabled = this.mainForm.tlOffset.Enabled = this.Buffer.Count > 0;
                this.mainForm.tsLast.Enabled = this.mainForm.tsNext.Enabled = position < this.Buffer.Count;
                this.mainForm.tsFirst.Enabled = this.mainForm.tsPrevious.Enabled = position > 1;
                // The tooltip also works as a flag: ShowAppInfo sets it to saveDisabledTip for
                // unfinished run states, and this line then keeps Save As off whatever the count.
                this.mainForm.tsSaveAs.Enabled &= this.mainForm.tsSaveAs.ToolTipText != MainForm.saveDisabledTip;
            }
        }
        /// <summary>  
        ///日志显示的处理  
        /// </summary>  
        internal class LogPresenter : MainForm.PresenterBase
        {

            private RichTextBox logBox;
            /// <summary>
            ///构造函数  
            /// </summary>
            /// <param name="mf">窗体</param>
            internal LogPresenter(MainForm mf)
                : base(mf)
            {
                // Keeps a reference to the rich text box; the bold SelectionFont applies to
                // whatever text is next inserted at the caret.
                this.logBox = this.mainForm.rtbText;
                this.logBox.SelectionFont = new Font(this.logBox.SelectionFont, FontStyle.Bold);
            }

            /// <summary>
            /// 记录日志
            /// </summary>
            /// <param name="i_info">日志信息</param>
            internal void WriteOnUi(char[] i_info)
            {
                //检查是否可以跨线程访问控件，如果不能则要通过invoke或者委托。
                if (this.mainForm.mstStatus.InvokeRequired)
                {
                    // The delegate re-enters this method on the UI thread, where InvokeRequired is
                    // false and WriteLog runs; the status strip's InvokeRequired is used as the
                    // test for the form's thread.
                    this.mainForm.Invoke(new WriteLogDelegate(this.WriteOnUi), new object[] { i_info });
                    return;
                }
                this.WriteLog(i_info);
            }  
            /// <summary>
            /// 清除日志内容，将缓冲区的值初始化。
            /// </summary>
            internal void ClearLog()
            {
                RichTextBox textBox = this.mainForm.rtbText;
                textBox.Clear();
                // Moves focus to the container so the box does not keep the caret, the same as
                // rtbText_Enter does.
                textBox.Parent.Focus();
            }

            internal void WriteLog(char[] i_auditContent)
            {
                // A null record leaves the current text in place.
                if (i_auditContent == null)
                {
                    return;
                }
                //先清空所有的内容
                logBox.ResetText();
                string content = new string(i_auditContent);
                // Replacing '\r' with '\n' keeps the length unchanged, so indices into
                // i_auditContent still match the text positions used below.
                logBox.Text = content.Replace('\r', '\n');
                //设置第一段的标记
                logBox.SelectionStart = 0;
                // Applies the hanging indent of 4 to every paragraph before the highlights are
                // set.
                logBox.SelectionLength = i_auditContent.Length;
                logBox.SelectionHangingIndent = 4;
                logBox.SelectionStart = 0;
                // The first three characters, and the three after every '\r', get a gray
                // background with white text; for "abc\rdef", the loop finds '\r' at 3 and marks
                // positions 4 to 6, which is "def".
                logBox.SelectionLength = 3;
                logBox.SelectionBackColor = Color.Gray;
                logBox.SelectionColor = Color.White;
                //设置内容格式
                for (int i = 0; i < i_auditContent.Length; i++)
                {
                    if (i_auditContent[i] == '\r')
                    {
                        logBox.SelectionStart = i + 1;
                        logBox.SelectionLength = 3;
                        logBox.SelectionBackColor = Color.Gray;
                        logBox.SelectionColor = Color.White;
                    }
                }
                // Setting the selection length to zero leaves nothing selected, and Invalidate
                // forces a repaint.
                logBox.SelectionLength = 0;
                logBox.Invalidate();
            }

            /// <summary>
            /// 记录日志的委托
            /// </summary>
            /// <param name="i_info"></param>
            private delegate void WriteLogDelegate(char[] i_info);
        }

		/// <summary>
		/// The same instance supplies IAppInfo for the title and run state, and is also shown as
		/// the settings dialog.
		/// </summary>
		private AboutBox aboutBox;  
		/// <summary>
		/// Holds the port text captured when the port box gains focus; both validation handlers
		/// restore it on bad input.
		/// </summary>
		private string previousPort = null;
		/// <summary>  
		///显示的缓冲池  
		/// </summary>  
		private MainPresenter presenter;

		/// <summary>
		/// Used only when no saved port passes the checks in LoadPorts.
		/// </summary>
		private readonly string defaultPort =Strings.StringTable.GetString43();
		/// <summary>
		/// 缓存的端口数
		/// </summary>
		private readonly int maxPorts = 5;

		/// <summary>
		/// Owns imageList1 and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip tstMain;
		private System.Windows.Forms.StatusStrip mstStatus;
		private System.Windows.Forms.ToolStripButton tsSaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsSetting;
		private System.Windows.Forms.RichTextBox rtbText;
		private System.Windows.Forms.ToolStripButton tsPrevious;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripTextBox tlOffset;
		private System.Windows.Forms.ToolStripButton tsNext;
		private System.Windows.Forms.ToolStripStatusLabel tsLink;
		private System.Windows.Forms.ToolStripStatusLabel tsPortText;
		private System.Windows.Forms.ToolStripStatusLabel tsStatus;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripButton tsNew;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsClear;
		private System.Windows.Forms.ToolStripStatusLabel tsSpace;
		private System.Windows.Forms.ToolStripButton tsFirst;
		private System.Windows.Forms.ToolStripButton tsLast;
		private System.Windows.Forms.SplitContainer splitMain;
		private System.Windows.Forms.ListView lvAuditHistory;
		private System.Windows.Forms.ToolStripLabel lblPort;
		private System.Windows.Forms.ToolStripComboBox tlPort;
		private System.Windows.Forms.ToolStripButton tsListen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton tsHalt;
		private System.Windows.Forms.ToolStripButton tlLinkHelp;
		private System.Windows.Forms.ToolStripButton tlHelpPic;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

		/// <summary>  
		///构造函数  
		/// </summary>  
		public MainForm()
		{
			// Must run first, because the presenters, LogPresenter's constructor in particular,
			// read controls that InitializeComponent creates.
			InitializeComponent();
			mstStatus.ImageList = this.imageList1;

			aboutBox = new AboutBox();
			presenter = new MainPresenter(new StatusPresenter(this), new NavigationPresenter(this), new LogPresenter(this), new ResultsPresenter(this), aboutBox);
			// This call reads NavigationPresenter.Buffer, so the buffer has to be in place by this
			// point.
			presenter.GetNavigation().RefreshControls();
	        
			string[] ports = this.LoadPorts();
			// When no valid port was saved, the default is offered, so the list always has at
			// least one item and index 0 below exists.
			if (ports.Length == 0)
			{
				this.tlPort.Items.Add(this.defaultPort);
			}
			else
			{
				this.tlPort.Items.AddRange(ports);

			}
			tlPort.SelectedIndex = 0;               //默认选中第一个端口
	        
			this.tsPortText.Text = Strings.StringTable.GetString44() + this.tlPort.Text;
			// Stop stays disabled until StartListening succeeds.
			this.tsHalt.Enabled = false;            //停止按钮无效

			// ShowAppInfo needs aboutBox, so it has to come after the about box is created.
			this.ShowAppInfo(aboutBox);

			this.tsStatus.Text = Strings.StringTable.GetString45();
		    App.Buffers.ControlHelper.EnableStyles(this.lvAuditHistory);

		}
		/// <summary>
		/// 设置窗体标题
		/// </summary>
		/// <param name="i_protocol"></param>
        private void ShowAppInfo(a.IAppInfo i_protocol)
	    {
	        // The title is built in this order: about-box title, an optional run-state suffix,
	        // then the host's addresses.
	        this.Text = this.aboutBox.GetTitle();

            // Unless the run state is Completed or Idle, the title gets a suffix and saving is
            // disabled through the tooltip marker checked in RefreshControls.
            if (i_protocol.GetRunState() != a.RunState.Completed && i_protocol.GetRunState() != a.RunState.Idle)
            {
                // RefreshControls checks the tooltip value set here, so Save As stays disabled
                // even after the buffer fills.
                this.Text = this.Text + Strings.StringTable.GetString46();
                this.tsSaveAs.ToolTipText = MainForm.saveDisabledTip;
                this.tsSaveAs.Enabled = false;
            }  

            IPAddress[] addresslist = Dns.GetHostAddresses(Dns.GetHostName());
            string listAddress = Strings.StringTable.GetString47();

            for (int i = 0; i < addresslist.Length; i++)
            {
                listAddress += addresslist[i].ToString();
                // The last address is followed by a closing string and every other one by a
                // separator; two addresses give prefix, first, separator, second, closing.
                listAddress += (i == addresslist.Length - 1) ? Strings.StringTable.GetString49() : Strings.StringTable.GetString48();
            }

            this.Text = this.Text + listAddress;
	    }
        #region 控件事件处理
        #region 按钮触发
        /// <summary>
		///事件处理  
		/// </summary>  
		private void tsLink_Click(object sender, EventArgs e)
		{
			// This status icon toggles. If IsRunning() reports an active connection, it stops listening
			// and unlocks the port controls; otherwise it starts listening.
			if (this.presenter.GetServer().IsRunning())
			{
				// After stopping, the port box and Listen button are unlocked so a different port
				// can be chosen.
				this.presenter.Stop();
                this.tlPort.Enabled = this.tsListen.Enabled = true;
                this.tsHalt.Enabled = false;
			}
            else
            {
                this.StartListening();
            }
		}
        /// <summary>
        /// 重新生成连接
        /// </summary>
        private void StartListening()
        {
            // The port text is parsed directly; tlPort_TextChanged reverts any text that is not an
            // integer.
            int port = int.Parse(this.tlPort.Text);
            if (this.presenter.TryStart(port))
            {
                // The port controls are locked and the port recorded only when the start succeeds;
                // a failed TryStart leaves the UI unchanged.
                this.tlPort.Enabled = this.tsListen.Enabled = false;
                this.tsHalt.Enabled = true;

                // SavePorts puts this port first, so after the items are reloaded, index 0 selects
                // it again; null slots from a short list are skipped.
                string[] ports = this.SavePorts(this.tlPort.Text);
                this.tlPort.Items.Clear();
                foreach (string p in ports)
                {
                    if (p != null)
                    {
                        this.tlPort.Items.Add(p);
                    }
                }
                this.tlPort.SelectedIndex = 0;

                this.tsPortText.Text = Strings.StringTable.GetString44() + port.ToString();
            }
        }

		private void tlOffset_Click(object sender, EventArgs e)
		{
			this.ShowOffset(true);
		}

		private void tlOffset_Enter(object sender, EventArgs e)
		{
			this.ShowOffset(true);
		}
		/// <summary>
		/// 文本框中文字获取焦点
		/// </summary>
		/// <param name="i_selectAll">是否全选</param>
		private void ShowOffset(bool i_selectAll)
		{
			// Refills the box with the presenter's current position, replacing whatever invalid
			// text was typed.
			this.tlOffset.Text = this.presenter.GetPosition().ToString() ?? Strings.StringTable.GetString4();
			this.tlOffset.SelectionStart = this.tlOffset.Text.Length;
			//如果获取焦点，则为编辑模式，此时要取消选中
			if (i_selectAll)
			{
				// Selecting all on focus lets typing replace the number, and edit mode stops
				// RefreshControls from overwriting it.
				this.tlOffset.SelectAll();
				this.presenter.SetEditing(true);
			}
		}

       
        private void tlOffset_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus to the toolbar, which fires tlOffset_Leave and commits the typed
            // number; Handled keeps the character out of the text box.
            if (e.KeyChar == '\r')  //enter key
            {
                tlOffset.Owner.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// 按键抬起时定位记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlOffset_KeyUp(object sender, KeyEventArgs e)
        {
            #region Locate the historic information
            int value = 0;
            // The text is a one-based position, so 3 selects index 2; on non-numeric text only the
            // status message changes, and the box is reset below.
            if (int.TryParse(tlOffset.Text, out value))
            {
                presenter.SetIndex(value - 1);
                presenter.GetNavigation().RefreshOnUi();
            }
            else
            {
                this.tsStatus.Text = Strings.StringTable.GetString50();
            }
            // Passing false rewrites the text without going back into edit mode.
            this.ShowOffset(false);

            #endregion
        }

		/// <summary>
		/// 文本框失去焦点
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void tlOffset_Leave(object sender, EventArgs e)
        {
            // Reuses the KeyUp logic to commit the number; that handler never reads its event
            // args, so null is passed. Edit mode then ends so RefreshControls can show the count
            // again.
            this.tlOffset_KeyUp(sender, null);
			presenter.SetEditing(false);
        }


		private void tsFirst_Click(object sender, EventArgs e)
		{
			// First and Last jump with SetIndex followed by an explicit refresh, while Previous
			// and Next use MoveBy.
			presenter.SetIndex(0);
			presenter.GetNavigation().RefreshOnUi();
		}

		private void tsPrevious_Click(object sender, EventArgs e)
		{
			presenter.MoveBy(-1);
		}

		private void tsNext_Click(object sender, EventArgs e)
		{
			presenter.MoveBy(1);
		}

		private void tsLast_Click(object sender, EventArgs e)
		{
			// Count - 1 is the last zero-based index.
			presenter.SetIndex(presenter.GetModel().Count - 1);
			presenter.GetNavigation().RefreshOnUi();
		}

		private void tsNew_Click(object sender, EventArgs e)
		{
			presenter.Reset();
		}

		private void tsSaveAs_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveLog = new SaveFileDialog();

			saveLog.Filter = Strings.StringTable.GetString51();
			// FilterIndex is one-based, so this preselects the second filter in the filter string.
			saveLog.FilterIndex = 2;
			saveLog.RestoreDirectory = true;//还原到指定目录
			if (saveLog.ShowDialog() == DialogResult.OK)
			{
				// The stream is not closed in this method, so SaveTo receives it open for writing.
				Stream stream = saveLog.OpenFile();
				if (stream != null)
				{
					presenter.SaveTo(stream);
				}
			}
		}


		private void tsClear_Click(object sender, EventArgs e)
		{
			// The button named tsClear hands off to CopyToClipboard; nothing is cleared here.
			presenter.CopyToClipboard();
		}

		private void tsSetting_Click(object sender, EventArgs e)
		{
			// Shown modally and centred over the main window.
			aboutBox.StartPosition = FormStartPosition.CenterParent;
			aboutBox.ShowDialog();
		}

		#endregion

        private void MainForm_Load(object sender, EventArgs e)          //窗体初始化Load
        {
            ColumnHeader col1 = new ColumnHeader();
            ColumnHeader col2 = new ColumnHeader();
            ColumnHeader col3 = new ColumnHeader();

            col1.Text = Strings.StringTable.GetString52();
            col1.TextAlign = HorizontalAlignment.Left;
            col1.Width = 150;
            this.lvAuditHistory.Columns.Add(col1);

            col2.Text = Strings.StringTable.GetString53();
            col2.TextAlign = HorizontalAlignment.Left;
            col2.Width = 80;
            this.lvAuditHistory.Columns.Add(col2);

            col3.Text = Strings.StringTable.GetString54();
            col3.TextAlign = HorizontalAlignment.Left;
            col3.Width = 80;
            this.lvAuditHistory.Columns.Add(col3);

            // Sizes the left pane so that the right pane fits the three columns exactly. With the
            // designer width of 827, columns totalling 310, a splitter width of 3 and a margin of
            // 2 on each side (4), the distance is 827 - 317 = 510.
            this.splitMain.SplitterDistance = this.splitMain.Width - (col1.Width + col2.Width + col3.Width + this.splitMain.SplitterWidth + this.splitMain.Margin.Horizontal);
            this.lvAuditHistory.Refresh();

            App.Shared.Logger.Instance().LogEvent(Strings.StringTable.GetString55());
        }
        /// <summary>
        /// 是否退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No cancels the close and leaves listening running.
            DialogResult resultExit = MessageBox.Show(Strings.StringTable.GetString56(), 
                Strings.StringTable.GetString57(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resultExit == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
			// Stops the presenter before the form goes away, then pauses half a second before
			// closing continues.
			this.presenter.Stop();
			Thread.Sleep(500);
        }
        /// <summary>
        /// 设置转入TextBox的焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rtbText_Enter(object sender, EventArgs e)
        {
            // Whenever the text box is entered, focus is moved to its container, so the box never
            // keeps keyboard focus.
            this.rtbText.Parent.Focus();
        }

        private void rtbText_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the log toggles the history pane, giving the log the full width when
            // the pane is collapsed.
            this.splitMain.Panel2Collapsed = !this.splitMain.Panel2Collapsed;
        }
        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            App.Shared.Logger.Instance().LogEvent(Strings.StringTable.GetString58());
            // Exits the application's message loop once the form has closed.
            Application.Exit();//again close all
        }
        /// <summary>
        /// 开始监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsListen_Click(object sender, EventArgs e)
        {
            this.StartListening();
        }
        /// <summary>
        /// 终止监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsHalt_Click(object sender, EventArgs e)
        {
            // This is the same stop sequence that the link icon's toggle uses.
            this.presenter.Stop();
            this.tlPort.Enabled = this.tsListen.Enabled = true;
            this.tsHalt.Enabled = false;
        }
        /// <summary>
        /// 存储端口
        /// </summary>
        private string[] SavePorts(string port)
        {
            // Builds a most-recent-first list capped at maxPorts: the new port first, then the
            // existing items in order without duplicates. For example, items 8000, 9000, 7000 with
            // port 9000 give 9000, 8000, 7000, null, null.
            string[] ports = new string[maxPorts];
            ports[0] = port;
            int i = 1;
            foreach (string p in tlPort.Items)
            {
                // Stops once the array is full, so at most four older ports are kept.
                if (i >= maxPorts)
                {
                    break;
                }
                if (!p.Equals(port))
                {
                    ports[i] = p;
                    i++;
                }
            }
            //本地化
            for (int j = 0; j < ports.Length; j++)
            {
                // Every slot is written, with an empty string for unused ones, so a shorter list
                // overwrites stale keys; LoadPorts stops at the first empty key.
                App.ConfigStore.SetConfigValue(Strings.StringTable.GetString59() + j.ToString(), ports[j] != null ? ports[j] : string.Empty);
            }
            return ports;
        }

        /// <summary>
        /// 再次启动程序得到的端口。
        /// </summary>
        private string[] LoadPorts()
        {
            List<string> ports = new List<string>();
            for (int i = 0; i < maxPorts; i++)
            {
                // Keys are the same prefix plus slot index that SavePorts writes.
                string port = App.ConfigStore.GetAppSetting(Strings.StringTable.GetString59()+ i.ToString());
                if (string.IsNullOrEmpty(port))
                {
                    // An empty slot ends the list, so no ports after a gap are read.
                    break;
                }
                try
                {
                    //检测端口是否正确，且端口号大于1023
                    int number = 0;
                    // Only whole numbers from 1024 to 65535 are kept; an out-of-range slot is
                    // skipped, but reading continues.
                    if (int.TryParse(port, out number) && number > 1023 && number < 65536)
                    {
                        ports.Add(port);
                    }
                }
                catch
                {
                }
            }
            return ports.ToArray();
        }

        private void tlPort_Enter(object sender, EventArgs e)
        {
            this.previousPort = this.tlPort.Text;
        }

        private void tlPort_TextChanged(object sender, EventArgs e)
        {
            int port;
            // Any text that is not an integer, including an empty box, is rolled back to the value
            // saved on entry and selected.
            if (!int.TryParse(this.tlPort.Text, out port))
            {
                this.tlPort.Text = this.previousPort;
                this.tlPort.Select(0, this.tlPort.Text.Length);
                MessageBox.Show(Strings.StringTable.GetString60(), Strings.StringTable.GetString61(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tlPort_Leave(object sender, EventArgs e)
        {
            int port;
            // A failed parse leaves port at 0, so non-numbers also take the out-of-range branch;
            // the accepted range, 1024 to 65535, matches LoadPorts.
            int.TryParse(this.tlPort.Text, out port);
            if (port < 1024 || port > 65535)
            {
                this.tlPort.Text = this.previousPort;
                this.tlPort.Select(0, this.tlPort.Text.Length);
                MessageBox.Show(Strings.StringTable.GetString62(), Strings.StringTable.GetString61(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tlLinkHelp_Click(object sender, EventArgs e)
        {
            // Both help buttons pass a configured string to Process.Start, which launches it
            // through the system shell.
            Process.Start(Strings.StringTable.GetString63());
        }
        /// <summary>
        /// 打开帮助文档
        /// </summary>
        private void tlHelpPic_Click(object sender, EventArgs e)
        {
            Process.Start(Strings.StringTable.GetString64());
        }
        #endregion
        #region InitializeComponent

		
		protected override void Dispose( bool disposing )
		{
            // Disposing the container also disposes the components registered with it, such as
            // imageList1.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
		}

        /// <summary>
        /// Layout is suspended on the strips, the splitter and the form while items are configured,
        /// then resumed and performed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			ComponentResourceManager rc=new ComponentResourceManager(typeof(MainForm));

            this.tstMain = new System.Windows.Forms.ToolStrip();
            this.tsNew = new System.Windows.Forms.ToolStripButton();
            this.tsSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsFirst = new System.Windows.Forms.ToolStripButton();
            this.tsPrevious = new System.Windows.Forms.ToolStripButton();
            this.tlOffset = new System.Windows.Forms.ToolStripTextBox();
            this.tsNext = new System.Windows.Forms.ToolStripButton();
            this.tsLast = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblPort = new System.Windows.Forms.ToolStripLabel();
            this.tlPort = new System.Windows.Forms.ToolStripComboBox();
            this.tsListen = new System.Windows.Forms.ToolStripButton();
            this.tsHalt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tlLinkHelp = new System.Windows.Forms.ToolStripButton();
            this.tlHelpPic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSetting = new System.Windows.Forms.ToolStripButton();
            this.mstStatus = new System.Windows.Forms.StatusStrip();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsPortText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLink = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this.rtbText = new System.Windows.Forms.RichTextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.lvAuditHistory = new System.Windows.Forms.ListView();
            this.tstMain.SuspendLayout();
            this.mstStatus.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tstMain
            // 
            this.tstMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsNew,
            this.tsSaveAs,
            this.toolStripSeparator3,
            this.tsClear,
            this.toolStripSeparator2,
            this.tsFirst,
            this.tsPrevious,
            this.tlOffset,
            this.tsNext,
            this.tsLast,
            this.toolStripSeparator1,
            this.lblPort,
            this.tlPort,
            this.tsListen,
            this.tsHalt,
            this.toolStripSeparator4,
            this.tlLinkHelp,
            this.tlHelpPic,
            this.toolStripSeparator5,
            this.tsSetting});
            this.tstMain.Location = new System.Drawing.Point(0, 0);
            this.tstMain.Name = Strings.StringTable.GetString65();
            this.tstMain.Size = new System.Drawing.Size(827, 25);
            this.tstMain.TabIndex = 0;
            this.tstMain.Text = Strings.StringTable.GetString66();
            // 
            // tsNew
            // 
            this.tsNew.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString67())));
            this.tsNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsNew.Name = Strings.StringTable.GetString68();
            this.tsNew.Size = new System.Drawing.Size(54, 22);
            this.tsNew.Text = Strings.StringTable.GetString69();
            this.tsNew.Click += new System.EventHandler(this.tsNew_Click);
            // 
            // tsSaveAs
            // 
            this.tsSaveAs.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString70())));
            this.tsSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSaveAs.Name = Strings.StringTable.GetString71();
			this.tsSaveAs.Size = new System.Drawing.Size(51, 22);
			this.tsSaveAs.Text = Strings.StringTable.GetString72();
            this.tsSaveAs.Click += new System.EventHandler(this.tsSaveAs_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = Strings.StringTable.GetString73();
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsClear
            // 
            this.tsClear.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString74())));
            this.tsClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsClear.Name = Strings.StringTable.GetString75();
			this.tsClear.Size = new System.Drawing.Size(55, 22);
			this.tsClear.Text = Strings.StringTable.GetString76();
            this.tsClear.Click += new System.EventHandler(this.tsClear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = Strings.StringTable.GetString77();
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsFirst
            // 
            this.tsFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsFirst.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString78())));
            this.tsFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsFirst.Name = Strings.StringTable.GetString79();
			this.tsFirst.Size = new System.Drawing.Size(23, 22);
			this.tsFirst.Text = Strings.StringTable.GetString80();
            this.tsFirst.ToolTipText = Strings.StringTable.GetString81();
            this.tsFirst.Click += new System.EventHandler(this.tsFirst_Click);
            // 
            // tsPrevious
            // 
            this.tsPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPrevious.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString82())));
            this.tsPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPrevious.Name = Strings.StringTable.GetString83();
			this.tsPrevious.Size = new System.Drawing.Size(23, 22);
			this.tsPrevious.Text = Strings.StringTable.GetString84();
            this.tsPrevious.ToolTipText = Strings.StringTable.GetString85();
            this.tsPrevious.Click += new System.EventHandler(this.tsPrevious_Click);
            // 
            // tlOffset
            // 
            this.tlOffset.Font = new System.Drawing.Font(Strings.StringTable.GetString86(), 9F);
            this.tlOffset.Name = Strings.StringTable.GetString87();
            this.tlOffset.Size = new System.Drawing.Size(76, 25);
            this.tlOffset.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tlOffset.Enter += new System.EventHandler(this.tlOffset_Enter);
            this.tlOffset.Leave += new System.EventHandler(this.tlOffset_Leave);
            this.tlOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tlOffset_KeyPress);
            this.tlOffset.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tlOffset_KeyUp);
            this.tlOffset.Click += new System.EventHandler(this.tlOffset_Click);
            // 
            // tsNext
            // 
            this.tsNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsNext.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString88())));
            this.tsNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsNext.Name = Strings.StringTable.GetString89();
			this.tsNext.Size = new System.Drawing.Size(23, 22);
			this.tsNext.Text = Strings.StringTable.GetString80();
            this.tsNext.ToolTipText = Strings.StringTable.GetString90();
            this.tsNext.Click += new System.EventHandler(this.tsNext_Click);
            // 
            // tsLast
            // 
            this.tsLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsLast.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString91())));
            this.tsLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsLast.Name = Strings.StringTable.GetString92();
			this.tsLast.Size = new System.Drawing.Size(23, 22);
			this.tsLast.Text = Strings.StringTable.GetString93();
            this.tsLast.ToolTipText = Strings.StringTable.GetString94();
            this.tsLast.Click += new System.EventHandler(this.tsLast_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = Strings.StringTable.GetString95();
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // lblPort
            // 
            this.lblPort.Name = Strings.StringTable.GetString96();
            this.lblPort.Size = new System.Drawing.Size(32, 22);
            this.lblPort.Text = Strings.StringTable.GetString44();
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlPort
            // 
            this.tlPort.AutoSize = false;
            this.tlPort.DropDownWidth = 55;
            this.tlPort.Name = Strings.StringTable.GetString97();
            this.tlPort.Size = new System.Drawing.Size(55, 23);
            this.tlPort.Enter += new System.EventHandler(this.tlPort_Enter);
            this.tlPort.Leave += new System.EventHandler(this.tlPort_Leave);
            this.tlPort.TextChanged += new System.EventHandler(this.tlPort_TextChanged);
            // 
            // tsListen
            // 
            this.tsListen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsListen.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString98())));
            this.tsListen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsListen.Name = Strings.StringTable.GetString99();
            this.tsListen.Size = new System.Drawing.Size(23, 22);
			this.tsListen.Text = Strings.StringTable.GetString80();
            this.tsListen.ToolTipText = Strings.StringTable.GetString100();
            this.tsListen.Click += new System.EventHandler(this.tsListen_Click);
            // 
            // tsHalt
            // 
            this.tsHalt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsHalt.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString101())));
            this.tsHalt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsHalt.Name = Strings.StringTable.GetString102();
			this.tsHalt.Size = new System.Drawing.Size(23, 22);
			this.tsHalt.Text = Strings.StringTable.GetString80();
            this.tsHalt.ToolTipText = Strings.StringTable.GetString103();
            this.tsHalt.Click += new System.EventHandler(this.tsHalt_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = Strings.StringTable.GetString104();
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tlLinkHelp
            // 
            this.tlLinkHelp.Image = ImageResources.GetLinkHelp();
            this.tlLinkHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlLinkHelp.Name = Strings.StringTable.GetString105();
            this.tlLinkHelp.Size = new System.Drawing.Size(106, 22);
            this.tlLinkHelp.Text = Strings.StringTable.GetString106();
            this.tlLinkHelp.ToolTipText = Strings.StringTable.GetString107();
            this.tlLinkHelp.Click += new System.EventHandler(this.tlLinkHelp_Click);
            // 
            // tlHelpPic
            // 
            this.tlHelpPic.AutoSize = false;
            this.tlHelpPic.Image = ImageResources.GetHelpPic();
            this.tlHelpPic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlHelpPic.Name = Strings.StringTable.GetString108();
            this.tlHelpPic.Size = new System.Drawing.Size(119, 22);
            this.tlHelpPic.Text = Strings.StringTable.GetString109();
            this.tlHelpPic.ToolTipText = Strings.StringTable.GetString110();
            this.tlHelpPic.Click += new System.EventHandler(this.tlHelpPic_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = Strings.StringTable.GetString111();
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSetting
            // 
            this.tsSetting.Image = ((System.Drawing.Image)(rc.GetObject(Strings.StringTable.GetString112())));
            this.tsSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSetting.Name = Strings.StringTable.GetString113();
			this.tsSetting.Size = new System.Drawing.Size(60, 22);
			this.tsSetting.Text = Strings.StringTable.GetString25();
            this.tsSetting.Click += new System.EventHandler(this.tsSetting_Click);
            // 
            // mstStatus
            // 
            this.mstStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatus,
            this.tsPortText,
            this.tsLink,
            this.tsSpace});
            this.mstStatus.Location = new System.Drawing.Point(0, 476);
            this.mstStatus.Name = Strings.StringTable.GetString114();
            this.mstStatus.Padding = new System.Windows.Forms.Padding(1, 0, 9, 0);
            this.mstStatus.ShowItemToolTips = true;
            this.mstStatus.Size = new System.Drawing.Size(827, 22);
            this.mstStatus.TabIndex = 1;
            this.mstStatus.Text = Strings.StringTable.GetString115();
            // 
            // tsStatus
            // 
            this.tsStatus.Name = Strings.StringTable.GetString116();
            this.tsStatus.Size = new System.Drawing.Size(765, 17);
			this.tsStatus.Spring = true;
			this.tsStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsStatus.ToolTipText = Strings.StringTable.GetString117();
            // 
            // tsPortText
            // 
            this.tsPortText.Name = Strings.StringTable.GetString118();
            this.tsPortText.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tsPortText.Size = new System.Drawing.Size(43, 17);
			this.tsPortText.Text = Strings.StringTable.GetString119();
            this.tsPortText.ToolTipText = Strings.StringTable.GetString120();
            // 
            // tsLink
            // 
            this.tsLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsLink.Font = new System.Drawing.Font(Strings.StringTable.GetString121(), 8.25F);
            this.tsLink.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tsLink.Name = Strings.StringTable.GetString122();
			this.tsLink.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tsLink.Size = new System.Drawing.Size(6, 18);
			this.tsLink.Text = Strings.StringTable.GetString123();
            this.tsLink.ToolTipText = Strings.StringTable.GetString124();
            this.tsLink.Click += new System.EventHandler(this.tsLink_Click);
            // 
            // tsSpace
            // 
            this.tsSpace.Name = Strings.StringTable.GetString125();
            this.tsSpace.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tsSpace.Size = new System.Drawing.Size(3, 17);
            // 
            // rtbText
            // 
            this.rtbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbText.Font = new System.Drawing.Font(Strings.StringTable.GetString126(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.rtbText.Location = new System.Drawing.Point(0, 0);
			this.rtbText.Margin = new System.Windows.Forms.Padding(2);
            this.rtbText.Name = Strings.StringTable.GetString127();
            this.rtbText.Size = new System.Drawing.Size(584, 451);
            this.rtbText.TabIndex = 0;
			this.rtbText.Text = Strings.StringTable.GetString4();
            this.rtbText.DoubleClick += new System.EventHandler(this.rtbText_DoubleClick);
            this.rtbText.Enter += new System.EventHandler(this.rtbText_Enter);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(rc.GetObject(Strings.StringTable.GetString128())));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // The stream's resource key is hidden, so MainForm.resx, keyed by the field's designer
            // name, may not answer it: the list then gets blank images for the names set below.
            while (this.imageList1.Images.Count < 12) this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.SetKeyName(0, Strings.StringTable.GetString129());
            this.imageList1.Images.SetKeyName(1, Strings.StringTable.GetString130());
            this.imageList1.Images.SetKeyName(2, Strings.StringTable.GetString131());
            this.imageList1.Images.SetKeyName(3, Strings.StringTable.GetString132());
            this.imageList1.Images.SetKeyName(4, Strings.StringTable.GetString133());
            this.imageList1.Images.SetKeyName(5, Strings.StringTable.GetString134());
            this.imageList1.Images.SetKeyName(6, Strings.StringTable.GetString135());
            this.imageList1.Images.SetKeyName(7, Strings.StringTable.GetString136());
            this.imageList1.Images.SetKeyName(8, Strings.StringTable.GetString137());
            this.imageList1.Images.SetKeyName(9, Strings.StringTable.GetString138());
            this.imageList1.Images.SetKeyName(10, Strings.StringTable.GetString139());
            this.imageList1.Images.SetKeyName(11, Strings.StringTable.GetString140());
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 25);
			this.splitMain.Margin = new System.Windows.Forms.Padding(2);
            this.splitMain.Name = Strings.StringTable.GetString141();
            // 
            // Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.rtbText);
            // 
            // Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lvAuditHistory);
            this.splitMain.Size = new System.Drawing.Size(827, 451);
            this.splitMain.SplitterDistance = 584;
            this.splitMain.SplitterWidth = 3;
            this.splitMain.TabIndex = 2;
            // 
            // lvAuditHistory
            // 
            this.lvAuditHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAuditHistory.HideSelection = false;
            this.lvAuditHistory.Location = new System.Drawing.Point(0, 0);
			this.lvAuditHistory.Margin = new System.Windows.Forms.Padding(2);
            this.lvAuditHistory.Name = Strings.StringTable.GetString142();
            this.lvAuditHistory.Size = new System.Drawing.Size(240, 451);
            this.lvAuditHistory.TabIndex = 0;
			this.lvAuditHistory.SmallImageList = this.imageList1;
			this.lvAuditHistory.UseCompatibleStateImageBehavior = false;
            this.lvAuditHistory.View = System.Windows.Forms.View.Details;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 498);
			this.Controls.Add(this.splitMain);
			this.Controls.Add(this.mstStatus);
			this.Controls.Add(this.tstMain);
			this.Icon = ((System.Drawing.Icon)(rc.GetObject(Strings.StringTable.GetString143())));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = Strings.StringTable.GetString144();
            this.Text = Strings.StringTable.GetString145();
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tstMain.ResumeLayout(false);
            this.tstMain.PerformLayout();
            this.mstStatus.ResumeLayout(false);
            this.mstStatus.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#region 窗口消息
		/// <summary>
		/// 发送窗口消息
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]

		private static extern IntPtr SendMessage(IntPtr i_hWnd, int i_nMsg, IntPtr i_wParam, IntPtr i_lParam);
	    #endregion
        #endregion
	}
}
