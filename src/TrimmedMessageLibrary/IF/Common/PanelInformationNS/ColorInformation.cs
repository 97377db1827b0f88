/*
 * Stores a panel's color support and color depth as two strings, which Clone copies and Equals
 * compares.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.PanelInformationNS {
	/// <summary>
	/// パネルのカラー情報を表すタイプです。
	/// </summary>
	public class ColorInformation {
		private string m_Color;
		private string m_Depth;

		/// <summary>
		/// ColorInformationのクローンを返します。
		/// </summary>
		/// <returns>ColorInformationのクローン</returns>
		public ColorInformation Clone() {
			// Both values are strings, so copying the references already gives an independent
			// clone.
			ColorInformation c = new ColorInformation();
			c.Color = m_Color;
			c.Depth = m_Depth;
			return c;
		}

		/// <summary>
		/// Color is checked before Depth. A null field equals only a null field, and non-null
		/// strings must match exactly, so "8" and "08" differ because the values are compared as
		/// text, not as numbers.
		/// </summary>
		public bool Equals(ColorInformation obj) {
			if (obj == null) {
				return false;
			}
			if ((m_Color == null) && (obj.Color != null) 
				|| (m_Color != null) && (obj.Color == null)) {
				return false;
			}
			if ((m_Color != null) && (obj.Color != null) && (!obj.Color.Equals(m_Color))) {
				return false;
			}
			if ((m_Depth == null) && (obj.Depth != null) 
				|| (m_Depth != null) && (obj.Depth == null)) {
				return false;
			}
			if ((m_Depth != null) && (obj.Depth != null) && (!obj.Depth.Equals(m_Depth))) {
				return false;
			}
			// True only when both fields match.
			return true;
		}
		/// <summary>
		/// 本体のカラー対応
		/// </summary>
		public string Color
		{
			get {
				return m_Color;
			}
			set {
				m_Color = value;
			}
		}
		/// <summary>
		/// カラー深度
		/// </summary>
		public string Depth
		{
			get {
				return m_Depth;
			}
			set {
				m_Depth = value;
			}
		}
	}
}
