/*
 * Settings record of four strings and an optional Icon, with a deep Clone and a field-by-field
 * Equals. The strings are copied by reference, which is enough because strings are immutable,
 * while the Icon is cloned so the copy never shares it. Interlock and Type hold numeric codes as
 * text.
 */
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.CustomSettingNS;
using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.CustomSettingNS
{
	/// <summary>
	/// CustomSetting
	/// </summary>
	public class CustomSetting
	{
		private DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.IconNS.Icon m_Icon;
		private String m_ID;
		private String m_Interlock;
		private String m_Name;
		private String m_Type;

		
		/// <summary>
		/// Deep copy
		/// </summary>
		/// <returns></returns>
		public CustomSetting Clone()
		{
			CustomSetting obj = new CustomSetting();
			obj.ID = this.m_ID;
			obj.Type = this.m_Type;
			obj.Interlock = this.m_Interlock;
			obj.Name = this.m_Name;
			// A missing Icon stays null in the copy.
			if( this.m_Icon != null )
			{
				obj.Icon = this.m_Icon.Clone();
			}
			return obj;
		}

		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Equals(CustomSetting obj)
		{
			// A null argument is never equal, even to an object whose fields are all null.
			if( obj == null )
			{
				return false;
			}

			// Each field follows the same rule: null on one side only is unequal, null on both
			// sides is equal, and otherwise the values must match. Strings compare ordinally and
			// case-sensitively, so "1" and " 1" differ.
			if( (this.m_ID == null && obj.ID != null) || (this.m_ID != null && obj.ID == null) )
			{
				return false;
			}
			else if( this.m_ID != null && obj.ID != null && obj.ID.Equals(this.m_ID) == false)
			{
				return false;
			}

			if( (this.m_Type == null && obj.Type != null) || (this.m_Type != null && obj.Type == null) )
			{
				return false;
			}
			else if( this.m_Type != null && obj.Type != null && obj.Type.Equals(this.m_Type) == false)
			{
				return false;
			}

			if( (this.m_Interlock == null && obj.Interlock != null) || (this.m_Interlock != null && obj.Interlock == null) )
			{
				return false;
			}
			else if( this.m_Interlock != null && obj.Interlock != null && obj.Interlock.Equals(this.m_Interlock) == false)
			{
				return false;
			}

			if( (this.m_Name == null && obj.Name != null) || (this.m_Name != null && obj.Name == null) )
			{
				return false;
			}
			else if( this.m_Name != null && obj.Name != null && obj.Name.Equals(this.m_Name) == false)
			{
				return false;
			}

			// Icon equality is passed to the other object's Icon.Equals.
			if( (this.m_Icon == null && obj.Icon != null) || (this.m_Icon != null && obj.Icon == null) )
			{
				return false;
			}
			else if( this.m_Icon != null && obj.Icon != null && obj.Icon.Equals(this.m_Icon) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Icon
		/// </summary>
		public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.IconNS.Icon Icon	{
			set { this.m_Icon = value; }
			get { return this.m_Icon; }
		}

		/// <summary>
		/// ID
		/// </summary>
		public String ID	{
			set { this.m_ID = value; }
			get { return this.m_ID; }
		}

		/// <summary>
		/// Interlock (0:Non-interlock、1:Interlock)
		/// </summary>
		public String Interlock	{
			set { this.m_Interlock = value; }
			get { return this.m_Interlock; }
		}

		/// <summary>
		/// Name
		/// </summary>
		public String Name	{
			set { this.m_Name = value; }
			get { return this.m_Name; }
		}

		/// <summary>
		/// Type (0:Application、1:Scan)
		/// </summary>
		public String Type	{
			set { this.m_Type = value; }
			get { return this.m_Type; }
		}
	}
}
