using System;
using System.Text;
using System.IO;
using App.Shared;
using a;
using StringTable = Strings.StringTable;

namespace AppUi {
	/// <summary>
	/// 応答テンプレートを扱います
	/// </summary>
	internal class ResponseTemplate {

		/// <summary>
		/// テンプレートから応答文字列を生成する
		/// </summary>
		/// <param name="message">受信メッセージ</param>
		/// <param name="info">アプリケーション情報</param>
		public static string RenderTemplate(App.RecordTree message, IAppInfo info) {
			if(mReportText == null) {
				string s = info.GetAppKey() + StringTable.GetString26();
				if(File.Exists(s) == true) {
					string strLine;
					using (System.IO.StreamReader sr = File.OpenText(s)) {
						StringBuilder strbld = new StringBuilder();

						while((strLine = sr.ReadLine()) != null) {
							strbld.Append(strLine).Append('\r');
						}

						mReportText = strbld.ToString();
					}

					Logger.Instance().LogDetail(StringTable.GetString27() + s);
				} else {
					mReportText = mCopyrightText;
				}

			}
			return mReportText.Replace(mCopyrightTag, DateTime.Now.ToString(StringTable.GetString28())).Replace(mMessageListTag, message.FindEntry(StringTable.GetString29(), 1).GetChildAt(10).Label());
		}

	
		/// <summary>対象文字列の日時タグ</summary>
		private static readonly string mCopyrightTag = StringTable.GetString30();

		/// <summary>対象文字列のメッセージタグ</summary>
		private static readonly string mMessageListTag = StringTable.GetString31();

		/// <summary>
		/// 既定のテンプレート文字列
		/// </summary>
		private static readonly string mCopyrightText = StringTable.GetString32();

		/// <summary>
		/// テンプレートのキャッシュ
		/// </summary>
		private static string mReportText = null;
	}
}
