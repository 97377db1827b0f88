namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
	/// <summary>
	/// Upnp setting
	/// </summary>
	public class UpnpSetting
	{
		/// <summary>
		/// Whether IPv6 is used
		/// </summary>
		private bool m_IsIPv6;

		/// <summary>
		/// The scope to which the device is shared
		/// </summary>
		private bool m_IsSiteLocal;

		/// <summary>
		/// A specific response target
		/// </summary>
		private string m_SearchTarget;

		/// <summary>
		/// Response timeout
		/// </summary>
		private int m_Timeout;

		/// <summary>
		/// Hop value of the Multicast Packet
		/// </summary>
		private int m_Ttl;

		/// <summary>
		/// true : Response to all or a search at the time of false:Response any
		/// </summary>
		private bool m_IsSearchTargetDefault = true;

		/// <summary>
		/// Clone DataModel
		/// </summary>
		/// <returns>Cloned DataModel</returns>
		public UpnpSetting Clone()
		{
			// Copies all six fields. The copy shares only the SearchTarget string, which is
			// immutable, so the two settings stay independent.
			UpnpSetting newData = new UpnpSetting();
			newData.Ttl = m_Ttl;
			newData.Timeout = m_Timeout;
			newData.IsSearchTargetDefault = m_IsSearchTargetDefault;
			newData.SearchTarget = m_SearchTarget;
			newData.IsIPv6 = m_IsIPv6;
			newData.IsSiteLocal = m_IsSiteLocal;
			return newData;
		}

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj">Upnp setting</param>
		public bool Equals(UpnpSetting obj)
		{
			// This overloads object.Equals rather than overriding it, and GetHashCode is not
			// overridden, so collections and object.Equals still compare references.
			if (obj == null) { return false; }
			if (!(obj.Ttl.Equals(m_Ttl))) { return false; }
			if (!(obj.Timeout.Equals(m_Timeout))) { return false; }
			if (!(obj.IsSearchTargetDefault.Equals(m_IsSearchTargetDefault))) { return false; }
			if (!(obj.IsIPv6.Equals(m_IsIPv6))) { return false; }
			if (!(obj.IsSiteLocal.Equals(m_IsSiteLocal))) { return false; }
			// A null SearchTarget equals only another null. Two non-null targets must match
			// exactly, case included.
			if (((m_SearchTarget == null) && (obj.SearchTarget != null)) ||
				((m_SearchTarget != null) && (obj.SearchTarget == null)))
			{
				return false;
			}
			if ((m_SearchTarget != null) && (obj.SearchTarget != null))
			{
				if (!(obj.SearchTarget.Equals(m_SearchTarget))) { return false; }
			}
			return true;
		}

		public bool IsIPv6
		{
			get { return m_IsIPv6; }
			set { m_IsIPv6 = value; }
		}

		/// <summary>
		/// Starts true, so the search threads ignore SearchTarget until this is set to false.
		/// </summary>
		public bool IsSearchTargetDefault
		{
			get { return m_IsSearchTargetDefault; }
			set { m_IsSearchTargetDefault = value; }
		}

		public bool IsSiteLocal
		{
			get { return m_IsSiteLocal; }
			set { m_IsSiteLocal = value; }
		}

		public string SearchTarget
		{
			get { return m_SearchTarget; }
			set { m_SearchTarget = value; }
		}

		public int Timeout
		{
			get { return m_Timeout; }
			set { m_Timeout = value; }
		}

		public int Ttl
		{
			get { return m_Ttl; }
			set { m_Ttl = value; }
		}
	}
}
