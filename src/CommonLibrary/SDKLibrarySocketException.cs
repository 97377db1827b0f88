using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
	/// <summary>
	/// OpenAPI用クライアントライブラリのソケット通信クラスで発生した例外を表すクラスです。
	///
	/// @version 1.0.0
	/// </summary>
	public class SDKLibrarySocketException : SDKLibraryException
	{
		private int m_ErrorCode;

		#region コンストラクタ
		/// <summary>
		/// SDKLibrarySocketException を初期化する
		/// </summary>
		public SDKLibrarySocketException() : base()
		{
			m_ErrorCode = Marshal.GetLastWin32Error();
		}

		/// <summary>
		/// エラーコードと SDKLibrarySocketException を初期化する
		/// </summary>
		/// <param name="errorCode">エラーコードを表す整数</param>
		public SDKLibrarySocketException(int errorCode) : base()
		{
			m_ErrorCode = errorCode;
		}

		/// <summary>
		/// シリアライズされたオブジェクトから SDKLibrarySocketException を初期化する
		/// </summary>
		/// <param name="info">変数を取得して逆シリアル化するのに必要なオブジェクトを保持する</param>
		/// <param name="context">シリアル化されたオブジェクトのコンテキスト</param>
		protected SDKLibrarySocketException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 現在のソケットエラーを表しているエラーコードを取得する
		/// </summary>
		public int ErrorCode
		{
			get
			{
				return m_ErrorCode;
			}
		}
		#endregion
	}
}
