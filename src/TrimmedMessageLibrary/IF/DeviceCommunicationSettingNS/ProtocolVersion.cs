using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS
{
	/// <summary>
	/// <br>[Class Summary]</br>
	/// <br>Protocol Structure</br>
	/// </summary>
	public class ProtocolVersion
	{
		/// <summary>
		/// A separate type from the ProtocolVersion in OpenAPIInformationNS. The two are not
		/// interchangeable, and Equals accepts only this one.
		/// </summary>
		private string m_Major;
		private string m_Minor;

		/// <summary>
		/// <br>[Function Summary]</br>
		/// <br>Create a copy of your instance</br>
		/// </summary>
		/// <returns> Copy instance</returns>
		public ProtocolVersion Clone()
		{
			// Field copy. Strings are immutable, so the clone is independent.
			ProtocolVersion clone = new ProtocolVersion();
			clone.Major = m_Major;
			clone.Minor = m_Minor;
			return clone;
		}

		/// <summary>
		/// <br>[Function summary]</br>
		/// <br>Determine if the argument is the same as this instance</br>
		/// </ summary>
		/// < param name = "obj"> instance to determine whether or not to the same</ param>
		/// <returns> true if the same, or false</returns>
		public bool Equals(ProtocolVersion obj)
		{
			if (obj == null)
			{
				return false;
			}
			// && binds tighter than ||, so this is true when exactly one side is null.
			if (m_Major == null && obj.Major != null ||
				m_Major != null && obj.Major == null)
			{
				return false;
			}

			if (m_Major != null && obj.Major != null && !obj.Major.Equals(m_Major))
			{
				return false;
			}
			if (m_Minor == null && obj.Minor != null ||
				m_Minor != null && obj.Minor == null)
			{
				return false;
			}

			// This is a text comparison, so Minor "0" and "00" are unequal.
			if (m_Minor != null && obj.Minor != null && !obj.Minor.Equals(m_Minor))
			{
				return false;
			}
			return true;
		}

        /// <summary> 
        /// <br> [ Property Overview ] </ br> 
        /// <br> Version (Major) </ br> 
        /// </ summary>
        [System.ComponentModel.DefaultValue(null)]
		public string Major { get { return m_Major; } set { m_Major = value; } }

        /// <summary> 
        /// <br> [ Property Overview ] </ br> 
        /// <br> Version (Minor) </ br> 
        /// </ summary> 
        [System.ComponentModel.DefaultValue(null)]
		public string Minor { get { return m_Minor; } set { m_Minor = value; } }
	}
}
