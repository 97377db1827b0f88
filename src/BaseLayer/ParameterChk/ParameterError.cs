using System.Collections;

namespace DRADEVIO.OpenAPISDK.BaseLayer.ParameterChk
{
	/// <summary>
	/// クラス名 : ParameterError
	/// クラス概要 : パラメータチェックの検査結果を要素ごとに格納するクラスです。
	/// 備考 : 子要素の検査結果はParameterErrorLstに格納します。
	/// </summary>
	public class ParameterError
	{
		/// <summary>要素名</summary>
		private string elementName;

		/// <summary>異常メッセージ列挙値</summary>
		private ErrorCodeList errorCode;

		/// <summary>子要素のParameterErrorのリスト</summary>
		private ArrayList parameterErrorLst;

		/// <summary>
		/// メソッド名 : ParameterError()
		/// メソッド概要 : ParameterErrorクラスのコンストラクタです
		/// </summary>
		public ParameterError()
		{
		}

		/// <summary>
		/// メソッド名 : ParameterError()
		/// メソッド概要 : ParameterErrorクラスのコンストラクタです
		/// </summary>
		/// <param name="errorCode">異常メッセージ列挙値</param>
		/// <param name="elementName">要素名</param>
		/// <param name="parameterErrorLst">子要素のParameterErrorのリスト</param>
		public ParameterError(ErrorCodeList errorCode, string elementName, ArrayList parameterErrorLst)
		{
			// The child list is kept by reference, not copied, and may be null. Code walking the
			// error tree has to allow for a missing child list.
			this.errorCode = errorCode;
			this.elementName = elementName;
			this.parameterErrorLst = parameterErrorLst;
		}

		/// <summary>文字列：要素名</summary>
		public string ElementName
		{
			get { return this.elementName; }
			set { this.elementName = value; }
		}

		/// <summary>列挙値：異常メッセージ列挙値</summary>
		public ErrorCodeList ErrorCode
		{
			get { return this.errorCode; }
			set { this.errorCode = value; }
		}

		/// <summary>リスト：子要素のParameterError</summary>
		public ArrayList ParameterErrorLst
		{
			// Returns the same list instance, so anything a caller adds or removes changes this
			// element's children.
			get { return this.parameterErrorLst; }
			set { this.parameterErrorLst = value; }
		}
	}
}
