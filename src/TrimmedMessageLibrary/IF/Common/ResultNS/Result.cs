/*
 * Represents the outcome of an operation as a ResultInfo string plus an optional ErrorInfo, with
 * deep cloning and member-wise equality.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS {
	/// <summary>
	/// 実行された機能／処理の結果を表すタイプです。
	/// </summary>
	public class Result {
		private ErrorInfo m_ErrorInfo;
		private string m_ResultInfo;

		/// <summary>
		/// ResultInfo is copied by reference because strings are immutable. ErrorInfo is cloned
		/// only when present, so a null ErrorInfo stays null in the copy.
		/// </summary>
		public Result Clone() {
			Result c = new Result();
			c.ResultInfo = m_ResultInfo;
            if (m_ErrorInfo != null)
            {
                c.ErrorInfo = m_ErrorInfo.Clone();
			}
			return c;
		}
		
		/// <summary>
		/// ResultInfo is compared first as exact text, then ErrorInfo through its own Equals; in
		/// either member, null matches only null.
		/// </summary>
		public bool Equals(Result obj) {
			if (obj == null) {
				return false;
			}
			if ((m_ResultInfo == null) && (obj.ResultInfo != null) 
				|| (m_ResultInfo != null) && (obj.ResultInfo == null)) {
				return false;
			}
			if ((m_ResultInfo != null) && (obj.ResultInfo != null) && (!obj.ResultInfo.Equals(m_ResultInfo))) {
				return false;
			}
			if ((m_ErrorInfo == null) && (obj.ErrorInfo != null) 
				|| (m_ErrorInfo != null) && (obj.ErrorInfo == null)) {
				return false;
			}
			if ((m_ErrorInfo != null) && (obj.ErrorInfo != null) && (!obj.ErrorInfo.Equals(m_ErrorInfo))) {
				return false;
			}
			return true;
		}

        public ErrorInfo ErrorInfo
		{
			get {
				return m_ErrorInfo;
			}
			set {
                m_ErrorInfo = value;
			}
		}
		public string ResultInfo
		{
			get {
				return m_ResultInfo;
			}
			set {
				m_ResultInfo = value;
			}
		}
	}
}
