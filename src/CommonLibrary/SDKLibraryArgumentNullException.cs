/*
 * Reports a null argument; the parameter-name-only constructor uses "Value cannot be null." as its
 * message. The parameterless constructor instead carries the base range message. The two-string
 * constructor takes the parameter name first and the message second, which is the reverse of the
 * base constructor's order.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
	/// <summary>
	/// 引数がnull値であると判定された時実行されるイベントの実装クラス 
	/// </summary>
#pragma warning disable 1591
	public class SDKLibraryArgumentNullException : SDKLibraryArgumentException
	{
		/// <summary>
		/// Set lazily by NullMessage on first use, then shared by every instance.
		/// </summary>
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
}
