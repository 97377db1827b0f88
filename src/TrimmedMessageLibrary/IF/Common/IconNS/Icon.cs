/*
 * Describes an icon through five optional strings: number, width, height, color tone and palette
 * number. Clone copies every field into a new Icon. Equals walks the fields in the order No,
 * Width, Height, ColorTone, PaletteNo and returns false at the first field whose presence or text
 * differs.
 */
using System;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.IconNS
{
	/// <summary>クラス名 : Icon</summary>
	/// <remarks>
	/// 作成日 : 2013/08/02
	/// </remarks>
	public class Icon{

		/// <summary>
		/// Sizes and numbers are kept as text, so Equals compares characters rather than values: a
		/// Width of "32" and one of "032" are not equal.
		/// </summary>
		private string m_ColorTone;
		private string m_Height;
		private string m_No;
		private string m_PaletteNo;
		private string m_Width;

		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public Icon Clone()
		{
			// Every field is copied, nulls included, in the same order that Equals checks them.
			Icon Clone = new Icon();
			Clone.No = m_No;
			Clone.Width = m_Width;
			Clone.Height = m_Height;
			Clone.ColorTone = m_ColorTone;
			Clone.PaletteNo = m_PaletteNo;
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
		public bool Equals(Icon obj)
		{
			if (obj == null) return false;

			// Each field follows the same two-step rule: presence must agree, with both null
			// counting as a match, and then present values must be the same string.
			if ( ( this.m_No == null && obj.No != null ) || ( this.m_No != null && obj.No == null ) )
			{
				return false;
			}

			// Comparison is ordinal and case-sensitive through string.Equals, so No "a1" against
			// No "A1" returns false here.
			if ( this.m_No != null && obj.No != null && !obj.No.Equals(this.m_No) )
			{
				return false;
			}

			if ( ( this.m_Width == null && obj.Width != null ) || ( this.m_Width != null && obj.Width == null ) )
			{
				return false;
			}

			if ( this.m_Width != null && obj.Width != null && !obj.Width.Equals(this.m_Width) )
			{
				return false;
			}

			if ( ( this.m_Height == null && obj.Height != null ) || ( this.m_Height != null && obj.Height == null ) )
			{
				return false;
			}

			if ( this.m_Height != null && obj.Height != null && !obj.Height.Equals(this.m_Height) )
			{
				return false;
			}

			if ( ( this.m_ColorTone == null && obj.ColorTone != null ) || ( this.m_ColorTone != null && obj.ColorTone == null ) )
			{
				return false;
			}

			if ( this.m_ColorTone != null && obj.ColorTone != null && !obj.ColorTone.Equals(this.m_ColorTone) )
			{
				return false;
			}

			if ( ( this.m_PaletteNo == null && obj.PaletteNo != null ) || ( this.m_PaletteNo != null && obj.PaletteNo == null ) )
			{
				return false;
			}

			if ( this.m_PaletteNo != null && obj.PaletteNo != null && !obj.PaletteNo.Equals(this.m_PaletteNo) )
			{
				return false;
			}

			// True only after all five fields have passed both checks.
			return true;
		}

		/// <summary>プロパティ：ColorTone(Get,Set)</summary>
		public string ColorTone
		{
			get{ return m_ColorTone; }
			set{ m_ColorTone = value;}
		}
		/// <summary>プロパティ：Height(Get,Set)</summary>
		public string Height
		{
			get{ return m_Height; }
			set{ m_Height = value;}
		}
		/// <summary>プロパティ：No(Get,Set)</summary>
		public string No
		{
			get{ return m_No; }
			set{ m_No = value;}
		}
		/// <summary>プロパティ：PaletteNo(Get,Set)</summary>
		public string PaletteNo
		{
			get{ return m_PaletteNo; }
			set{ m_PaletteNo = value;}
		}
		/// <summary>プロパティ：Width(Get,Set)</summary>
		public string Width
		{
			get{ return m_Width; }
			set{ m_Width = value;}
		}


	}
}
