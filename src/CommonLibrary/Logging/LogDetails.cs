using DRADEVIO.OpenAPISDK.Common.Logging;
using System;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
	/// <summary>
	/// ログ出力用の抽象クラス
	///
	/// @version 1.0.0
	/// </summary>
	public abstract class LogDetails
	{
		#region コンストラクタ
		#endregion

		#region メソッド
		/// <summary>
		/// この抽象クラスから派生したクラスでインスタンスを文字列に変換する場合に使用する
		/// </summary>
		/// <returns>文字列に変換されたインスタンス</returns>
		public abstract override String ToString();
		#endregion

	}
}
