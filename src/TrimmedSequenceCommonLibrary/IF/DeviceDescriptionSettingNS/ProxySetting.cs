/*
 * Holds whether a proxy is used and the proxy address as a string, with a copying Clone and a
 * member-wise Equals.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionSettingNS {
	/// <summary>
	///HTTP関連のProxy設定を格納するタイプです。
	/// </summary>
	public class ProxySetting {
		private bool m_Enable;
		private string m_ProxyAddress;

		/// <summary>
		/// ProxySettingのクローンを返します。
		/// </summary>
		/// <returns>ProxySettingのクローン</returns>
		public ProxySetting Clone() {
			// The members are a value type and an immutable string, so plain copies make an
			// independent clone.
			ProxySetting c = new ProxySetting();
			c.Enable = m_Enable;
			c.ProxyAddress = m_ProxyAddress;
			return c;
		}
/// <summary>
/// 指定オブジェクトと自オブジェクトが等しい場合は、<c>True</c>を返しますが、それ以外の場合は、<c>False</c>を返します。
/// </summary>
/// <param name="obj">判定対象オブジェクト</param>
/// <returns>オブジェクトが等しいか</returns>

		public bool Equals(ProxySetting obj) {
			if (obj == null) {
				return false;
			}
			// Enable is compared first. A bool is never null, so it needs no null check, and a
			// default instance has it set to false.
			if (!obj.Enable.Equals(m_Enable)) {
				return false;
			}
			// A null address matches only null, and non-null addresses must match as exact,
			// case-sensitive text, so the same host written with different case compares unequal.
			if ((m_ProxyAddress == null) && (obj.ProxyAddress != null) 
				|| (m_ProxyAddress != null) && (obj.ProxyAddress == null)) {
				return false;
			}
			if ((m_ProxyAddress != null) && (obj.ProxyAddress != null) && (!obj.ProxyAddress.Equals(m_ProxyAddress))) {
				return false;
			}
			return true;
		}

		/// <summary>
		///Proxy機能を使用するかどうか
		/// </summary>
		public bool Enable
		{
			get {
				return m_Enable;
			}
			set {
				m_Enable = value;
			}
		}

		/// <summary>
		///Proxyサーバのアドレス
		/// </summary>
		public string ProxyAddress
		{
			get {
				return m_ProxyAddress;
			}
			set {
				m_ProxyAddress = value;
			}
		}
	}
}
