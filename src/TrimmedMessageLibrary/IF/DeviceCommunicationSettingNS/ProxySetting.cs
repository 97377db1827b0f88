using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS
{
    /// <summary>
    /// Provide the proxy setting.
    /// </summary>
    public class ProxySetting
    {
        /// <summary>
        /// Member variable of the use of the proxy server.
        /// </summary>
        private bool m_Enable;					//[Require]		DoSomething:Y

        /// <summary>
        /// Member variable of the proxy sever address.
        /// </summary>
        private string m_ProxyAddress;			//[Require]		DoSomething:Y

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>Instance to be copied</returns>
        public ProxySetting Clone()
        {
            // Both fields are a bool and an immutable string, so a shallow copy is already
            // independent.
            ProxySetting objData = new ProxySetting();

			// Copy the simple type array
            objData.Enable = this.m_Enable;
			objData.ProxyAddress = this.m_ProxyAddress;

            return objData;
        }

        /// <summary>
        /// <para>Check if the specified object is equal to the currently object.</para>
        /// </summary>
        /// <param name="obj">Object to be compared with the current object</param>
        /// <returns>
        /// Returns true when equal
        /// Returns false when not
        /// </returns>
        public bool Equals( ProxySetting obj )
        {
            // The bool needs no null handling. Two fresh instances, holding false and null,
            // compare equal.
            if ( obj == null )
            {
                return false;
            }

			// Check the simple type value
			if (!obj.Enable.Equals(m_Enable))
			{
				return false;
			}

			// Check the simple type value
			if (m_ProxyAddress == null && obj.ProxyAddress != null ||
				m_ProxyAddress != null && obj.ProxyAddress == null)
			{
				return false;
			}

			if (m_ProxyAddress != null && obj.ProxyAddress != null)
			{
				// Ordinal comparison of the raw text: "proxy:8080" and "PROXY:8080" differ, as do
				// values that differ only by spaces.
				if (!obj.ProxyAddress.Equals( m_ProxyAddress ) )
				{
					return false;
				}
			}

            return true;
        }

        /// <summary>
        /// Setting value of the use of the proxy server.
        /// </summary>
        public bool Enable
        {
			// Enable and ProxyAddress are independent, so a disabled setting still keeps its
			// address and compares it.
			get { return m_Enable; }
			set { m_Enable = value; }
        }

        /// <summary>
        /// Setting value of the text string to set the proxy sever address.
        /// </summary>
        public string ProxyAddress
        {
			get { return m_ProxyAddress; }
			set { m_ProxyAddress = value; }
        }
    }
}
