namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
	using System;
   using System.Text;

	/// <summary>
	/// クラス名 : SDKLogData
	/// クラス概要 : ログ情報クラス
	/// 備考 : 
	/// </summary>
	/// <remarks>
	/// 作成日 : 2010/10/01
	/// </remarks>
   internal class SDKLogData
	{
		/// <summary>
		/// Recode項目：
		/// 出力時間
		/// + TAB + 出力レベル 
		/// + TAB + 機能名
		/// + TAB + IPアドレス
		/// + TAB + ログ詳細
		/// </summary>
		#region Record項目
      
		/// <summary>IPアドレス</summary>
      private string m_Address;

		/// <summary>機能名</summary>
		private string m_LibraryName;

		/// <summary>ログ詳細</summary>
		private LogDetails m_LogDetails;

		/// <summary>出力レベル</summary>
		private string m_OutputType;
		#endregion

		/// <summary>
		/// メソッド名 : SDKLogData()
		/// メソッド概要 : SDKログデータのコンストラクタ
		/// 備考 : 
		/// </summary>
		/// <param name="outputType">トレースログの出力レベル</param>
		/// <param name="libraryName">機能名</param>
		/// <param name="address">呼び出し元のIPアドレス</param>
		/// <param name="detail">ログ詳細</param>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2010/10/01
		/// </remarks>
		public SDKLogData(int outputType, string libraryName, string address, LogDetails detail)
		{
			// The level is stored already converted to its one-letter code, so later changes to
			// the mapping do not affect existing records.
			this.m_OutputType = this.ConvertTypeSeting(outputType);
			this.m_LibraryName = libraryName;
			this.m_Address = address;
			this.m_LogDetails = detail;
		}

		/// <summary>メソッド名 : ConvertTypeSeting()
		/// メソッド概要 : 出力レベルの文字列を返します。
		/// 備考 : 
		/// </summary>
		/// <param name="outputType">トレースログの出力レベル</param>
		/// <returns>outputTypeの文字列</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2010/10/01
		/// </remarks>
		private string ConvertTypeSeting(int outputType)
		{
			string strType = "";
			switch (outputType)
			{
				case 0:
					strType = "O";
					break;
				// Level 1 maps to an empty string, the same as an unknown value. The tab around
				// the level column is still written, so the column count stays fixed.
				case 1:
					break;
				case 2:
					strType = "M";
					break;
				case 3:
					strType = "F";
					break;
				case 4:
					strType = "E";
					break;
				case 5:
					strType = "W";
					break;
				case 6:
					strType = "I";
					break;
				case 7:
					strType = "D";
					break;
				case 8:
					strType = "T";
					break;
				// A value outside 0 to 8 gives an empty level rather than an error.
				default:
					break;
			}

			return strType;
		}

		/// <summary>
		/// メソッド名 : ToString()
		/// メソッド概要 : ログ出力項目を返します。
		/// 備考 : 
		/// </summary>
		/// <returns>string</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2010/10/01
		/// </remarks>
		public override string ToString()
		{
			// The timestamp is local time taken when the record is formatted, not when it was
			// created. The format ends in ten-thousandths of a second after a colon.
			StringBuilder strLogMessage = new StringBuilder(DateTime.Now.ToString("yyyy/MM/dd_HH:mm:ss:ffff"));
         strLogMessage.Append("\t");
         strLogMessage.Append(this.m_OutputType);
         strLogMessage.Append("\t");
         strLogMessage.Append(this.m_LibraryName);
         strLogMessage.Append("\t");
         strLogMessage.Append(this.m_Address);
         strLogMessage.Append("\t");
         // m_LogDetails must not be null, or this throws NullReferenceException; the constructor
         // does not check it.
         strLogMessage.Append(this.m_LogDetails.ToString());

			return strLogMessage.ToString();
		}
	}
}
