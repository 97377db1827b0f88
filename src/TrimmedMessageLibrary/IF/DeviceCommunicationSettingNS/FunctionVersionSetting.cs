/*
 * Wraps a single FunctionVersion and delegates cloning and comparison to it.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS {
	/// <summary>
	///接続制御機能、セキュリティプロトコルに対して設定／取得された値を機能単位に表現するタイプです。
	///セキュリティプロトコルにて個別制御を行える場合は個別制御の設定、そうでなければ画面単位の設定が格納される。
	/// </summary>
	public class FunctionVersionSetting {
		/// <summary>
		/// Starts null, and both Clone and Equals accept that state.
		/// </summary>
		private FunctionVersion m_FunctionVersion;

		/// <summary>
		/// FunctionVersionSettingのクローンを返します。
		/// </summary>
		/// <returns>FunctionVersionSettingのクローン</returns>
		public FunctionVersionSetting Clone() {
			// A null FunctionVersion is left null in the copy rather than replaced with a new
			// instance.
			FunctionVersionSetting c = new FunctionVersionSetting();
			if ( m_FunctionVersion != null) {
				c.FunctionVersion = m_FunctionVersion.Clone();
			}
			return c;
		}
		/// <summary>
		/// 指定オブジェクトと自オブジェクトが等しい場合は、<c>True</c>を返しますが、それ以外の場合は、<c>False</c>を返します。
		/// </summary>
		/// <param name="obj">判定対象オブジェクト</param>
		/// <returns>オブジェクトが等しいか</returns>
		public bool Equals(FunctionVersionSetting obj) {
			// Two settings that both hold null compare equal, but one null against a set value
			// does not. Two set values are compared by FunctionVersion's own Equals, called on the
			// argument's member.
			if (obj == null) {
				return false;
			}
			if ((m_FunctionVersion == null) && (obj.FunctionVersion != null) 
				|| (m_FunctionVersion != null) && (obj.FunctionVersion == null)) {
				return false;
			}
			if ((m_FunctionVersion != null) && (obj.FunctionVersion != null) && (!obj.FunctionVersion.Equals(m_FunctionVersion))) {
				return false;
			}
			return true;
		}

		/// <summary>
		///機能が使用可能かどうか
		/// </summary>
		public FunctionVersion FunctionVersion {
			get {
				return m_FunctionVersion;
			}
			set {
				m_FunctionVersion = value;
			}
		}
	}
}
