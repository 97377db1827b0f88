/*
 * Request data model with three optional parts: an AppButton, a FunctionVersion and an
 * OperatorInfo. Clone and Equals visit the parts in the same order (FunctionVersion, OperatorInfo,
 * AppButton) and hand each part to that part's own Clone or Equals. XmlSerialize and
 * XmlDeserialize pass straight through to the inherited DataModelsBase methods.
 */
using System;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS
{
	public class AppReqExtSetCustomApplicationSetting : CommonLibrary.IF.DataModelsBase
	{
		private AppButton m_AppButton;
		private FunctionVersion m_FunctionVersion;
		private OperatorInfo m_OperatorInfo;

		/// <summary>
		/// Clone DataModel.
		/// </summary>
		/// <returns>Cloned DataModel.</returns> 
		public AppReqExtSetCustomApplicationSetting Clone()
		{
			// A null part stays null in the copy, and every other part is set to the result of its
			// own Clone.
			AppReqExtSetCustomApplicationSetting newData = new AppReqExtSetCustomApplicationSetting();
			if (m_FunctionVersion != null) { newData.FunctionVersion = m_FunctionVersion.Clone(); }
			if (m_OperatorInfo != null) { newData.OperatorInfo = m_OperatorInfo.Clone(); }
			if (m_AppButton != null) { newData.AppButton = m_AppButton.Clone(); }
			return newData;
		}

		/// <summary>
		/// Decide whether data matches.
		/// </summary>
		/// <param name="obj">AppReqExtSetCustomApplicationSetting compared to.</param>
		public bool Equals(AppReqExtSetCustomApplicationSetting obj)
		{
			// Two parts match when both are null, or both are non-null and the argument's part
			// Equals this one's. A null argument, or a part that is null on one side only, gives
			// false. Example: both FunctionVersions are null and the OperatorInfos are equal, but
			// only this object has an AppButton, so the result is false at the third check.
			if (obj == null) { return false; }
			if (((m_FunctionVersion == null) && (obj.FunctionVersion != null)) ||
				((m_FunctionVersion != null) && (obj.FunctionVersion == null)))
			{
				return false;
			}
			if ((m_FunctionVersion != null) && (obj.FunctionVersion != null))
			{
				if (!(obj.FunctionVersion.Equals(m_FunctionVersion))) { return false; }
			}
			if (((m_OperatorInfo == null) && (obj.OperatorInfo != null)) ||
				((m_OperatorInfo != null) && (obj.OperatorInfo == null)))
			{
				return false;
			}
			if ((m_OperatorInfo != null) && (obj.OperatorInfo != null))
			{
				if (!(obj.OperatorInfo.Equals(m_OperatorInfo))) { return false; }
			}
			if (((m_AppButton == null) && (obj.AppButton != null)) ||
				((m_AppButton != null) && (obj.AppButton == null)))
			{
				return false;
			}
			if ((m_AppButton != null) && (obj.AppButton != null))
			{
				if (!(obj.AppButton.Equals(m_AppButton))) { return false; }
			}
			return true;
		}

		/// <summary>
		/// Deserialize strings to AppReqExtSetCustomApplicationSetting.
		/// Please use a method of the parent's class about details.
		/// </summary>
		/// <param name="s">Deserialized strings.</param> 
		/// <returns>AppReqExtSetCustomApplicationSetting after deserialization.</returns>
		public new AppReqExtSetCustomApplicationSetting XmlDeserialize(string s)
		{
			// A null result passes through the cast as null, and an object of another type throws
			// InvalidCastException.
			return (AppReqExtSetCustomApplicationSetting)base.XmlDeserialize(s);
		}

		/// <summary>
		/// Serialize AppReqExtSetCustomApplicationSetting to strings.
		/// Please use a method of the parent's class about details.
		/// </summary>
		/// <returns>Strings after serialization.</returns>
		public new string XmlSerialize()
		{
			// This hides the base method rather than overriding it, so a call through a
			// DataModelsBase reference runs the base version directly.
			return base.XmlSerialize();
		}

		public AppButton AppButton
		{
			get { return m_AppButton; }
			set { m_AppButton = value; }
		}

		public FunctionVersion FunctionVersion
		{
			get { return m_FunctionVersion; }
			set { m_FunctionVersion = value; }
		}

		public OperatorInfo OperatorInfo
		{
			get { return m_OperatorInfo; }
			set { m_OperatorInfo = value; }
		}
	}
}
