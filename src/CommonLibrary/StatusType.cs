namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
	/// <summary>
	/// 実行結果を特定するメソッド名クラス
	/// </summary>
	public class StatusType
	{
		/// <summary>結果：正常終了 </summary>
		public const string ACK = "1";
		/// <summary>結果：異常終了 </summary>
		public const string NACK = "2";

		// 外側からインスタンスを作成されない様にprivateを指定
		private StatusType(){}


    }
}
