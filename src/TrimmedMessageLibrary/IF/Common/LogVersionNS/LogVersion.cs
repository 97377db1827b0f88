/*
 * Major and minor version numbers are kept as strings; Clone copies both, and Equals compares them
 * field by field.
 */
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.LogVersionNS;
using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.LogVersionNS
{
	/// <summary>
	/// Log version
	/// </summary>
	public class LogVersion
	{
		private String m_Major;
		private String m_Minor;

		
		/// <summary>
		/// Deep copy
		/// </summary>
		/// <returns></returns>
		public LogVersion Clone()
		{
			LogVersion obj = new LogVersion();
			obj.Major = this.m_Major;
			obj.Minor = this.m_Minor;
			return obj;
		}

		/// <summary>
		/// Equal
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Equals(LogVersion obj)
		{
			if( obj == null )
			{
				return false;
			}

			// The comparison is by text, not by number, so "2" and "02" are unequal, and null
			// matches only null.
			if( (this.m_Major == null && obj.Major != null) || (this.m_Major != null && obj.Major == null) )
			{
				return false;
			}
			else if( this.m_Major != null && obj.Major != null && obj.Major.Equals(this.m_Major) == false)
			{
				return false;
			}

			if( (this.m_Minor == null && obj.Minor != null) || (this.m_Minor != null && obj.Minor == null) )
			{
				return false;
			}
			else if( this.m_Minor != null && obj.Minor != null && obj.Minor.Equals(this.m_Minor) == false)
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Major
		/// </summary>
		public String Major	{
			set { this.m_Major = value; }
			get { return this.m_Major; }
		}

		/// <summary>
		/// Minor
		/// </summary>
		public String Minor	{
			set { this.m_Minor = value; }
			get { return this.m_Minor; }
		}
	}
}
