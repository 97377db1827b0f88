namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
	/// <summary>
	/// SNMP setting
	/// </summary>
	public class SnmpSetting
	{
		/// <summary>
		/// Broadcast settings
		/// </summary>
		private BroadcastSetting m_BroadcastSetting;
		/// <summary>
		/// Ping settings
		/// </summary>
		private PingSetting m_PingSetting;
		/// <summary>
		/// Ping settings
		/// </summary>
		private PingSettingIPv6 m_PingSettingIPv6;
		/// <summary>
		/// SNMP:161
		/// </summary>
		private ushort m_Port;
		/// <summary>
		/// Number of retries
		/// </summary>
		private int m_RetryCount;
		/// <summary>
		/// Broadcast:0, Ping:1, Auto:2
		/// </summary>
		private int m_SearchType;
		/// <summary>
		/// Session time
		/// </summary>
		private int m_SessionTime;
		/// <summary>
		/// SNMP verison.0:v1, 2:v3
		/// </summary>
		private int m_SnmpVerison;
		/// <summary>
		/// SNMP V1 settings
		/// </summary>
		private Verison1Setting m_Verison1Setting;
		/// <summary>
		/// SNMP V3 settings
		/// </summary>
		private Verison3Setting m_Verison3Setting;

		/// <summary>
		/// Clone DataModel
		/// </summary>
		/// <returns>Cloned DataModel</returns>
		public SnmpSetting Clone()
		{
			// Deep copy: value fields are copied and every nested setting is cloned, with null
			// ones staying null. BroadcastSetting's clone still shares its ScopeID, so that object
			// is shared with this instance.
			SnmpSetting newData = new SnmpSetting();
			newData.Port = m_Port;
			newData.RetryCount = m_RetryCount;
			newData.SessionTime = m_SessionTime;
			newData.SnmpVerison = m_SnmpVerison;
			if (m_Verison1Setting != null) { newData.Verison1Setting = m_Verison1Setting.Clone(); }
			if (m_Verison3Setting != null) { newData.Verison3Setting = m_Verison3Setting.Clone(); }
			newData.SearchType = m_SearchType;
			if (m_BroadcastSetting != null) { newData.BroadcastSetting = m_BroadcastSetting.Clone(); }
			if (m_PingSetting != null) { newData.PingSetting = m_PingSetting.Clone(); }
			if (m_PingSettingIPv6 != null) { newData.PingSettingIPv6 = m_PingSettingIPv6.Clone(); }
			return newData;
		}

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj">SNMP setting</param> 
		public bool Equals(SnmpSetting obj)
		{
			// Every field takes part: port, retry count, session time, SNMP version, search type
			// and all five nested settings. Each nested setting must be null on both sides or
			// equal by its own Equals.
			if (obj == null) { return false; }
			if (!(obj.Port.Equals(m_Port))) { return false; }
			if (!(obj.RetryCount.Equals(m_RetryCount))) { return false; }
			if (!(obj.SessionTime.Equals(m_SessionTime))) { return false; }
			{
				if (!(obj.SnmpVerison.Equals(m_SnmpVerison))) { return false; }
				// Both version settings are compared whatever SnmpVerison holds. So two settings
				// with SnmpVerison 0 are still unequal if their Verison3Setting values differ.
				if (((m_Verison1Setting == null) && (obj.Verison1Setting != null)) || ((m_Verison1Setting != null) && (obj.Verison1Setting == null))) { return false; }
				if ((m_Verison1Setting != null) && (obj.Verison1Setting != null)) { if (!(obj.Verison1Setting.Equals(m_Verison1Setting))) { return false; } }
				if (((m_Verison3Setting == null) && (obj.Verison3Setting != null)) || ((m_Verison3Setting != null) && (obj.Verison3Setting == null))) { return false; }
				if ((m_Verison3Setting != null) && (obj.Verison3Setting != null)) { if (!(obj.Verison3Setting.Equals(m_Verison3Setting))) { return false; } }
				if (!(obj.SearchType.Equals(m_SearchType))) { return false; }
				if (((m_BroadcastSetting == null) && (obj.BroadcastSetting != null)) || ((m_BroadcastSetting != null) && (obj.BroadcastSetting == null))) { return false; }
				if ((m_BroadcastSetting != null) && (obj.BroadcastSetting != null)) { if (!(obj.BroadcastSetting.Equals(m_BroadcastSetting))) { return false; } }
				if (((m_PingSetting == null) && (obj.PingSetting != null)) || ((m_PingSetting != null) && (obj.PingSetting == null))) { return false; }
				if ((m_PingSetting != null) && (obj.PingSetting != null)) { if (!(obj.PingSetting.Equals(m_PingSetting))) { return false; } }
				if (((m_PingSettingIPv6 == null) && (obj.PingSettingIPv6 != null)) || ((m_PingSettingIPv6 != null) && (obj.PingSettingIPv6 == null))) { return false; }
				if ((m_PingSettingIPv6 != null) && (obj.PingSettingIPv6 != null)) { if (!(obj.PingSettingIPv6.Equals(m_PingSettingIPv6))) { return false; } }
				return true;
			}
		}

		/// <summary>
		/// Broadcast settings
		/// </summary>
		public BroadcastSetting BroadcastSetting
		{
			get { return m_BroadcastSetting; }
			set { m_BroadcastSetting = value; }
		}
		/// <summary>
		/// Ping settings
		/// </summary>
		public PingSetting PingSetting
		{
			get { return m_PingSetting; }
			set { m_PingSetting = value; }
		}
		/// <summary>
		/// Ping settings
		/// </summary>
		public PingSettingIPv6 PingSettingIPv6
		{
			get { return m_PingSettingIPv6; }
			set { m_PingSettingIPv6 = value; }
		}
		/// <summary>
		/// SNMP:161
		/// </summary>
		public ushort Port
		{
			// As a ushort, the port is always between 0 and 65535.
			get { return m_Port; }
			set { m_Port = value; }
		}
		/// <summary>
		/// Number of retries
		/// </summary>
		public int RetryCount
		{
			get { return m_RetryCount; }
			set { m_RetryCount = value; }
		}
		/// <summary>
		/// Broadcast:0, Ping:1, Auto:2
		/// </summary>
		public int SearchType
		{
			// The value is stored as a plain int, so values other than 0, 1 and 2 are kept
			// unchanged.
			get { return m_SearchType; }
			set { m_SearchType = value; }
		}
		/// <summary>
		/// Session time
		/// </summary>
		public int SessionTime
		{
			get { return m_SessionTime; }
			set { m_SessionTime = value; }
		}
		/// <summary>
		/// SNMP verison.0:v1, 2:v3
		/// </summary>
		public int SnmpVerison
		{
			// The version code is stored exactly as given, and any int is accepted.
			get { return m_SnmpVerison; }
			set { m_SnmpVerison = value; }
		}
		/// <summary>
		/// SNMP V1 settings
		/// </summary>
		public Verison1Setting Verison1Setting
		{
			get { return m_Verison1Setting; }
			set { m_Verison1Setting = value; }
		}
		/// <summary>
		/// SNMP V3 settings
		/// </summary>
		public Verison3Setting Verison3Setting
		{
			get { return m_Verison3Setting; }
			set { m_Verison3Setting = value; }
		}
	}
}
