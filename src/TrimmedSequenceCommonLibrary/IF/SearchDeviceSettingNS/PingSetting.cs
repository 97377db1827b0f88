/*
 * Ping range setting with a start and an end IP address, both kept as plain strings. Clone copies
 * them, and Equals compares them. No parsing or range check is done here, so the values are
 * whatever text was assigned.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
    public class PingSetting
    {
        private string m_EndIPAddress;

        private string m_StartIPAddress;

        public PingSetting Clone()
        {
            PingSetting pingSetting = new PingSetting();
            pingSetting.StartIPAddress = m_StartIPAddress;
            pingSetting.EndIPAddress = m_EndIPAddress;
            return pingSetting;
        }

        public bool Equals(PingSetting obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((m_StartIPAddress == null && obj.StartIPAddress != null) || (m_StartIPAddress != null && obj.StartIPAddress == null))
            {
                return false;
            }
            if (m_StartIPAddress != null && obj.StartIPAddress != null && !obj.StartIPAddress.Equals(m_StartIPAddress))
            {
                return false;
            }
            if ((m_EndIPAddress == null && obj.EndIPAddress != null) || (m_EndIPAddress != null && obj.EndIPAddress == null))
            {
                return false;
            }
            if (m_EndIPAddress != null && obj.EndIPAddress != null && !obj.EndIPAddress.Equals(m_EndIPAddress))
            {
                return false;
            }
            return true;
        }

        public string EndIPAddress
        {
            get
            {
                return m_EndIPAddress;
            }
            set
            {
                m_EndIPAddress = value;
            }
        }

        public string StartIPAddress
        {
            get
            {
                return m_StartIPAddress;
            }
            set
            {
                m_StartIPAddress = value;
            }
        }
    }
}
