/*
 * Network information made of a MAC address and a DNS enable flag, both kept as plain strings.
 * Clone copies both.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.NetworkInformationNS
{
    public class NetworkInformation
    {
        private string m_DnsEnable;

        private string m_MacAddress;

        public NetworkInformation Clone()
        {
            NetworkInformation networkInformation = new NetworkInformation();
            networkInformation.MacAddress = m_MacAddress;
            networkInformation.DnsEnable = m_DnsEnable;
            return networkInformation;
        }

        /// <summary>
        /// Compares MacAddress first, then DnsEnable. Each is compared as raw text, so "AA-BB" and
        /// "aa-bb" count as different addresses. Two nulls are equal.
        /// </summary>
        public bool Equals(NetworkInformation obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((m_MacAddress == null && obj.MacAddress != null) || (m_MacAddress != null && obj.MacAddress == null))
            {
                return false;
            }
            if (m_MacAddress != null && obj.MacAddress != null && !obj.MacAddress.Equals(m_MacAddress))
            {
                return false;
            }
            if ((m_DnsEnable == null && obj.DnsEnable != null) || (m_DnsEnable != null && obj.DnsEnable == null))
            {
                return false;
            }
            if (m_DnsEnable != null && obj.DnsEnable != null && !obj.DnsEnable.Equals(m_DnsEnable))
            {
                return false;
            }
            return true;
        }

        public string DnsEnable
        {
            get
            {
                return m_DnsEnable;
            }
            set
            {
                m_DnsEnable = value;
            }
        }

        public string MacAddress
        {
            get
            {
                return m_MacAddress;
            }
            set
            {
                m_MacAddress = value;
            }
        }
    }
}
