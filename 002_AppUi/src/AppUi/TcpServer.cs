/*
 * Owns the listening socket and the set of ClientConnections. Start binds on all addresses and
 * begins asynchronous accept; each accepted socket becomes a connection placed at the head of
 * mConnections. Connections call back OnReceived and CloseClient, and CloseClient moves a
 * ClientInfo snapshot into mDisconnected. Both lists are guarded by the mConnections lock, and
 * every change pushes the combined list to the presenter. Stop and Dispose set mDisposed before
 * closing the listener, so the accept callback's failure on the closed listener is ignored.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using App.Shared;
using a;
using StringTable = Strings.StringTable;

namespace AppUi {
	/// <summary>
	/// TCPの受信と接続の集合
	/// </summary>
	internal class TcpServer : IDisposable {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="presenter">画面の制御</param>
		public TcpServer(MainPresenter presenter) {
			mConnections = new List<ClientConnection>();
			mDisconnected = new List<ClientInfo>();

			// 画面の制御を保持し、状態を通知する
			mPresenter = presenter;
			// The status icon shows stopped from construction.
			this.SetRunning(false);
			mPresenter.GetStatus().SetStatusIcon(this.IsRunning());
		}

		/// <summary>
		/// 受信待ち状態
		/// </summary>
		/// <returns></returns>
		internal bool IsRunning() {
			return mListening;
		}

		/// <summary>
		/// 受信待ち状態を保持する
		/// </summary>
		/// <param name="listening"></param>
		internal void SetRunning(bool listening) {
			mListening = listening;
		}

		/// <summary>
		/// ロガー
		/// </summary>
		/// <returns></returns>
		internal Logger GetLogger() {
			return Logger.Instance();
		}

		/// <summary>
		/// アプリケーション情報
		/// </summary>
		/// <returns></returns>
		internal IAppInfo GetAppInfo() {
			return mPresenter.GetAppInfo();
		}

		/// <summary>
		/// TCP/IPの受信を開始する
		/// </summary>
		/// <param name="portNumer"></param>
		public void Start(int portNumer) {
			// 既に受信作業中ならなにもしない
			if(this.IsRunning() == true) return;

			// 状態に初期化する
			mDisposed = false;

			try {
			
				/// TCP/IPの受信の開始
				mListener = new Socket(IPAddress.Any.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				// IPAddress.Any accepts connections on every local interface.
				mListener.Bind(new IPEndPoint(IPAddress.Any, portNumer));	// ポートの指定
				mListener.Listen(START_LISTEN_QUEUE_COUNT);					// 接続待ちキューを指定して Listenを開始
				// The listener is passed as state, so the callback can re-arm accept on the same
				// socket.
				mListener.BeginAccept(new AsyncCallback(AcceptCallback), mListener);		// 接続受付を開始する
				// Running is set only after bind and listen succeed; on failure the server stays
				// stopped and Start can be called again.
				this.SetRunning(true);					// 状態を受信中にする
				mPresenter.GetStatus().SetStatusIcon(this.IsRunning());

				// 受信開始のメッセージ
				this.Broadcast(StringTable.GetString33() + portNumer.ToString() + StringTable.GetString34());

			}
			catch(System.Net.Sockets.SocketException exp) {
				
				// ポートが使われていた場合の処理
				string message =  exp.ErrorCode == (int)SocketError.AddressAlreadyInUse ?
							StringTable.GetString36() + portNumer.ToString() + StringTable.GetString37() : StringTable.GetString35();
				// AddressAlreadyInUse gets a message naming the port; other socket errors get a
				// generic one.
				this.GetLogger().LogError(message, exp);

				// 受信できなかったソケットを閉じる
				mListener?.Close();
			}
			catch(Exception exp) {
				this.GetLogger().LogError(StringTable.GetString38(), exp);
			}
		}

		/// <summary>
		/// TCPの接続
		/// </summary>
		private void AcceptCallback(IAsyncResult iar) {
			// accepted stays null if EndAccept itself fails, so the socket-error path closes only
			// a socket that was really accepted.
			Socket accepted = null;
			try {
				// 受付ソケットをステートオブジェクトから取得する
				Socket listener = (Socket)iar.AsyncState;

				// 接続の生成
				accepted = listener.EndAccept(iar);
				// The ClientConnection constructor starts receiving and its watcher thread at
				// once.
				ClientConnection connection = new ClientConnection(accepted,this);

				// 次の接続受付を開始する
				listener.BeginAccept(new AsyncCallback(AcceptCallback),listener);

				// 接続済み登録
				lock(mConnections) {
					// The newest connection is placed first in the display.
					mConnections.Insert(0,connection);
				}

				// 接続を通知する
				this.ShowConnections();
			}
			catch(System.ObjectDisposedException objDisopsedExp) {

				// 終了していなくて、ソケットが破棄された場合は本来おかしい
				if(mDisposed == false || objDisopsedExp.ObjectName.Equals(StringTable.GetString39()) == false) {
					// Rethrown unless shutdown is under way and the disposed object's name matches
					// the table value.
					throw;
				}
			}
			catch(System.Net.Sockets.SocketException) {
				// 一つの接続の失敗では受付を止めない。その接続を閉じ、次の接続受付を開始する
				accepted?.Close();
				// Accept is re-armed after a failed accept unless the server is shutting down.
				if(mDisposed == false) {
					((Socket)iar.AsyncState).BeginAccept(new AsyncCallback(AcceptCallback), iar.AsyncState);
				}
			}
		}


		/// <summary>
		/// 接続一覧を通知する
		/// </summary>
		private void ShowConnections() {
			// The list is copied under the lock and handed to the presenter outside it.
			List<INameList> list = new List<INameList>();
			
			// 一覧は接続中と切断済みで作成
			lock(mConnections) {
				foreach(ClientConnection connection in mConnections) {
					list.Add(connection);
				}
				foreach(ClientInfo info in mDisconnected) {
					list.Add(info);
				}
			}

			// 情報ウィンドウを更新する
			mPresenter.GetResults().ShowResults(list);
		}
		
		/// <summary>
		/// 文字列をロガーに出力する
		/// </summary>
		/// <param name="message"></param>
		internal void Broadcast(string message) {
			GetLogger().LogEvent(message);
			mPresenter.GetStatus().SetStatusIcon(this.IsRunning());
		}

		/// <summary>
		/// 受信終了する
		/// </summary>
		internal void Stop() {
			// 停止中ならなにもしない
			if(this.IsRunning() == false) return;

			int port;

			// 全接続の終了
			lock(mConnections) {
				foreach(ClientConnection connection in mConnections) {
					// RequestClose makes the watcher close the socket within about 200 ms; its
					// CloseClient then adds a ClientInfo, and its Remove finds nothing because the
					// list is cleared here.
					connection.RequestClose();
					connection.Dispose();
				}
				mConnections.Clear();
			}

			// コネクション
			mDisposed = true;
			// The port is read before Close, while LocalEndPoint is still available.
			port = (mListener.LocalEndPoint as System.Net.IPEndPoint).Port;
			// Closing completes the pending accept with ObjectDisposedException, which is
			// tolerated because mDisposed was set first.
			mListener.Close();
			this.SetRunning(false);
			mPresenter.GetStatus().SetStatusIcon(this.IsRunning());

			// 受信終了のメッセージ
			this.Broadcast(StringTable.GetString33() + port.ToString() + StringTable.GetString40());
			this.ShowConnections();
		}

		/// <summary>
		/// 接続の受信を画面に通知する
		/// </summary>
		/// <param name="connection"></param>
		public void OnReceived(ClientConnection connection) {
			// The presenter receives the connection itself, then the list is refreshed so the
			// count updates.
			mPresenter.Dispatch(connection);
			this.ShowConnections();
		}
	
		/// <summary>
		/// 切断された接続を処理する
		/// </summary>
		/// <param name="connection"></param>
		internal void CloseClient(ClientConnection connection) {
			// ログに出力
			this.Broadcast(StringTable.GetString41() + connection.GetRemoteAddress() + StringTable.GetString42());

			// 切断情報の生成
			ClientInfo info = new ClientInfo(connection);
			lock(mConnections) {
				// The snapshot is added and the live entry removed under one lock, so a listing
				// never shows both or neither.
				mDisconnected.Insert(0,info);

				// 接続リストから削除
				mConnections.Remove(connection);
			}

			// 接続一覧を通知する
			this.ShowConnections();
		}


		#region プロパティ等

		#region TCP/IPで受信を開始しているかどうか
		/// <summary>TCP/IPで受信を開始している</summary>
		private bool mListening;
		#endregion

		#region 接続待ちキューの長さ
		/// <summary>接続待ちキューの長さ</summary>
		private int START_LISTEN_QUEUE_COUNT = 30;
		#endregion

		#region TCP/IPのリスナー
		/// <summary>TCP/IPのリスナー</summary>
		private Socket mListener;
		#endregion
		
		#region 破棄されているかどうか
		/// <summary>破棄状態。終了処理用に使っている。</summary>
		private volatile bool mDisposed;
		#endregion

		#region 接続リスト
		/// <summary>接続リスト。切断リストと共にこのリストでロックする</summary>
		private List<ClientConnection> mConnections;
		#endregion
		
		#region 切断リスト
		/// <summary>切断リスト</summary>
		private List<ClientInfo> mDisconnected;
		#endregion
		
		#region 画面の制御
		/// <summary>画面の制御</summary>
		private MainPresenter mPresenter;
		#endregion
		
		#endregion

		protected virtual void Dispose(bool disposing) {
			if(disposing) {
				// 受信中の破棄も終了として扱い、全接続を閉じる
				mDisposed = true;
				// The connections are asked to close and disposed, but neither mListening nor the
				// list is reset, unlike in Stop.
				lock(mConnections) {
					foreach(ClientConnection connection in mConnections) {
						connection.RequestClose();
						connection.Dispose();
					}
				}
				// mListener is null if Start was never called.
				mListener?.Close();
			}
		}

		#region IDisposable メンバ

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}

}
