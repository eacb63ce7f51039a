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
		private readonly MainForm.NavigationPresenter mNavigation;
		private readonly MainForm.LogPresenter mLog;
		private readonly MainForm.ResultsPresenter mResults;
		private readonly IAppInfo mAppInfo;
		private readonly MessageBuffer mModel = new MessageBuffer();
		private readonly TcpServer mServer;

		public MainPresenter(MainForm.StatusPresenter status, MainForm.NavigationPresenter navigation, MainForm.LogPresenter log, MainForm.ResultsPresenter results, AboutBox appInfo) {
			mStatus = status;
			mNavigation = navigation;
			mLog = log;
			mResults = results;
			mAppInfo = appInfo;
			// The buttons read the buffer from the first refresh on.
			mNavigation.Buffer = mModel;
			// The server reports its state to the status bar as soon as it exists.
			mServer = new TcpServer(this);
			// User-level events and errors of the log are shown in the status bar.
			App.Shared.Logger.Instance().Shown += mStatus.SetStatusMessage;
		}

		internal MainForm.NavigationPresenter GetNavigation() {
			return mNavigation;
		}

		internal MainForm.StatusPresenter GetStatus() {
			return mStatus;
		}

		internal MainForm.ResultsPresenter GetResults() {
			return mResults;
		}

		internal TcpServer GetServer() {
			return mServer;
		}

		internal MessageBuffer GetModel() {
			return mModel;
		}

		internal IAppInfo GetAppInfo() {
			return mAppInfo;
		}

		/// <summary>
		/// Starts listening on the port; true when listening.
		/// </summary>
		internal bool TryStart(int port) {
			mServer.Start(port);
			return mServer.IsRunning();
		}

		/// <summary>
		/// Stops listening.
		/// </summary>
		internal void Stop() {
			mServer.Stop();
		}

		/// <summary>
		/// The one-based position of the shown message.
		/// </summary>
		internal int GetPosition() {
			return mModel.GetIndex() + 1;
		}

		/// <summary>
		/// Sets whether the position box is being edited.
		/// </summary>
		internal void SetEditing(bool editing) {
			mNavigation.IsEditing = editing;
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
			mNavigation.RefreshOnUi();
		}

		/// <summary>
		/// Clears all received messages.
		/// </summary>
		internal void Reset() {
			mModel.Clear();
			mLog.ClearLog();
			mNavigation.RefreshControls();
		}

		/// <summary>
		/// Saves all received messages to the stream.
		/// </summary>
		internal void SaveTo(Stream stream) {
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
			mNavigation.RefreshOnUi();
		}
	}
}
