/*
 * Holds one IPv6 ping target address as a string, with a copying Clone and a text-based Equals.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS {
	/// <summary>
	///Ping送信先のIPv6アドレスを表すタイプです。
	/// </summary>
	public class PingSettingIPv6 {
		private string m_IPAddress;

		/// <summary>
		/// PingSettingIPv6のクローンを返します。
		/// </summary>
		/// <returns>PingSettingIPv6のクローン</returns>
		public PingSettingIPv6 Clone() {
			PingSettingIPv6 c = new PingSettingIPv6();
			c.IPAddress = m_IPAddress;
			return c;
		}
/// <summary>
/// 指定オブジェクトと自オブジェクトが等しい場合は、<c>True</c>を返しますが、それ以外の場合は、<c>False</c>を返します。
/// </summary>
/// <param name="obj">判定対象オブジェクト</param>
/// <returns>オブジェクトが等しいか</returns>

		public bool Equals(PingSettingIPv6 obj) {
			if (obj == null) {
				return false;
			}
			// A null address equals only another null address.
			if ((m_IPAddress == null) && (obj.IPAddress != null) 
				|| (m_IPAddress != null) && (obj.IPAddress == null)) {
				return false;
			}
			// Addresses compare as exact text, not as parsed addresses, so "::1" and
			// "0:0:0:0:0:0:0:1" count as different even though they name the same address.
			if ((m_IPAddress != null) && (obj.IPAddress != null) && (!obj.IPAddress.Equals(m_IPAddress))) {
				return false;
			}
			return true;
		}

		/// <summary>
		///IPv6アドレス
		/// </summary>
		public string IPAddress
		{
			get {
				return m_IPAddress;
			}
			set {
				// No format check is made, so any string, including null, is stored as given.
				m_IPAddress = value;
			}
		}
	}
}
