/*
 * Groups a panel's physical size, logical size, color information and language setting, each held
 * as a separate nested object. Clone and Equals visit the four members in the same order and hand
 * each one to that member type's own Clone or Equals. The copy is therefore as deep, and the
 * comparison as strict, as those types make it.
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
	/// パネルサイズ、解像度、カラー情報とパネル言語設定を表すタイプです。
	/// </summary>
	public class PanelInformation {
		/// <summary>
		/// All four members start null and any of them may stay null, so every method here checks
		/// for null before using a member.
		/// </summary>
		private ColorInformation m_ColorInformation;
		private LogicalSize m_LogicalSize;
		private PanelLanguageSetting m_PanelLanguageSetting;
		private PhysicalSize m_PhysicalSize;

		/// <summary>
		/// PanelInformationのクローンを返します。
		/// </summary>
		/// <returns>PanelInformationのクローン</returns>
		public PanelInformation Clone() {
			// Members that are null in the source are skipped, so the copy keeps them null instead
			// of creating empty objects; a panel with only LogicalSize set clones to one with only
			// LogicalSize set.
			PanelInformation c = new PanelInformation();
			if ( m_PhysicalSize != null) {
				c.PhysicalSize = m_PhysicalSize.Clone();
			}
			if ( m_LogicalSize != null) {
				c.LogicalSize = m_LogicalSize.Clone();
			}
			if ( m_ColorInformation != null) {
				c.ColorInformation = m_ColorInformation.Clone();
			}
			if ( m_PanelLanguageSetting != null) {
				c.PanelLanguageSetting = m_PanelLanguageSetting.Clone();
			}
			return c;
		}

		/// <summary>
		/// Stops at the first mismatch in the order PhysicalSize, LogicalSize, ColorInformation,
		/// PanelLanguageSetting. Null matches only null. For non-null pairs the argument's member
		/// is the receiver, so its type's Equals decides. For example, two panels whose
		/// ColorInformation differs only in Depth compare unequal.
		/// </summary>
		public bool Equals(PanelInformation obj) {
			if (obj == null) {
				return false;
			}
			if ((m_PhysicalSize == null) && (obj.PhysicalSize != null) 
				|| (m_PhysicalSize != null) && (obj.PhysicalSize == null)) {
				return false;
			}
			if ((m_PhysicalSize != null) && (obj.PhysicalSize != null) && (!obj.PhysicalSize.Equals(m_PhysicalSize))) {
				return false;
			}
			if ((m_LogicalSize == null) && (obj.LogicalSize != null) 
				|| (m_LogicalSize != null) && (obj.LogicalSize == null)) {
				return false;
			}
			if ((m_LogicalSize != null) && (obj.LogicalSize != null) && (!obj.LogicalSize.Equals(m_LogicalSize))) {
				return false;
			}
			if ((m_ColorInformation == null) && (obj.ColorInformation != null) 
				|| (m_ColorInformation != null) && (obj.ColorInformation == null)) {
				return false;
			}
			if ((m_ColorInformation != null) && (obj.ColorInformation != null) && (!obj.ColorInformation.Equals(m_ColorInformation))) {
				return false;
			}
			if ((m_PanelLanguageSetting == null) && (obj.PanelLanguageSetting != null) 
				|| (m_PanelLanguageSetting != null) && (obj.PanelLanguageSetting == null)) {
				return false;
			}
			if ((m_PanelLanguageSetting != null) && (obj.PanelLanguageSetting != null) && (!obj.PanelLanguageSetting.Equals(m_PanelLanguageSetting))) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// カラー情報
		/// </summary>
		public ColorInformation ColorInformation
		{
			get {
				return m_ColorInformation;
			}
			set {
				m_ColorInformation = value;
			}
		}

		/// <summary>
		/// 解像度
		/// </summary>
		public LogicalSize LogicalSize
		{
			get {
				return m_LogicalSize;
			}
			set {
				m_LogicalSize = value;
			}
		}
		/// <summary>
		/// 言語設定
		/// </summary>
		public PanelLanguageSetting PanelLanguageSetting
		{
			get {
				return m_PanelLanguageSetting;
			}
			set {
				m_PanelLanguageSetting = value;
			}
		}
		/// <summary>
		/// 物理サイズ
		/// </summary>
		public PhysicalSize PhysicalSize
		{
			get {
				return m_PhysicalSize;
			}
			set {
				m_PhysicalSize = value;
			}
		}
	}
}
