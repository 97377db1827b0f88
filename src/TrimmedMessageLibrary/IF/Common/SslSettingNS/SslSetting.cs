using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.SslSettingNS;
using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.SslSettingNS
{
	/// <summary>
	/// Common SSL setting
	/// </summary>
	public class SslSetting
	{
		private String m_Enable;

		
		/// <summary>
		/// Deep copy
		/// </summary>
		/// <returns></returns>
		public SslSetting Clone()
		{
			// The one field is an immutable string, so this plain copy needs no deeper clone.
			SslSetting obj = new SslSetting();
			obj.Enable = this.m_Enable;
			return obj;
		}

		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Equals(SslSetting obj)
		{
			if( obj == null )
			{
				return false;
			}

			// Null equals only null, so an unset Enable differs from "0"; values compare as exact
			// text, so "1" and "true" differ.
			if( (this.m_Enable == null && obj.Enable != null) || (this.m_Enable != null && obj.Enable == null) )
			{
				return false;
			}
			else if( this.m_Enable != null && obj.Enable != null && obj.Enable.Equals(this.m_Enable) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// SSL (1:SSL valid、0:SSL invalid)
		/// </summary>
		public String Enable	{
			set { this.m_Enable = value; }
			get { return this.m_Enable; }
		}
	}
}
