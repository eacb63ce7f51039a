/*
 * Collects received messages for viewing, with a cursor that is either on a fixed index or on
 * "latest". In the latest position GetCurrent returns the newest message even as more arrive.
 * Appending, clearing, reading and saving all lock the list. WriteTo saves every message as an
 * MLLP frame.
 */
using System.Collections.Generic;
using System.IO;
using App.Shared;


namespace AppUi {
	/// <summary>
	/// 受信メッセージを管理する
	/// </summary>
	internal class MessageBuffer {
		/// <summary>
		/// 受信メッセージのリスト
		/// </summary>
		private List<char[]> mMessages;

		/// <summary>
		/// 対象位置
		/// </summary>
		private int mPosition;

		/// <summary>
		/// 最新メッセージ
		/// </summary>
		private char[] mLatest;

		/// <summary>
		/// トータルメッセージ数
		/// </summary>
		public int Count;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MessageBuffer() {
			mMessages = new List<char[]>();
			// Position -1 together with at-end means nothing is selected yet.
			mPosition = -1;
			this.SetAtEnd(true);
		}
		
		/// <summary>
		/// 対象位置を取得する
		/// </summary>
		/// <returns></returns>
		public int GetIndex() {
			return mPosition;
		}

		/// <summary>
		/// 対象位置を保持する
		/// </summary>
		/// <param name="position"></param>
		public void SetIndex(int position) {
			// With Count 3, SetIndex(5) gives 2 and at-end, and SetIndex(-1) gives 0. With Count
			// 0, both give -1 and at-end.
			int lastPosition = Count - 1;
			if(position < 0) {
				// メッセージがなければ［最新］の -1 にする
				mPosition = System.Math.Min(0, lastPosition);
			} else if(position > lastPosition) {
				mPosition = lastPosition;
			} else {
				mPosition = position;
			}
			this.SetAtEnd(mPosition == lastPosition);
		}

		/// <summary>
		/// 現在のメッセージを返す
		/// </summary>
		public char[] GetCurrent() {
			// ［最新］選択?
			if(this.IsAtEnd() == true) {
				// mLatest is null after Clear or before the first Append.
				return mLatest;
			}
			// 受信したメッセージをシンクロする
			lock(mMessages) {
				return mMessages[mPosition];
			}
		}

		/// <summary>
		/// ［最新］を選択しているかどうか
		/// </summary>
		public bool IsAtEnd() {
			return mAtEnd;
		}

		/// <summary>
		/// ［最新］を選択しているかどうかを保持する
		/// </summary>
		/// <param name="atEnd"></param>
		private void SetAtEnd(bool atEnd) {
			mAtEnd = atEnd;
		}

		/// <summary>
		/// メッセージを受け取る
		/// </summary>
		/// <param name="messages"></param>
		internal void Append(List<char[]> messages) {
			// 受信したメッセージをシンクロする
			lock(mMessages) {
				// messages must be non-empty, or indexing Count-1 throws; FlushPendingTo only
				// calls this when its list has items.
				mMessages.AddRange(messages);
				Count = mMessages.Count;

				// 最も新しいメッセージを保持する
				mLatest = messages[messages.Count - 1];
			}
		}

		/// <summary>
		/// メッセージをクリア
		/// </summary>
		internal void Clear() {
			// 受信したメッセージをシンクロする
			lock(mMessages) {
				mMessages.Clear();
				mPosition = -1;
				this.SetAtEnd(true);

				Count = mMessages.Count;
				mLatest = null;
			}
		}
		
		/// <summary>
		/// ストリームに保存する
		/// </summary>
		internal void WriteTo(System.IO.Stream stream) {
			
			// Disposing the writer also closes the stream it was given.
			using(StreamWriter writer = new StreamWriter(stream, Encodings.Hl7())) {
				// 受信したメッセージをシンクロする
				lock(mMessages) {
					foreach(char[] chars in mMessages) {
						writer.Write((char)FrameReader.FrameMarker.VerticalTab);
						writer.Write(chars);
						writer.Write((char)FrameReader.FrameMarker.FileSeparator);
						// '\r' is the same value as FrameMarker.CarriageReturn, so each saved
						// frame ends FS CR.
						writer.Write('\r');
					}
				}
			}
		}

		#region プロパティ等

		#region［最新］を選んでいるかどうか
		/// <summary>［最新］を選択?</summary>
		private bool mAtEnd;
		#endregion
		
		#endregion
	}
}
