using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
	/// <summary>
	/// <br>[Class Summary]</br>
	/// <br>Retrieve Protection Information Version Structure</br>
	/// </summary>
	public class ProtectionInfoVersion
	{
		private bool m_Enable;
		private ImplementVersion m_ImplementVersion;
		private ProtocolVersion m_ProtocolVersion;

		/// <summary>
		/// <br>[Function Summary]</br>
		/// <br>Create a copy of your instance</br>
		/// </summary>
		/// <returns> Copy instance</returns>
		public ProtectionInfoVersion Clone()
		{
			// The nested versions are cloned, so changing the copy's ProtocolVersion or
			// ImplementVersion leaves this instance unchanged. Null nested values stay null.
			ProtectionInfoVersion clone = new ProtectionInfoVersion();
			clone.Enable = m_Enable;
			if (this.m_ProtocolVersion != null)
			{
				clone.ProtocolVersion = m_ProtocolVersion.Clone();
			}
			if (this.m_ImplementVersion != null)
			{
				clone.ImplementVersion = m_ImplementVersion.Clone();
			}
			return clone;
		}

		/// <summary>
		/// <br>[Function summary]</br>
		/// <br>Determine if the argument is the same as this instance</br>
		/// </ summary>
		/// < param name = "obj"> instance to determine whether or not to the same</ param>
		/// <returns> true if the same, or false</returns>
		public bool Equals(ProtectionInfoVersion obj)
		{
			// Enable, then ProtocolVersion, then ImplementVersion must match. A nested version
			// matches only when both sides are null, or both are set and its Equals returns true.
			if (obj == null)
			{
				return false;
			}
			if (!obj.Enable.Equals(m_Enable))
			{
				return false;
			}
			if (m_ProtocolVersion == null && obj.ProtocolVersion != null ||
				m_ProtocolVersion != null && obj.ProtocolVersion == null)
			{
				return false;
			}
			if (m_ProtocolVersion != null && obj.ProtocolVersion != null && !obj.ProtocolVersion.Equals(m_ProtocolVersion))
			{
				return false;
			}
			if (m_ImplementVersion == null && obj.ImplementVersion != null ||
				m_ImplementVersion != null && obj.ImplementVersion == null)
			{
				return false;
			}
			if (m_ImplementVersion != null && obj.ImplementVersion != null && !obj.ImplementVersion.Equals(m_ImplementVersion))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// <br>[Property Overview]</br>
		/// <br>Valid or invalid</br>
		/// </ Summary>
		public bool Enable
		{
			get
			{
				return m_Enable;
			}
			set
			{
				m_Enable = value;
			}
		}

		/// <summary>
		/// <br> [Property Overview] </br>
		/// <br>Implementation</br>
		/// </ Summary>
		public ImplementVersion ImplementVersion
		{
			get
			{
				return m_ImplementVersion;
			}
			set
			{
				m_ImplementVersion = value;
			}
		}

		/// <summary>
		/// <br>[Property Overview]</br>
		/// <br>Protocol</br>
		/// </ Summary>
		public ProtocolVersion ProtocolVersion
		{
			get
			{
				return m_ProtocolVersion;
			}
			set
			{
				m_ProtocolVersion = value;
			}
		}
	}
}
