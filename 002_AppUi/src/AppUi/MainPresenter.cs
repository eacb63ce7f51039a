using System;
using System.IO;
using System.Windows.Forms;
using a;

namespace AppUi {
	/// <summary>
	/// Joins the window's presenters, the received messages and the TCP server.
	/// </summary>
	internal class MainPresenter {
		private readonly MainForm.StatusPresenter mStatus;
		private readonly MainForm.NavigationPresenter mPrinter;
		private readonly MainForm.LogPresenter mLog;
		private readonly MainForm.ResultsPresenter mOutput;
		private readonly IAppInfo mConfig;
		private readonly MessageBuffer mModel = new MessageBuffer();
		private readonly TcpServer mServer;

		public MainPresenter(MainForm.StatusPresenter status, MainForm.NavigationPresenter printer, MainForm.LogPresenter log, MainForm.ResultsPresenter output, AboutBox config) {
			mStatus = status;
			mPrinter = printer;
			mLog = log;
			mOutput = output;
			mConfig = config;
			// The buttons read the buffer from the first refresh on.
			mPrinter.State = mModel;
			// The server reports its state to the status bar as soon as it exists.
			mServer = new TcpServer(this);
			// User-level events and errors of the log are shown in the status bar.
			App.Shared.Logger.Instance().Shown += mStatus.SetStatusMessage;
		}

		internal MainForm.NavigationPresenter GetPrinter() {
			return mPrinter;
		}

		internal MainForm.StatusPresenter GetInput() {
			return mStatus;
		}

		internal MainForm.ResultsPresenter GetOutput() {
			return mOutput;
		}

		internal TcpServer GetView() {
			return mServer;
		}

		internal MessageBuffer GetModel() {
			return mModel;
		}

		internal IAppInfo GetConfig() {
			return mConfig;
		}

		/// <summary>
		/// Starts listening on the port; true when listening.
		/// </summary>
		internal bool TrySelect(int port) {
			mServer.Start(port);
			return mServer.IsRunning();
		}

		/// <summary>
		/// Stops listening.
		/// </summary>
		internal void Refresh() {
			mServer.Stop();
		}

		/// <summary>
		/// The one-based position of the shown message.
		/// </summary>
		internal int NextIndex() {
			return mModel.GetIndex() + 1;
		}

		/// <summary>
		/// Sets whether the position box is being edited.
		/// </summary>
		internal void SetEnabled(bool editing) {
			mPrinter.IsBusy = editing;
		}

		/// <summary>
		/// Shows the message at the zero-based index.
		/// </summary>
		internal void SetIndex(int index) {
			mModel.SetIndex(index);
			mLog.WriteOnUi(mModel.GetCurrent());
		}

		internal void MoveBy(int delta) {
			this.SetIndex(mModel.GetIndex() + delta);
			mPrinter.RefreshOnUi();
		}

		/// <summary>
		/// Clears all received messages.
		/// </summary>
		internal void Reset() {
			mModel.Clear();
			mLog.ClearLog();
			mPrinter.RefreshControls();
		}

		/// <summary>
		/// Saves all received messages to the stream.
		/// </summary>
		internal void LoadStream(Stream stream) {
			mModel.WriteTo(stream);
		}

		internal void CopyToClipboard() {
			Clipboard.SetText(new string(mModel.GetCurrent()).Replace("\r", Environment.NewLine));
		}

		/// <summary>
		/// Moves the connection's received messages into the buffer; the newest is shown while the
		/// last one is selected.
		/// </summary>
		internal void Dispatch(ClientConnection connection) {
			int count = mModel.Count;
			connection.FlushPendingTo(mModel);
			if(mModel.Count > count && mModel.IsAtEnd()) {
				mModel.SetIndex(mModel.Count - 1);
				mLog.WriteOnUi(mModel.GetCurrent());
			}
			mPrinter.RefreshOnUi();
		}
	}
}
