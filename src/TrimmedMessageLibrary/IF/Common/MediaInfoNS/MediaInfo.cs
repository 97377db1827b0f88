/*
 * Media description made of five strings: type, weight, index, color and other. Clone copies every
 * field, and Equals compares them in the order Type, Weight, Index, Color, Other. No value is
 * parsed or checked, so any text, including null, is kept as given.
 */
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.MediaInfoNS;
using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.MediaInfoNS
{
	/// <summary>
	/// MediaInformation
	/// </summary>
	public class MediaInfo
	{
		private String m_Color;
		private String m_Index;
		private String m_Other;
		private String m_Type;
		private String m_Weight;

		
		/// <summary>
		/// Deep copy
		/// </summary>
		/// <returns></returns>
		public MediaInfo Clone()
		{
			// Strings are immutable, so copying the references gives a copy that is independent of
			// the source.
			MediaInfo obj = new MediaInfo();
			obj.Type = this.m_Type;
			obj.Weight = this.m_Weight;
			obj.Index = this.m_Index;
			obj.Color = this.m_Color;
			obj.Other = this.m_Other;
			return obj;

		}

		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Equals(MediaInfo obj)
		{
			// A null argument is never equal, even to an object whose fields are all null.
			if( obj == null )
			{
				return false;
			}

			// Returns at the first field that differs; null on one side only counts as different,
			// and null on both sides as equal.
			if( (this.m_Type == null && obj.Type != null) || (this.m_Type != null && obj.Type == null) )
			{
				return false;
			}
			else if( this.m_Type != null && obj.Type != null && obj.Type.Equals(this.m_Type) == false)
			{
				return false;
			}

			if( (this.m_Weight == null && obj.Weight != null) || (this.m_Weight != null && obj.Weight == null) )
			{
				return false;
			}
			else if( this.m_Weight != null && obj.Weight != null && obj.Weight.Equals(this.m_Weight) == false)
			{
				return false;
			}

			// Index and Weight compare as text, so "1" and "01" differ.
			if( (this.m_Index == null && obj.Index != null) || (this.m_Index != null && obj.Index == null) )
			{
				return false;
			}
			else if( this.m_Index != null && obj.Index != null && obj.Index.Equals(this.m_Index) == false)
			{
				return false;
			}

			if( (this.m_Color == null && obj.Color != null) || (this.m_Color != null && obj.Color == null) )
			{
				return false;
			}
			else if( this.m_Color != null && obj.Color != null && obj.Color.Equals(this.m_Color) == false)
			{
				return false;
			}

			if( (this.m_Other == null && obj.Other != null) || (this.m_Other != null && obj.Other == null) )
			{
				return false;
			}
			else if( this.m_Other != null && obj.Other != null && obj.Other.Equals(this.m_Other) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Color
		/// </summary>
		public String Color	{
			set { this.m_Color = value; }
			get { return this.m_Color; }
		}

		/// <summary>
		/// Index
		/// </summary>
		public String Index	{
			set { this.m_Index = value; }
			get { return this.m_Index; }
		}

		/// <summary>
		/// Other
		/// </summary>
		public String Other	{
			set { this.m_Other = value; }
			get { return this.m_Other; }
		}

		/// <summary>
		/// Type
		/// </summary>
		public String Type	{
			set { this.m_Type = value; }
			get { return this.m_Type; }
		}

		/// <summary>
		/// Weight
		/// </summary>
		public String Weight	{
			set { this.m_Weight = value; }
			get { return this.m_Weight; }
		}
	}
}
