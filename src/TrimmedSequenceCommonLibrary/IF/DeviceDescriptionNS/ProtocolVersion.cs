using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
	/// <summary>
	/// Protocol version
	/// </summary>
	public class ProtocolVersion
	{
		/// <summary>
		/// Major version[0-255]2[Initial value]
		/// </summary>
		private byte m_Major;
		/// <summary>
		/// Minor version[0-255]0[Initial value]
		/// </summary>
		private byte m_Minor;
		/// <summary>
		/// Clone DataModel
		/// </summary>
		/// <returns>Cloned DataModel</returns>
		public ProtocolVersion Clone()
		{
			// Both fields are bytes, so copying the values gives an independent copy.
			ProtocolVersion newData = new ProtocolVersion();

			newData.Major = m_Major;
			newData.Minor = m_Minor;
			return newData;
		}
		/// <summary>
		/// Decide whether data matches. (data Nullable determination is included)
		/// </summary>
		/// <param name="obj">Protocol version</param>
		public bool Equals(ProtocolVersion obj)
		{
			// Equal only when Major and Minor both match. This does not tell a newer version from
			// an older one.
			if (obj == null) { return false; }
			if (!(obj.Major.Equals(m_Major))) { return false; }
			if (!(obj.Minor.Equals(m_Minor))) { return false; }
			return true;
		}
		/// <summary>
		/// Major version[0-255]2[Initial value]
		/// </summary>
		public byte Major
		{
			get { return m_Major; }
			set { m_Major = value; }
		}
		/// <summary>
		/// Minor version[0-255]0[Initial value]
		/// </summary>
		public byte Minor
		{
			get { return m_Minor; }
			set { m_Minor = value; }
		}
	}
}
