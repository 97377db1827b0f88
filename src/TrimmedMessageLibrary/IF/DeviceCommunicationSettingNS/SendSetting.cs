/*
 * Holds the settings used to send to a device: a port, an SSL flag, a timeout and three nested
 * objects for the OpenAPI version, authentication and proxy. Clone and Equals walk the same six
 * members, so a member added to the field list belongs in both. Value members are copied and
 * compared directly. Each nested object is copied through its own Clone and compared through its
 * own Equals, with null handled before either call.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS
{
    public class SendSetting
    {
        /// <summary>
        /// Nested members are cloned only when set, and otherwise the new instance keeps its
        /// default null, so a clone of settings without a proxy also has no proxy.
        /// </summary>
        public SendSetting Clone()
        {
            var clone = new SendSetting();
            clone.Port = this.m_Port;
            clone.Ssl = this.m_Ssl;
            clone.Timeout = this.m_Timeout;

            if (this.m_OpenAPIVersion != null)
            {
                clone.OpenAPIVersion = this.m_OpenAPIVersion.Clone();
            }

            if (this.m_OpenAPIAuthentication != null)
            {
                clone.OpenAPIAuthentication = this.m_OpenAPIAuthentication.Clone();
            }

            if (this.m_ProxySetting != null)
            {
                clone.ProxySetting = this.m_ProxySetting.Clone();
            }
            return clone;
        }

        /// <summary>
        /// Checks return on the first difference, value members first, so a port of 443 against
        /// 8080 returns false without touching the nested objects.
        /// </summary>
        public bool Equals(SendSetting obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!obj.Port.Equals(this.m_Port))
            {
                return false;
            }
            if (!obj.Ssl.Equals(this.m_Ssl))
            {
                return false;
            }
            if (!obj.Timeout.Equals(this.m_Timeout))
            {
                return false;
            }
            // Null pairing rule used for each nested member: both null passes on to the next
            // check, exactly one null fails, and only when both are set does the nested Equals
            // run.
            if ((this.m_OpenAPIVersion == null) && (obj.OpenAPIVersion != null)
                || (this.m_OpenAPIVersion != null) && (obj.OpenAPIVersion == null))
            {
                return false;
            }
            if ((this.m_OpenAPIVersion != null) && (obj.OpenAPIVersion != null))
            {
                if (!obj.OpenAPIVersion.Equals(this.m_OpenAPIVersion))
                {
                    return false;
                }
            }
            if ((this.m_OpenAPIAuthentication == null) && (obj.OpenAPIAuthentication != null)
                || (this.m_OpenAPIAuthentication != null) && (obj.OpenAPIAuthentication == null))
            {
                return false;
            }
            if ((this.m_OpenAPIAuthentication != null) && (obj.OpenAPIAuthentication != null))
            {
                if (!obj.OpenAPIAuthentication.Equals(this.m_OpenAPIAuthentication))
                {
                    return false;
                }
            }
            if ((this.m_ProxySetting == null) && (obj.ProxySetting != null)
                || (this.m_ProxySetting != null) && (obj.ProxySetting == null))
            {
                return false;
            }
            if ((this.m_ProxySetting != null) && (obj.ProxySetting != null))
            {
                if (!obj.ProxySetting.Equals(this.m_ProxySetting))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reference fields start null and value fields start at zero or false, which Clone relies
        /// on when it skips a null nested member.
        /// </summary>
        private OpenAPIAuthentication m_OpenAPIAuthentication;
        private OpenAPIVersion m_OpenAPIVersion;
        private int m_Port;
        private ProxySetting m_ProxySetting;
        private bool m_Ssl;
        /// <summary>
        /// Copied and compared as a plain int, with no range or unit enforced here, so zero or
        /// negative values pass through unchanged.
        /// </summary>
        private int m_Timeout;
        public OpenAPIAuthentication OpenAPIAuthentication
        {
            get
            {
                return this.m_OpenAPIAuthentication;
            }
            set
            {
                this.m_OpenAPIAuthentication = value;
                return;
            }
        }

        public OpenAPIVersion OpenAPIVersion
        {
            get
            {
                return this.m_OpenAPIVersion;
            }
            set
            {
                this.m_OpenAPIVersion = value;
                return;
            }
        }

        public int Port
        {
            get
            {
                return this.m_Port;
            }
            set
            {
                this.m_Port = value;
                return;
            }
        }

        public ProxySetting ProxySetting
        {
            get
            {
                return this.m_ProxySetting;
            }
            set
            {
                this.m_ProxySetting = value;
                return;
            }
        }

        public bool Ssl
        {
            get
            {
                return this.m_Ssl;
            }
            set
            {
                this.m_Ssl = value;
                return;
            }
        }

        public int Timeout
        {
            get
            {
                return this.m_Timeout;
            }
            set
            {
                this.m_Timeout = value;
                return;
            }
        }
    }
}
