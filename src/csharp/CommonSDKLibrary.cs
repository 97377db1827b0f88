using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace DRADEVIO.OpenAPISDK.CommonLibrary{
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

	/// <summary>
	/// 引数がnull値であると判定された時実行されるイベントの実装クラス 
	/// </summary>
#pragma warning disable 1591
	public class SDKLibraryArgumentNullException : SDKLibraryArgumentException
	{
		private static String m_NullMessage;

		/// <summary>
		/// 引数がnull値であると判定された時実行されるイベント
		/// </summary>
		static new private String NullMessage {
			get
			{
				if (m_NullMessage == null)
				{
					m_NullMessage = "Value cannot be null.";
				}
				return m_NullMessage;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SDKLibraryArgumentNullException() : base()
		{
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SDKLibraryArgumentNullException(String paramName) : base(NullMessage, paramName)
		{
		}

		protected SDKLibraryArgumentNullException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// メッセージ情報の出力メソッド
		/// </summary>
		/// <param name="paramName">引数</param>
		/// <param name="message">出力メッセージ情報</param>
		public SDKLibraryArgumentNullException(String paramName, String message) : base(message, paramName)
		{
		}
#pragma warning restore 1591
	}

    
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
