/*
 * Holds an OpenAPI setting made of a type string, an SSL flag and a port number, with a copying
 * method and a value comparison. Clone copies all three values into a new instance. Equals
 * compares Type, then Ssl, then PortNo, and returns false at the first difference.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
	/// <summary>
	/// OpenApiConfiguration MultipleのSetting
	/// </summary>
	public class OpenApiConfiguration
	{
		/// <summary>
		/// OpenAPIのType
		/// </summary>
		private string m_Type;
		/// <summary>
		/// OpenAPIのSSL
		/// </summary>
		private bool m_Ssl;
		/// <summary>
		/// OpenAPIのPortNo
		/// </summary>
		private UInt16 m_PortNo;

		/// <summary>
		/// OpenAPIのTypeのプロパティ
		/// </summary>
		public string Type
		{
			set
			{
				m_Type = value;
			}

			get
			{
				return m_Type;
			}
		}

		/// <summary>
		/// OpenAPIのSSLのプロパティ
		/// </summary>
		public bool Ssl
		{
			set
			{
				m_Ssl = value;
			}

			get
			{
				return m_Ssl;
			}
		}

		/// <summary>
		/// OpenAPIのPortNoのプロパティ
		/// </summary>
		public UInt16 PortNo
		{
			set
			{
				m_PortNo = value;
			}

			get
			{
				return m_PortNo;
			}
		}

		/// <summary>
		/// クローンを作成する。
		/// </summary>
		/// <returns>作成されたクローン</returns>
		public OpenApiConfiguration Clone()
		{
			OpenApiConfiguration clone = new OpenApiConfiguration();
			clone.Type = m_Type;
			clone.Ssl = m_Ssl;
			clone.PortNo = m_PortNo;

			return clone;
		}

		/// <summary>
		/// 他の参照先とメンバの内容が等しいかを検証する。
		/// </summary>
		/// <param name="obj">比較対象の参照先</param>
		/// <returns>検証結果</returns>
		public bool Equals(OpenApiConfiguration obj)
		{
			if (obj == null)
			{
				return false;
			}
			// A Type that is null on one side only is unequal, while null on both sides counts as
			// a match.
			if ((m_Type == null && obj.Type != null)
				|| (m_Type != null && obj.Type == null))
			{
				return false;
			}
			if (m_Type != null && obj.Type != null)
			{
				if (!obj.Type.Equals(m_Type))
				{
					return false;
				}
			}
			
			// Ssl and PortNo are value types with no null state, so they skip the null pairing
			// used for Type; for example, port 443 against 8443 fails below.
			if (!obj.Ssl.Equals(m_Ssl)){
				return false;
			}
			if (!obj.PortNo.Equals(m_PortNo)){
				return false;
			}

			return true;
		}
	}
}
