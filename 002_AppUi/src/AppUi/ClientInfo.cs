/*
 * Keeps a snapshot of a closed connection, copying its address, port and received count, so the
 * server can keep listing it after the live object is gone. It always reports Phase.Stopped.
 */
namespace AppUi {
	/// <summary>
	/// 切断された接続の情報
	/// </summary>
	internal class ClientInfo : INameList {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="connection">切断された接続</param>
		public ClientInfo(ClientConnection connection) {
			// The values are copied once; later changes on the connection are not reflected.
			this.SetRemoteAddress(connection.GetRemoteAddress());
			this.SetLocalPort(connection.GetLocalPort());
			this.SetReceivedCount(connection.GetReceivedCount());
		}

		#region 接続先ＩＰ接続先ポート
		/// <summary>接続先ＩＰ接続先ポート</summary>
		private string mRemoteAddress;

		/// <summary>
		/// 接続先ＩＰ接続先ポートを取得する
		/// </summary>
		public string GetRemoteAddress() {
			return mRemoteAddress;
		}

		/// <summary>
		/// 接続先ＩＰ接続先ポートを設定する
		/// </summary>
		/// <param name="remoteAddress">接続先ＩＰ接続先ポート</param>
		private void SetRemoteAddress(string remoteAddress) {
			mRemoteAddress = remoteAddress;
		}
		#endregion

		#region ローカルポート番号
		/// <summary>ローカルポート番号</summary>
		private int mLocalPort;

		/// <summary>
		/// ローカルポート番号を取得する
		/// </summary>
		public int GetLocalPort() {
			return mLocalPort;
		}

		/// <summary>
		/// ローカルポート番号を設定する
		/// </summary>
		/// <param name="localPort">ローカルポート番号</param>
		private void SetLocalPort(int localPort) {
			mLocalPort = localPort;
		}
		#endregion

		#region 受信数
		/// <summary>受信メッセージ数</summary>
		private int mReceivedCount;

		/// <summary>
		/// 受信メッセージ数を取得する
		/// </summary>
		public int GetReceivedCount() {
			return mReceivedCount;
		}

		/// <summary>
		/// 受信メッセージ数を設定する
		/// </summary>
		/// <param name="receivedCount">受信メッセージ数</param>
		private void SetReceivedCount(int receivedCount) {
			mReceivedCount = receivedCount;
		}
		#endregion

		/// <summary>
		/// 表示用の情報を取得する
		/// </summary>
		public string[] Names() {
			// The column order matches ClientConnection.Names, so live and closed entries line up
			// in one list.
			return new string[] {
				this.GetRemoteAddress(),
				GetLocalPort().ToString(),
				GetReceivedCount().ToString()
			};
		}

		/// <summary>
		/// 状態を取得する
		/// </summary>
		public int GetPhase() {
			// Constant, because a snapshot exists only for closed connections.
			return (int)Phase.Stopped;
		}
	}
}
