using System;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{
    /// <summary>
    /// Status Object of UPnP Sending API
    /// </summary>
    class UpnpSendStateObject
    {
        /// <summary>
        /// Plain holder; every setter stores the value as given, and the flags default to false.
        /// </summary>
        private bool m_ImmediatelyReport;
        /// <summary>
        /// Immediately post or not
        /// </summary>
        public bool ImmediatelyReport
        {
            set { m_ImmediatelyReport = value; }
            get { return m_ImmediatelyReport; }
        }

        private bool m_IPv6_LinkLocal;
        /// <summary>
        /// IPv6 Linklocal
        /// </summary>
        public bool IPv6_LinkLocal
        {
            set { m_IPv6_LinkLocal = value; }
            get { return m_IPv6_LinkLocal; }
        }
        private bool m_IPv6_SiteLocal;
        /// <summary>
        /// IPv6 Sitelocal
        /// </summary>
        public bool IPv6_SiteLocal
        {
            set { m_IPv6_SiteLocal = value; }
            get { return m_IPv6_SiteLocal; }
        }
        /// <summary>
        /// Stored with no range check; when never set it stays 0.
        /// </summary>
        private int m_Timeout;
        /// <summary>
        /// Discovery timeout
        /// </summary>
        public int Timeout
        {
            set { m_Timeout = value; }
            get { return m_Timeout; }
        }
        /// <summary>
        /// Also stored unchecked, so zero or negative values pass through; an unset value stays 0.
        /// </summary>
        private int m_Ttl;
        /// <summary>
        /// TTL of a discovery packet
        /// </summary>
        public int Ttl
        {
            set { m_Ttl = value; }
            get { return m_Ttl; }
        }

    }

}
