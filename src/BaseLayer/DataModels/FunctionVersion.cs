/*
 * Holds a version number together with an integer application type and an optional special string,
 * and builds on the base version's major and minor fields. Equality and the full text form both
 * combine all four values. The type and the special string are plain read/write fields with no
 * validation.
 */
using System;
using DRADEVIO.OpenAPISDK.Common.SdkException;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DataModels
{
	/// <summary>Class for representing version information, application type, special, etc. </summary>
	public class FunctionVersion : Version
	{
		private int m_ApplicationType;

		private string m_Special;

		public int ApplicationType
		{
			get
			{
				return this.m_ApplicationType;
			}
			set
			{
				this.m_ApplicationType = value;
			}
		}

		public string Special
		{
			get
			{
				return this.m_Special;
			}
			set
			{
				this.m_Special = value;
			}
		}

		public FunctionVersion()
		{
			this.m_ApplicationType = 0;
			this.m_Special = null;
		}

		public FunctionVersion(int ApplicationType, short Major, short Minor, string Special)
		{
			this.m_ApplicationType = ApplicationType;
			base.Major = Major;
			base.Minor = Minor;
			this.m_Special = Special;
		}

		/// <summary>
		/// Checks the application type first, then major and minor, then the special string. String
		/// != compares contents here, so two null specials match while null and an empty string do
		/// not.
		/// </summary>
		public bool Equals(FunctionVersion version)
		{
			bool isEqual = true;
			if (version.m_ApplicationType != this.m_ApplicationType)
			{
				return false;
			}
			if (version.Major != base.Major || version.Minor != base.Minor)
			{
				return false;
			}
			if (version.m_Special != this.m_Special)
			{
				isEqual = false;
			}
			return isEqual;
		}

		/// <summary>
		/// Example: type 3 with a null special gives "ApplicationType=3, Version=" followed by the
		/// base version text and then ", Special=null".
		/// </summary>
		public string ToStringFull()
		{
			string[] parts = new string[7];
			parts[0] = "";
			parts[1] = "ApplicationType=";
			parts[2] = this.m_ApplicationType.ToString();
			parts[3] = ", Version=";
			parts[4] = base.ToString();
			parts[5] = ", Special=";
			parts[6] = ((this.m_Special == null) ? "null" : this.m_Special);
			return string.Concat(parts);
		}
	}
}
