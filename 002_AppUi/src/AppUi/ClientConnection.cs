/*
 * Serves one accepted TCP connection that uses MLLP framing. Bytes arrive by asynchronous receive
 * into FrameReader's buffer. Each complete frame is parsed, stored in a locked list, counted,
 * announced to the server through Received, and answered with a templated reply wrapped in VT…FS
 * CR. A background thread polls every 200 ms: on disconnect it closes the socket and calls
 * server.CloseClient. After 300 ms without input it moves the state from Initial to Running and
 * raises Received again. The receive callback and the watcher share mDisconnected, mState and
 * mLastReceived. FlushPendingTo drains stored frames into a MessageBuffer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using a;
using StringTable = Strings.StringTable;

namespace AppUi {
	/// <summary>
	/// MLLP通信の接続。
	/// </summary>
	internal class ClientConnection : IDisposable, INameList {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="socket">接続を受け付けたSocket</param>
		/// <param name="server">サーバ</param>
		public ClientConnection(Socket socket, TcpServer server) {
			// 接続状態を保持する
			mSocket = socket;
			// mServer is stored first because Log and the Received subscription both go through
			// it. The subscription also precedes ReceiveBegin, so a frame that arrives at once
			// finds a handler; Received(this) with no subscriber would throw.
			mServer = server;

			// ローカルポートを設定する
			this.SetPort((socket.LocalEndPoint as System.Net.IPEndPoint).Port);

			// 接続先IPとポートを設定する
			IPEndPoint endPoint = socket.RemoteEndPoint as System.Net.IPEndPoint;
			// This address string, the IP text plus a table separator plus the port, is the
			// identity shown in logs and connection lists.
			this.SetIPEndPoint(endPoint.Address?.ToString() + StringTable.GetString157() + endPoint.Port.ToString());

			// 受信完了の通知先を登録する
			this.Received += new ItemCallback(server.OnReceived);

			// 受信を開始する
			this.ReceiveBegin();

			// 実行状態として保持する
			this.SetState(Phase.Running);

			// 初期化完了のログ
			this.Log(StringTable.GetString158() + GetRemoteAddress());

			// 切断監視スレッドを開始する
			new System.Threading.Thread(new ThreadStart(this.WatchThread)) { IsBackground = true }.Start();
		}

		/// <summary>
		/// 受信完了を通知する
		/// </summary>
		public event ItemCallback Received;

		/// <summary>
		/// 文字列をログに出力する
		/// </summary>
		/// <param name="message">メッセージ文字列</param>
		private void Log(string message) {
			// All connection logging goes through the server's logger, which is the Logger
			// singleton.
			mServer.GetLogger().LogDetail(message);
		}

		/// <summary>
		/// 受信を開始する
		/// </summary>
		private void ReceiveBegin() {
			// 接続先IPをログに出力する
			this.Log(StringTable.GetString159() + ((System.Net.IPEndPoint)mSocket.RemoteEndPoint).Address.ToString());

			// 非同期受信処理の開始
			mSocket.BeginReceive(Receiver.readBuffer, 0, Receiver.readBuffer.Length, SocketFlags.None, new AsyncCallback(this.OnReceive), this);
		}

		/// <summary>
		/// 切断を監視するスレッド
		/// </summary>
		private void WatchThread() {
			// The loop ends only through the break after a disconnect is detected, so this thread
			// lives exactly as long as the connection.
			while (true) {
				// 200ミリ秒休止
				Thread.Sleep(200);

				// mDisconnected is set by OnReceive or RequestClose; IsConnected also catches a
				// peer close that no receive has reported yet.
				if(mDisconnected == true || IsConnected(mSocket) == false) {
					// ソケットを切る
					try {
						// The inner finally makes CloseClient run even if Shutdown or Disconnect
						// throws, for example on a socket already disposed; the outer catch then
						// swallows that exception so the thread exits quietly.
						try {
							mSocket.Shutdown(SocketShutdown.Both);
							mSocket.Disconnect(false);
							mSocket.Close();
						}
						finally {
							// 切断された
							mServer.CloseClient(this);
						}
					}
					catch(Exception) {
						// 無視する
					}

					// ループを抜ける
					break;
				}


				// 初期状態、かつ、最終受信から300ミリ秒が過ぎている
				if(this.GetState() == Phase.Initial) {
					// Respond sets Initial at time 0. With no further bytes, the first 200 ms tick
					// past 300 ms, about 400 ms, switches to Running and notifies again. Each
					// receive callback resets mLastReceived, which delays this.
					if(DateTime.Now.Subtract(mLastReceived).TotalMilliseconds > 300) {
						// 実行状態にする
						this.SetState(Phase.Running);

						// 受信終了を通知する
						Received(this);
					}

				}

			}
		}

		/// <summary>
		/// ソケットが接続中かどうか
		/// </summary>
		/// <param name="socket">ソケット</param>
		internal bool IsConnected(Socket socket) {
			try {
				// The socket is readable with nothing available only after the peer has closed
				// gracefully. Readable with data, or not readable within 1 microsecond, both count
				// as connected.
				return (!(socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0));
			}
			catch (System.ObjectDisposedException) {
				// A disposed socket counts as disconnected, so the watcher proceeds to cleanup.
				return false;
			}
			catch (SocketException ) {
				return false;
			}
		}


		/// <summary>
		/// データ到着時のイベントハンドラ
		/// </summary>
		/// <param name="iar">data</param>
		protected void OnReceive(IAsyncResult iar) {
			// 最終受信時間を残す
			mLastReceived = DateTime.Now;

			try {
				// 受信データを読み出す
				SocketError err;
				// The overload with an out SocketError reports errors through err rather than
				// throwing, so a non-success result is treated like zero bytes.
				int intReceiveBytes = mSocket.EndReceive(iar, out err);
				if (err != SocketError.Success) {
					intReceiveBytes = 0;
				}
				// 受信できなければ切断する
				if (intReceiveBytes <= 0) {
					// Zero bytes means the peer closed. No new receive is posted, and the watcher
					// performs the socket cleanup.
					mDisconnected = true;
					return;
				}
				// 受信バイト数をログに出力
				this.Log(StringTable.GetString160() + intReceiveBytes.ToString() + StringTable.GetString161());

				// 受信処理をする。読み取りに含まれるフレームごとに応答する
				for(int start = 0;start < intReceiveBytes;) {
					// Feed returns the index just after a frame's CR, or the end of the data. One
					// read of 20 bytes whose first frame ends at index 9 continues from 10, so
					// every frame in the read gets a reply. A partial frame stays inside the
					// reader until the next read.
					start = Receiver.Feed(start, intReceiveBytes);

					// 受信完了できていたなら
					char[] chars = Receiver.TakeFrame();
					// TakeFrame is non-null only in the Complete state, and the reader ignores all
					// bytes while Complete, so resetting to Idle after responding is what lets the
					// next frame be read.
					if(chars != null) {
						// 応答する
						this.Respond(chars);

						// 受信待ちに戻す
						Receiver.SetState(FrameReader.ReadState.Idle);
					}
				}

				// 次の受信を開始する
				if(mDisconnected == false) {
					// The next receive reuses the same buffer; it is posted only after Feed has
					// consumed the current bytes, so callbacks for this socket never overlap.
					mSocket.BeginReceive(Receiver.readBuffer, 0, Receiver.readBuffer.Length, SocketFlags.None, new AsyncCallback(this.OnReceive), this);
				}
			}
			catch(System.ObjectDisposedException exp) {
				// ローカルのコネクションが閉じられた
				if(exp.ObjectName.Equals(StringTable.GetString39()) == false) {
					// An ObjectDisposedException whose ObjectName matches the table value is
					// treated as the expected local close and ignored; any other one marks the
					// connection disconnected and is logged.
					mDisconnected = true;
					this.LogError(exp);
				}
			}
			catch(SocketException sexp) {
				// リモートのコネクションが閉じられた => 切断検出結果に任せる。
				mDisconnected = true;
				// Abort and reset are ordinary peer disconnects and get a detail log line; other
				// socket errors are logged as errors.
				if(sexp.ErrorCode == (int)SocketError.ConnectionAborted || sexp.ErrorCode == (int)SocketError.ConnectionReset) { 
					this.Log(StringTable.GetString162()); 
				} else {
					this.LogError(sexp);
				}
			}
			catch(Exception exp) {
				// 切断する
				mDisconnected = true;

				// それ以外はダメ
				this.LogError(exp);
			}
		}

		/// <summary>
		/// 例外をログに出力する
		/// </summary>
		/// <param name="exception">例外</param>
		private void LogError(Exception exception) {
			// The remote address is included so errors can be traced to one connection.
			mServer.GetLogger().LogError(StringTable.GetString163() + GetRemoteAddress() + StringTable.GetString164(), exception);
		}

		/// <summary>
		/// 受信メッセージに応答する
		/// </summary>
		/// <param name="chars">受信データ</param>
		private void Respond(char[] chars) {
			// 受信メッセージをログに出力
			App.RecordTree message = new App.RecordTree(chars);
			// message is freshly constructed and is never null here.
			this.Log(StringTable.GetString165() + message?.ToString());

			// リストに保管
			this.AddReceiveData(chars);

			// 受信数を数える
			int received = GetReceivedCount();
			// This read-then-write of the count is not atomic; it relies on receive callbacks not
			// overlapping, as posted above.
			this.SetReceivedCount(received + 1);

			// 初期状態にする
			this.SetState(Phase.Initial);

			// 受信終了を通知する
			Received(this);

			// 応答は保管と通知の後: 応答に失敗しても受信メッセージは残る
			// 応答メッセージを作成する
			string strMessage = ResponseTemplate.RenderTemplate(message, mServer.GetAppInfo());

			// 送信
			mSocket.Send(this.CreateSendBuffer(strMessage));

			// 送信ログを残す
			this.Log(StringTable.GetString166() + strMessage.Replace(AppConstants.SegmentTerminator.ToString(), StringTable.GetString167()));
		}

		/// <summary>
		/// 受信データをListに追加する
		/// </summary>
		/// <param name="chars">受信データ</param>
		private void AddReceiveData(char[] chars) {
			// シンクロする
			lock(mReceiveList) {
				// The lock is needed because FlushPendingTo drains this list from another thread.
				mReceiveList.Add(chars);
			}
		}

		/// <summary>
		/// 受信メッセージをバッファに追加する
		/// </summary>
		/// <param name="queue">受信メッセージのバッファ</param>
		public void FlushPendingTo(MessageBuffer queue) {
			// リストにあるデータを取り出す。
			lock(mReceiveList) {
				if(mReceiveList.Count > 0) {
					// Append copies the elements under this lock before Clear runs, so no frame is
					// lost or delivered twice.
					queue.Append(mReceiveList);
					// クリアする
					mReceiveList.Clear();
				}
			}
		}

		/// <summary>
		/// TCPに送信を行うためのバッファを生成する
		/// </summary>
		/// <param name="strMessage">送信メッセージ</param>
		/// <returns>送信用バッファ</returns>
		private byte[] CreateSendBuffer(string strMessage) {
			// 送信バッファを返す
			byte[] resultBuffer;

			// メッセージの作成
			byte[] messageBuffer = FrameReader.Encoding.GetBytes(strMessage);

			// 送信バッファの作成
			resultBuffer = new byte[messageBuffer.Length + 3];
			// Frame layout is VT, payload, FS, CR. A 5-byte payload gives an 8-byte buffer with VT
			// at 0, payload at 1–5, FS at 6 and CR at 7.
			resultBuffer[0] = (byte)FrameReader.FrameMarker.VerticalTab;
			Array.Copy(messageBuffer, 0, resultBuffer, 1, messageBuffer.Length);
			resultBuffer[resultBuffer.Length - 2] = (byte)FrameReader.FrameMarker.FileSeparator;
			resultBuffer[resultBuffer.Length - 1] = (byte)FrameReader.FrameMarker.CarriageReturn;

			// 送信バッファ
			return resultBuffer;
		}

		/// <summary>
		/// 切断を要求する
		/// </summary>
		internal void RequestClose() {
			// 切断通知
			mDisconnected = true;
		}

		/// <summary>
		/// 表示用の情報を取得する
		/// </summary>
		public string[] Names() {
			// Column order is remote address, local port, received count, the same as in
			// ClientInfo.Names.
			return new string[] {
				GetRemoteAddress(),
				GetLocalPort().ToString(),
				GetReceivedCount().ToString()
			};
		}

		/// <summary>
		/// 状態を取得する
		/// </summary>
		public int GetPhase() {
			// The Phase value is exposed as an int for the list display.
			return (int)this.GetState();
		}

		protected virtual void Dispose(bool disposing) {
			if(disposing) {
				// Only the frame reader is released here; the socket is closed by the watcher
				// thread.
				Receiver.Dispose();
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		public void Dispose() {
			Dispose(true);
			// SuppressFinalize is called even though no finalizer is shown.
			GC.SuppressFinalize(this);
		}

		//------------------------------------------------
		#region プロパティ等
		//------------------------------------------------

		#region 接続先ＩＰ接続先ポート
		/// <summary>接続先ＩＰ接続先ポート</summary>
		private string mIPEndPoint;

		/// <summary>
		/// 接続先ＩＰ接続先ポートを取得する
		/// </summary>
		public string GetRemoteAddress() {
			return mIPEndPoint;
		}

		/// <summary>
		/// 接続先ＩＰ接続先ポートを設定する
		/// </summary>
		/// <param name="IPEndPoint">接続先ＩＰ接続先ポート</param>
		private void SetIPEndPoint(string IPEndPoint) {
			mIPEndPoint = IPEndPoint;
		}
		#endregion

		#region ローカルポート番号
		/// <summary>ローカルポート番号</summary>
		private int mPort;

		/// <summary>
		/// ローカルポート番号を取得する
		/// </summary>
		internal int GetLocalPort() {
			return mPort;
		}

		/// <summary>
		/// ローカルポート番号を設定する
		/// </summary>
		/// <param name="port">ローカルポート番号</param>
		private void SetPort(int port) {
			mPort = port;
		}
		#endregion

		#region 状態
		/// <summary>状態</summary>
		private Phase mState;

		/// <summary>
		/// 状態を取得する
		/// </summary>
		internal Phase GetState() {
			// Written by the receive callback and the watcher thread, read by the watcher and the
			// display.
			return mState;
		}

		/// <summary>
		/// 状態を保持する
		/// </summary>
		/// <param name="state">状態</param>
		private void SetState(Phase state) {
			mState = state;
		}

		#endregion
		
		#region 受信数
		/// <summary>受信メッセージ数</summary>
		private int mReceived;

		/// <summary>
		/// 受信メッセージ数を取得する
		/// </summary>
		public int GetReceivedCount() {
			return mReceived;
		}

		/// <summary>
		/// 受信メッセージ数を設定する
		/// </summary>
		/// <param name="received">受信メッセージ数</param>
		private void SetReceivedCount(int received) {
			// The count is changed only in Respond, once per answered frame.
			mReceived = received;
		}

		#endregion

		#region 受信日時
		/// <summary>最終受信日時</summary>
		private DateTime mLastReceived = DateTime.Now;

		#endregion		

		#region 接続情報
		/// <summary>ソケット</summary>
		private Socket mSocket;

		/// <summary>サーバ</summary>
		private TcpServer mServer;

		/// <summary>切断されたかどうか</summary>
		private volatile bool mDisconnected;

		/// <summary>フレームの読み取り</summary>
		private FrameReader Receiver = new FrameReader();

		/// <summary>受信データのリスト</summary>
		private List<char[]> mReceiveList = new List<char[]>();
		#endregion
		//------------------------------------------------
		#endregion
		//------------------------------------------------
	}
}
