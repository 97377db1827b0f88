using System;


namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
	/// <summary>
	/// Equipment installation version
	/// </summary>
	public class ImplementVersion
	{
		/// <summary>
		/// Installation version (Basic part)[strings: 1-16]
		/// </summary>
		private string m_Core;
		/// <summary>
		/// Installation version (specific part)[strings: 1-16]
		/// </summary>
		private string m_DeviceCustomize;
		/// <summary>
		/// Clone DataModel
		/// </summary>
		/// <returns>Cloned DataModel</returns>
		public ImplementVersion Clone()
		{
			// Both strings are copied by reference, which is enough because strings are immutable.
			ImplementVersion newData = new ImplementVersion();

			newData.Core = m_Core;
			newData.DeviceCustomize = m_DeviceCustomize;
			return newData;
		}

		/// <summary>
		/// Decide whether data matches. (data Nullable determination is included)
		/// </summary>
		/// <param name="obj">Equipment installation version</param>
		public bool Equals(ImplementVersion obj)
		{
			// Plain string comparison with no version parsing: "1.0" and "1.00" differ, and null
			// matches only null.
			if (obj == null) { return false; }
			if (((m_Core == null) && (obj.Core != null)) ||
				((m_Core != null) && (obj.Core == null)))
			{
				return false;
			}
			if ((m_Core != null) && (obj.Core != null))
			{
				if (!(obj.Core.Equals(m_Core))) { return false; }
			}
			if (((m_DeviceCustomize == null) && (obj.DeviceCustomize != null)) ||
				((m_DeviceCustomize != null) && (obj.DeviceCustomize == null)))
			{
				return false;
			}
			if ((m_DeviceCustomize != null) && (obj.DeviceCustomize != null))
			{
				if (!(obj.DeviceCustomize.Equals(m_DeviceCustomize))) { return false; }
			}
			return true;
		}
		/// <summary>
		/// Installation version (Basic part)[strings: 1-16]
		/// </summary>
		public string Core
		{
			// The setter accepts any value, including null and "", so the 1-16 length is not
			// checked here.
			get { return m_Core; }
			set { m_Core = value; }
		}
		/// <summary>
		/// Installation version (specific part)[strings: 1-16]
		/// </summary>
		public string DeviceCustomize
		{
			get { return m_DeviceCustomize; }
			set { m_DeviceCustomize = value; }
		}
	}
}
