using System;
using System.Net;
using System.Net.Sockets;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.Common.Logging;

namespace DRADEVIO.OpenAPISDK.Common.Util
{
	/// <summary>
	/// Utility for DNS
	/// </summary>
	internal class DnsUtil
	{
		/// <summary>
		/// Contant for Default host IP
		/// </summary>
		public const string DEFAULT_HOST_IPADDRESS = "0.0.0.0";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private DnsUtil()
		{
		}

		/// <summary>
		/// デバッグログの出力
		/// </summary>
		/// <param name="ipAddress">IPアドレス</param>
		/// <param name="logMessage">ログの内容</param>
		/// <param name="logObject">出力先を示すオブジェクト</param>
		private static void DebugLog( string ipAddress, string logMessage, LoggingAbstract logObject )
		{
			// Logging is optional; a null logObject drops the message silently.
			if ( logObject != null )
			{
				// ログの出力を行う
				logObject.Debug( ipAddress, logMessage, null );
			}
		}

		/// <summary>
		/// Get Host IP address
		/// </summary>
		/// <returns>Host IP address</returns>
		public static string GetHostIPAddress()
		{
			// Resolves the local host name, so any failure in either step ends up as
			// DEFAULT_HOST_IPADDRESS.
			return GetHostIPAddressByName( GetHostName() );
		}

		/// <summary>
		/// Get Host IP address by name(hostName)
		/// </summary>
		/// <returns>Host IP address</returns>
		public static string GetHostIPAddressByName( string hostName )
		{
			try
			{
				// Takes only the first address, in the order the resolver returns. When both
				// families exist, that may be an IPv6 address.
				return System.Net.Dns.GetHostEntry( hostName ).AddressList[0].ToString();
			}
			catch ( Exception )
			{
			    return DEFAULT_HOST_IPADDRESS;
			}
		}

		/// <summary>
		/// Get Host name
		/// </summary>
		/// <returns>Host Name</returns>
		public static string GetHostName()
		{
			try
			{
				// ローカルコンピュータのホスト名を取得する
				return System.Net.Dns.GetHostName();
			}
			catch ( Exception )
			{
				// On failure an empty name is returned, and GetHostIPAddress passes it on
				// unchanged.
				return string.Empty;
			}
		}

		/// <summary>
		/// Get own IP address
		/// </summary>
		/// <param name="logIpAddress">IP address for log </param>
		/// <param name="logObject">Object of the log output destination</param>
		/// <returns>IP address</returns>
		public static string GetOwnIPAddress( string logIpAddress, LoggingAbstract logObject )
		{
			TraceLog( logIpAddress, "-> GetOwnIPAddress()", logObject );

			// There is no catch because both calls below swallow their own exceptions. The finally
			// block keeps the exit trace paired with the entry trace.
			try
			{
				//Get Host name
				string strHostName = GetHostName();
				DebugLog( logIpAddress, "Host name = [" + strHostName + "]", logObject );

				// Get Host IP address
				string strHostIPAddress = GetHostIPAddressByName( strHostName );
				DebugLog( logIpAddress, "Host IP Address = [" + strHostIPAddress + "]", logObject );

				return strHostIPAddress;
			}
			finally
			{
				TraceLog( logIpAddress, "<- GetOwnIPAddress()", logObject );
			}
		}

		/// <summary>
		/// Outputs a trace log
		/// </summary>
		/// <param name="ipAddress">IP Address</param>
		/// <param name="logMessage">Log contents</param>
		/// <param name="logObject">Objects that indicate the output destination</param>
		private static void TraceLog( string ipAddress, string logMessage, LoggingAbstract logObject )
		{
			if ( logObject != null )
			{
				// Output the log
				logObject.Trace( ipAddress, logMessage, null );
			}
		}
	}
}
