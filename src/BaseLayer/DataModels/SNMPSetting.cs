using System;
namespace DRADEVIO.OpenAPISDK.BaseLayer.DataModels
{
    /// <summary>
    /// SNMP setting structure
    /// </summary>
    internal class SNMPSetting
    {
        #region "Menber variable"
        /// <summary>
        /// String of community
        /// </summary>
        private string m_Community = "public";

        /// <summary>
        /// Port number
        /// </summary>
        private int m_Port = 161;

        /// <summary>
        /// User name
        /// </summary>
        private string m_UserName = "public";

        /// <summary>
        /// Context name:null
        /// </summary>
        private string m_ContextName = null;
        #endregion

        #region Public method
        /// <summary>
        /// Dispose
        /// </summary>
        public virtual void Dispose()
        {
        }
        #endregion

        #region Accessor


        /// <summary>
        /// Accessor to String of community
        /// </summary>
        /// <value>String of community</value>
        public string Community
        {
            get { return m_Community; }
            // Stored as given, including null. The default "public" is the usual SNMP read
            // community.
            set { m_Community = value; }
        }

        /// <summary>
        /// Accessor to Context name
        /// </summary>
        /// <value>Context name</value>
        public string ContextName
        {
            // Returns null until a value is assigned, because the field starts as null rather than
            // an empty string.
            get { return m_ContextName; }
            set { m_ContextName = value; }
        }

        /// <summary>
        /// Accessor to Port number
        /// </summary>
        /// <value>Port number</value>
        public int Port
        {
            get { return m_Port; }
            // Any int is stored unchecked, so values outside 0 to 65535 are not rejected here. The
            // default 161 is the standard SNMP agent port.
            set { m_Port = value; }
        }

        /// <summary>
        /// Accessor to User name
        /// </summary>
        /// <value>User name</value>
        public string UserName
        {
            get { return m_UserName; }
            // Stored as given. This also defaults to "public", separately from Community.
            set { m_UserName = value; }
        }
        #endregion
    }
}
