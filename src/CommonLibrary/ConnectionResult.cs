namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
	/// <summary>
	/// ダイジェスト認証接続結果を特定するメソッド名クラス
	/// </summary>
	public class ConnectionResult{
		/// <summary>結果：認証が通った </summary>
		public const string ACK = "1";
		/// <summary>結果：認証が通らなかった </summary>
		public const string NACK = "2";

		// 外側からインスタンスを作成されない様にprivateを指定
		private ConnectionResult(){}


	}
}
