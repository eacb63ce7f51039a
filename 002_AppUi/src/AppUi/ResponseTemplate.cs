/*
 * Builds reply text from a template loaded on first use from a file named by the app key plus a
 * table suffix, or from the built-in default when that file is absent. A date tag is replaced with
 * the current time, and a control-id tag with the label of child 10 of a looked-up entry in the
 * received message.
 */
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
			// The template is cached for the rest of the process, so edits to the file after the
			// first reply are not seen.
			if(mTemplate == null) {
				string fileName = info.GetAppKey() + StringTable.GetString26();
				if(File.Exists(fileName) == true) {
					string strLine;
					using (System.IO.StreamReader sr = File.OpenText(fileName)) {
						StringBuilder strbld = new StringBuilder();

						while((strLine = sr.ReadLine()) != null) {
							// Each line ends in '\r', whatever line endings the file uses.
							strbld.Append(strLine).Append('\r');
						}

						mTemplate = strbld.ToString();
					}

					// The log line appears only when the template comes from the file.
					Logger.Instance().LogDetail(StringTable.GetString27() + fileName);
				} else {
					mTemplate = mDefaultTemplate;
				}

			}
			return mTemplate.Replace(mDateTag, DateTime.Now.ToString(StringTable.GetString28())).Replace(mControlIdTag, message.FindEntry(StringTable.GetString29(), 1).GetChildAt(10).Label());
		}

	
		/// <summary>対象文字列の日時タグ</summary>
		private static readonly string mDateTag = StringTable.GetString30();

		/// <summary>対象文字列のメッセージタグ</summary>
		private static readonly string mControlIdTag = StringTable.GetString31();

		/// <summary>
		/// 既定のテンプレート文字列
		/// </summary>
		private static readonly string mDefaultTemplate = StringTable.GetString32();

		/// <summary>
		/// テンプレートのキャッシュ
		/// </summary>
		private static string mTemplate = null;
	}
}
