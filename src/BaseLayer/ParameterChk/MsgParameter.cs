namespace DRADEVIO.OpenAPISDK.BaseLayer.ParameterChk
{
	/// <summary>
	/// クラス名 : MsgParameter
	/// クラス概要 : パラメータチェック用のメッセージパラメータを格納するクラスです。
	/// 備考 : 
	/// </summary>
	/// <remarks>
	/// 作成日 : 2010/11/18
	/// </remarks>
	internal class MsgParameter
	{
		/// <summary>メッセージパラメータ</summary>
		private string strMember;

		/// <summary>メッセージパラメータの値</summary>
		private string strValue;

		/// <summary>メッセージエラーコードパラメータ</summary>
		private ErrorCodeList errorCode;

		/// <summary>
		/// メソッド名 : MsgParameter()
		/// メソッド概要 : MsgParameterクラスのコンストラクタです
		/// 備考 : 
		/// </summary>
		/// <param name="strMember">メッセージ中のパラメータ文字列</param>
		/// <param name="errorCode">異常メッセージ列挙値</param>
		/// <exception cref="なし"></exception>
		/// <remarks>
		/// 作成日 : 2010/11/18
		/// </remarks>
		public MsgParameter(string strMember, ErrorCodeList errorCode)
		{
			// This constructor leaves strValue null.
			this.strMember = strMember;
			this.errorCode = errorCode;
		}

		/// <summary>
		/// メソッド名 : MsgParameter()
		/// メソッド概要 : MsgParameterクラスのコンストラクタです
		/// 備考 : 
		/// </summary>
		/// <param name="strMember">メッセージ中のパラメータ文字列</param>
		/// <param name="strValue">メッセージのパラメータの値</param>
		/// <exception cref="なし"></exception>
		/// <remarks>
		/// 作成日 : 2010/11/18
		/// </remarks>
		public MsgParameter(string strMember, string strValue)
		{
			// This constructor leaves errorCode at its type's default value, so a caller that
			// needs an error code must set ErrorCode afterwards.
			this.strMember = strMember;
			this.strValue = strValue;
		}

		/// <summary>文字列：メッセージ中のパラメータ文字列</summary>
		public string StrMember
		{
			get { return this.strMember; }
			set { this.strMember = value; }
		}

		/// <summary>文字列：メッセージのパラメータの値</summary>
		public string StrValue
		{
			get { return this.strValue; }
			set { this.strValue = value; }
		}

		/// <summary>列挙値：異常メッセージ列挙値</summary>
		public ErrorCodeList ErrorCode
		{
			// The setters let a caller fill in whichever field its constructor left unset.
			get { return this.errorCode; }
			set { this.errorCode = value; }
		}
	}
}
