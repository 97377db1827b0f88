using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResultStatusNS
{
	/// <summary>
	/// <br>[Class Summary]</br>
	/// <br>Response status</br>
	/// </summary>
	public class ResultStatus : CommonLibrary.IF.DataModelsBase
	{
		private Error m_Error;
		private string m_ResultStatusInfo;

		/// <summary>
		/// <br>[Function Summary]</br>
		/// <br>Create a copy of your instance</br>
		/// </summary>
		/// <returns> Copy instance</returns>
		public ResultStatus Clone()
		{
			// Error is cloned so the copy does not share it. ResultStatusInfo is an immutable
			// string and is shared.
			ResultStatus clone = new ResultStatus();
			clone.ResultStatusInfo = this.m_ResultStatusInfo;
			if (this.m_Error != null)
			{
				clone.Error = this.m_Error.Clone();
			}
			return clone;
		}

		/// <summary>
		/// <br>[Function summary]</br>
		/// <br>Determine if the argument is the same as this instance</br>
		/// </ summary>
		/// < param name = "obj"> instance to determine whether or not to the same</ param>
		/// <returns> true if the same, or false</returns>
		public bool Equals(ResultStatus obj)
		{
			// Both ResultStatusInfo and Error must match. Null matches only null, and the strings
			// are compared ordinally and case-sensitively.
			if (obj == null)
			{
				return false;
			}
			if (m_ResultStatusInfo == null && obj.ResultStatusInfo != null ||
				m_ResultStatusInfo != null && obj.ResultStatusInfo == null)
			{
				return false;
			}
			if (m_ResultStatusInfo != null && obj.ResultStatusInfo != null && !obj.ResultStatusInfo.Equals(m_ResultStatusInfo))
			{
				return false;
			}
			if (m_Error == null && obj.Error != null ||
				m_Error != null && obj.Error == null)
			{
				return false;
			}
			if (m_Error != null && obj.Error != null && !obj.Error.Equals(m_Error))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// If the base returns null, the cast passes it through as null.
		/// </summary>
		public ResultStatus XmlDeserialize(string s)
		{
			return (ResultStatus)base.XmlDeserialize(s);
		}
		public string XmlSerialize()
		{
			return base.XmlSerialize();
		}

		/// <summary>
		/// <br> [Property Overview] </br>
		/// <br> property is only valid if the error </br>
		/// <important> Description details of the problem in case of error </important>
		/// </summary>

		[System.ComponentModel.DefaultValue(null)]
		public Error Error
		{
			get
			{
				return m_Error;
			}
			set
			{
				m_Error = value;
			}
		}

		/// <summary>
		/// <br>[Property Overview]</br>
		/// <br>Result Status Information</br>
		/// </ summary>
		[System.ComponentModel.DefaultValue(null)]
		public string ResultStatusInfo
		{
			get
			{
				return m_ResultStatusInfo;
			}
			set
			{
				m_ResultStatusInfo = value;
			}
		}
	}
}
