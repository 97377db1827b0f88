using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{
	/// <summary>
	/// ReceiveStateObject <br/>
	/// ReceiveStateObject
	/// </summary>
	/// 
	internal class ReceiveStateObject
	{
		#region member value

		// バッファのサイズ
		private int m_BufferSize; //バッファサイズ

		// 受信コミュニティ名
		private string m_CommunityName;	//コミュニティ名
		// 受信ユーザー名
		private string m_UserName;	//ユーザーネーム
		// 受信コンテキスト名
		private string m_ContextName;//コンテキスト名

		// 即時の報告の是非
		private bool m_ImmediatelyReport; //即座に報告がある

		/// <summary>
		/// Not assigned in the constructor, so it starts false.
		/// </summary>
		private bool m_IsVerison3;//check if the polling version is SNMPv3.

		/// <summary>
		/// Left null by the constructor, so anything that signals it must check for null first.
		/// </summary>
		private ManualResetEvent m_MREvent;	// スレッド同期用待機オブジェクト

		// リトライ回数
		private int m_RetryCount; // 再試行回数

		// セッションタイムアウト
		private int m_SessionTimeout;//セッションタイムアウト

		// ソケット
		private Socket m_Socket; //ソケット

		// リモートエンドポイント(一時)
		public EndPoint m_tempRemoteEP;//一時的なリモートエンドポイント

		/// <summary>
		/// Fixed at 1024 bytes when the object is built.
		/// </summary>
		private byte[] m_Buffer = new byte[1024];// データを受け取るためのバッファ

		#endregion

		public ReceiveStateObject()
		{
			// BufferSize is taken from the buffer length only here. Assigning a new Buffer later
			// leaves BufferSize unchanged, so the two can disagree.
			m_BufferSize = m_Buffer.Length;
			m_CommunityName = "";
			m_UserName = "";
			m_ContextName = "";
			m_ImmediatelyReport = false;
			m_MREvent = null;
			// Milliseconds, per the property doc. Defaults are 1000 ms with 3 retries.
			m_SessionTimeout = 1000;
			m_RetryCount = 3;
		}

		/// <summary>  <br/>
		/// バッファサイズのDefault = 1024
		/// </summary>
		public byte[] Buffer
		{
			get { return m_Buffer; }
			set { m_Buffer = value; }
		}
		/// <summary>  <br/>
		/// バッファサイズのDefault = 1024
		/// </summary>
		public int BufferSize
		{
			get { return m_BufferSize; }
			set { m_BufferSize = value; }
		}

		/// <summary> <br/>
		/// 送信先コミュニティ名
		/// </summary>
		public string CommunityName
		{
			get { return m_CommunityName; }
			set { m_CommunityName = value; }
		}

		/// <summary> <br/>
		/// 送信先コンテキスト名
		/// </summary>
		public string ContextName
		{
			get { return m_ContextName; }
			set { m_ContextName = value; }
		}
		/// <summary> <br/>
		/// 送信先ユーザー名
		/// </summary>
		public string UserName
		{
			get { return m_UserName; }
			set { m_UserName = value; }
		}

		/// <summary> <br/>
		/// 即時のレスポンスを受け入れたかどうか <br/>
		/// 受け取らない場合はタイムアウトになるまで待ち続ける
		/// </summary>
		public bool ImmediatelyReport
		{
			get { return m_ImmediatelyReport; }
			set { m_ImmediatelyReport = value; }
		}

		/// <summary>  <br/>
		/// Gets or sets the IsVerison3.
		/// </summary>
		public bool IsVerison3
		{
			get { return m_IsVerison3; }
			set { m_IsVerison3 = value; }
		}

		/// <summary> <br/>
		/// スレッド同期用 ManualResetEvent
		/// </summary>
		public ManualResetEvent MREvent
		{
			get { return m_MREvent; }
			set { m_MREvent = value; }
		}

		/// <summary> <br/>
		/// 送信再試行回数
		/// </summary>
		public int RetryCount
		{
			get { return m_RetryCount; }
			set { m_RetryCount = value; }
		}

		/// <summary> <br/>
		/// セッションタイムアウト(ms)
		/// </summary>
		public int SessionTimeout
		{
			get { return m_SessionTimeout; }
			set { m_SessionTimeout = value; }
		}

		/// <summary>  <br/>
		/// Gets or sets the Socket
		/// </summary>
		public Socket Socket
		{
			get { return m_Socket; }
			set { m_Socket = value; }
		}
	}
}
