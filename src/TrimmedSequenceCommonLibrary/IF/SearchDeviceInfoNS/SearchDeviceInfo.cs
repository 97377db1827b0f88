using System;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS
{
	/// <summary>クラス名 : SearchDeviceInfo</summary>
	/// <remarks>
	/// 作成日 : 2013/08/02
	/// </remarks>
	public class SearchDeviceInfo : DataModelsBase{

		private string m_DeviceDescriptionURL;
		private string m_IPAddress;
		private string m_MacAddress;

		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public SearchDeviceInfo Clone()
		{
			// All fields are immutable strings, so copying the references gives an independent
			// copy.
			SearchDeviceInfo Clone = new SearchDeviceInfo();
			Clone.IPAddress = m_IPAddress;
			Clone.MacAddress = m_MacAddress;
			Clone.DeviceDescriptionURL = m_DeviceDescriptionURL;
			return Clone;
		}
		/// <summary>
		/// メソッド名 : Equals()
		/// メソッド概要 : オブジェクトが一致するか調べます。
		/// 備考 : 
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>Boolean</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public bool Equals(SearchDeviceInfo obj)
		{
			// IPAddress and MacAddress must each be null on both sides or equal. The comparison is
			// ordinal and case-sensitive, so the same MAC written in upper and lower case counts
			// as unequal.
			if (obj == null) return false;

			if ( ( this.m_IPAddress == null && obj.IPAddress != null ) || ( this.m_IPAddress != null && obj.IPAddress == null ) )
			{
				return false;
			}

			if ( this.m_IPAddress != null && obj.IPAddress != null && !obj.IPAddress.Equals(this.m_IPAddress) )
			{
				return false;
			}

			if ( ( this.m_MacAddress == null && obj.MacAddress != null ) || ( this.m_MacAddress != null && obj.MacAddress == null ) )
			{
				return false;
			}

			if ( this.m_MacAddress != null && obj.MacAddress != null && !obj.MacAddress.Equals(this.m_MacAddress) )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// メソッド名: Xmlデシリアライズ
		/// メソッド概要: XMLの文字列からプロパティに値を設定する。
		/// 備考:
		/// </summary>
		/// <param name="s">XML文字列</param>
		/// <returns>null.設定値が取得できなかった場合、nullを返却</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日: 2013/08/02
		/// </remarks>
		public new SearchDeviceInfo XmlDeserialize(string s)
		{
			// new hides the base method so callers get a typed result. If the base returns null,
			// the cast passes it through as null.
			return (SearchDeviceInfo)base.XmlDeserialize(s);
		}

		/// <summary>
		/// メソッド名: Xmlシリアライズ
		/// メソッド概要: プロパティ値からXML文字列を作成する。
		/// 備考:
		/// </summary>
		/// <returns>string。生成したXMLの文字列</returns>
		/// <exception cref="アプリケーションで処理不可能なエラー">
		/// SDKLibraryException
		/// </exception>
		/// <remarks>
		/// 作成日: 2013/08/02
		/// </remarks>
		public new string XmlSerialize()
		{
			// new hides the base method of the same signature, and the output is whatever the base
			// produces.
			return base.XmlSerialize();
		}

		/// <summary>プロパティ：DeviceDescriptionURL(Get,Set)</summary>
		public string DeviceDescriptionURL
		{
			get{ return m_DeviceDescriptionURL; }
			set{ m_DeviceDescriptionURL = value;}
		}
		/// <summary>プロパティ：IPAddress(Get,Set)</summary>
		public string IPAddress
		{
			get{ return m_IPAddress; }
			set{ m_IPAddress = value;}
		}
		/// <summary>プロパティ：MacAddress(Get,Set)</summary>
		public string MacAddress
		{
			get{ return m_MacAddress; }
			set{ m_MacAddress = value;}
		}


	}
}
