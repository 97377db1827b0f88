/*
 * Model with a single string holding an icon number; Clone copies that string, and Equals treats
 * two nulls as equal and otherwise compares the text.
 */
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.IconNS;
using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS
{
	/// <summary>
	/// DetailSetting
	/// </summary>
	public class Icon
	{
		private String m_No;

		
		/// <summary>
		/// Deep copy
		/// </summary>
		/// <returns></returns>
		public Icon Clone()
		{
			Icon obj = new Icon();
			obj.No = this.m_No;
			return obj;
		}

		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Equals(Icon obj)
		{
			if( obj == null )
			{
				return false;
			}

			// Values compare as exact text, so "1" and "01" are unequal.
			if( (this.m_No == null && obj.No != null) || (this.m_No != null && obj.No == null) )
			{
				return false;
			}
			else if( this.m_No != null && obj.No != null && obj.No.Equals(this.m_No) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Icon
		/// </summary>
		public String No	{
			set { this.m_No = value; }
			get { return this.m_No; }
		}
	}
}
