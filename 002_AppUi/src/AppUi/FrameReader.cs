/*
 * A byte-level state machine that extracts MLLP frames. A VT byte opens a frame, and the following
 * bytes collect in a memory stream until FS followed by CR closes it. The caller fills readBuffer,
 * calls Feed over the received range, then TakeFrame, then SetState(Idle) to read the next frame.
 * State persists between calls, so a frame split across several reads is reassembled.
 */
using System;
using System.Text;
using System.IO;
using App.Shared;

namespace AppUi {
    /// <summary>
    /// MLLPの受信データからフレームを読み取る
    /// </summary>
    internal class FrameReader : IDisposable {
		/// <summary>受信バッファサイズ</summary>
		private const int BUFFER_SIZE = 1024 * 4;

        /// <summary>受信バッファ</summary>
        public byte[] readBuffer = new byte[BUFFER_SIZE];

		/// <summary>受信ストリーム</summary>
		private MemoryStream mReceiveStream;

		/// <summary>受信状態保持用メンバ</summary>
		private ReadState mState;

		/// <summary>
		/// 受信状態を取得する
		/// </summary>
		/// <returns></returns>
		public ReadState GetState() {
			return mState;
		}

		/// <summary>
		/// 受信状態を保持する
		/// </summary>
		/// <param name="state"></param>
		public void SetState(ReadState state) {
			mState = state;
		}
		
		/// <summary>
		/// 受信したときの処理
		/// </summary>
        /// <param name="start">読み始める位置</param>
        /// <param name="received">受信数</param>
        /// <returns>次に読む位置。フレームが完了したらその直後</returns>
        public int Feed(int start, int received) {
            for(int i = start;i < received;i++) {
				byte b = readBuffer[i];
				switch(this.GetState()) {
					// While Complete, every byte is skipped until the caller resets the state to
					// Idle.
					case ReadState.Complete:
						///////////////////////////////////////////////////////////////////////////
						// 受信完了状態
						///////////////////////////////////////////////////////////////////////////
						continue;
					case ReadState.Idle:
						///////////////////////////////////////////////////////////////////////////
						// 受信待ち状態
						///////////////////////////////////////////////////////////////////////////
                        if (b == (byte)FrameMarker.VerticalTab) {
							// 開始バイトなら
							this.SetState(ReadState.ReadingFrame);
							// Bytes before VT are discarded, and each frame gets a new stream.
							mReceiveStream = new MemoryStream();
						}
						continue;
					case ReadState.ReadingFrame:
						///////////////////////////////////////////////////////////////////////////
						// 受信中
						///////////////////////////////////////////////////////////////////////////
						if(b == (byte)FrameMarker.FileSeparator) {
                            /* ブロック終了 */
							this.SetState(ReadState.EndMarkerSeen);
							continue;
						}
						// A VT inside a frame is stored as ordinary data.
						mReceiveStream.WriteByte(b);
						continue;
					case ReadState.EndMarkerSeen:
						///////////////////////////////////////////////////////////////////////////
						// ブロック終了バイトを受信した状態
						///////////////////////////////////////////////////////////////////////////
						if(b == (byte)FrameMarker.CarriageReturn) {
							/* 終了 */
							this.SetState(ReadState.Complete);
							// Returning the position after CR lets the caller resume there; a CR
							// at index 9 returns 10.
							return i + 1;
						} else {
							/* ブロック終了バイトと判別できないバイト */
							mReceiveStream.WriteByte((byte)FrameMarker.FileSeparator);		// ブロック終了バイトも出力する
							mReceiveStream.WriteByte(b);
							this.SetState(ReadState.ReadingFrame);
						}
						continue;
				}
			}
			// The whole range was consumed without completing a frame.
			return received;
		}



		/// <summary>受けたデータを返す</summary>
		/// <returns>受信したデータを返す。受信が完了していなかった場合はｎｕｌｌ</returns>
		public char[] TakeFrame() {
			if (this.GetState() != ReadState.Complete) return null;
			// Bytes are decoded with the shared encoding, the same one used to encode replies.
			return Encoding.GetChars(mReceiveStream.ToArray());
		}

        /// <summary>
        /// This encoding is shared by receiving, sending and saving, so all three use one
        /// byte-to-char mapping.
        /// </summary>
        public static Encoding Encoding = Encodings.Hl7();

        public enum ReadState {
            Idle = 0,
            ReadingFrame = 1,
			EndMarkerSeen = 2,
			Complete = 3,
        }

        public enum FrameMarker {
            VerticalTab = 0x0B,
            FileSeparator = 0x1C,
            CarriageReturn = 0x0D
        }

        protected virtual void Dispose(bool disposing) {
			// mReceiveStream stays null until the first VT is seen.
			if (disposing && mReceiveStream != null) {
					mReceiveStream.Close();
			}
        }

		#region IDisposable メンバ

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		#endregion
	}

}
