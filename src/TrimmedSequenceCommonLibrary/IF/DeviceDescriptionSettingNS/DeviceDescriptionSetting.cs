/*
 * Holds where a device description is fetched from: an IP address, a URI path and an optional
 * ProxySetting, and adds typed XML round-tripping on top of DataModelsBase. Clone shares the two
 * strings and deep-copies the proxy setting only when it is present. Equals compares IPAddress,
 * UriPath, then ProxySetting and returns false at the first difference, with two nulls counting as
 * equal. The XML methods delegate to the base class and only narrow the return type.
 */
using System;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionSettingNS
{
    ///<summary>
    /// DeviceDescriptionSetting 
    /// </summary>
    ///
    public class DeviceDescriptionSetting : DataModelsBase
    {
        /// <summary>
        /// IP Address
        /// </summary>
        private string m_IPAddress;

        /// <summary>
        /// Proxy setting\n
        /// Multiplicity 0..1
        /// </summary>
        private ProxySetting m_ProxySetting = null;

        /// <summary>
        /// Device description URI
        /// </summary>
        private string m_UriPath;

        #region Accessor

        /// <summary>
        /// IP Address
        /// </summary>
        /// <value>IP Address</value>
        public string IPAddress
        {
            set { m_IPAddress = value; }
            get { return m_IPAddress; }
        }

        /// <summary>
        /// Proxy setting
        /// </summary>
        /// <value>Proxy setting</value>
        public ProxySetting ProxySetting
        {
            // Stores the caller's reference; changes to that ProxySetting show through here until
            // Clone makes a separate copy.
            set { m_ProxySetting = value; }
            get { return m_ProxySetting; }
        }

        /// <summary>
        /// Device description URI
        /// </summary>
        /// <value>Device description URI</value>
        public string UriPath
        {
            set { m_UriPath = value; }
            get { return m_UriPath; }
        }
        #endregion

        #region CloneMethod

        /// <summary>
        /// Clone method
        ///</summary>
        public DeviceDescriptionSetting Clone()
        {
            DeviceDescriptionSetting deviceDescriptionSettingRet =
                new DeviceDescriptionSetting();
            deviceDescriptionSettingRet.IPAddress = this.m_IPAddress;
            deviceDescriptionSettingRet.UriPath = this.m_UriPath;
            // Without this check Clone on a missing proxy would throw NullReferenceException; the
            // copy keeps null instead, matching the 0..1 multiplicity.
            if (this.m_ProxySetting != null)
            {
                deviceDescriptionSettingRet.ProxySetting = this.m_ProxySetting.Clone();
            } 
            return deviceDescriptionSettingRet;
        }
        #endregion


        #region CompareMethod

        /// <summary>
        /// Comparison
        /// </summary>
        /// <param name="deviceDescriptionSettingObj">Comparison object</param>
        /// <returns>
        /// true: when all properties have same values
        /// false: when the value of each property is different
        /// </returns>
        ///
        public bool Equals(DeviceDescriptionSetting deviceDescriptionSettingObj)
        {
            // A null argument returns false instead of throwing.
            if (deviceDescriptionSettingObj == null)
            {
                return false;
            }

            // Example: this IPAddress set and the other null returns false here; both null moves
            // on to UriPath.
            if ((this.m_IPAddress == null && deviceDescriptionSettingObj.IPAddress != null) ||
                (this.m_IPAddress != null && deviceDescriptionSettingObj.IPAddress == null))
            {
                return false;
            }
            else if ((this.m_IPAddress != null &&
                deviceDescriptionSettingObj.IPAddress != null &&
                deviceDescriptionSettingObj.IPAddress.Equals(this.m_IPAddress) == false))
            {
                return false;
            }

            // Non-null strings compare with string.Equals, ordinal and case-sensitive, so paths
            // differing only in letter case are unequal.
            if ((this.m_UriPath == null && deviceDescriptionSettingObj.UriPath != null) ||
                (this.m_UriPath != null && deviceDescriptionSettingObj.UriPath == null))
            {
                return false;
            }
            else if ((this.m_UriPath != null &&
                deviceDescriptionSettingObj.UriPath != null &&
                deviceDescriptionSettingObj.UriPath.Equals(this.m_UriPath) == false))
            {
                return false;
            }

            // The proxy comparison calls the argument's ProxySetting.Equals with this value, so
            // that class's rules decide the outcome.
            if ((this.m_ProxySetting == null && deviceDescriptionSettingObj.ProxySetting != null) ||
                (this.m_ProxySetting != null && deviceDescriptionSettingObj.ProxySetting == null))
            {
                return false;
            }
            else if ((this.m_ProxySetting != null &&
                deviceDescriptionSettingObj.ProxySetting != null &&
                deviceDescriptionSettingObj.ProxySetting.Equals(this.m_ProxySetting) == false))
            {
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// XML deserialization method
        /// </summary>
        /// <param name="s">XML-formatted data</param>
        /// <returns>Deserialized data</returns>
        public new DeviceDescriptionSetting XmlDeserialize(string s)
        {
            // The cast throws InvalidCastException if the base returns another type; a null result
            // passes through as null.
            return (DeviceDescriptionSetting)base.XmlDeserialize(s);
        }
        /// <summary>
        /// XML serialization method
        /// </summary>
        /// <returns>Serialized data</returns>
        public new string XmlSerialize()
        {
            // Declared with new, so a call through a DataModelsBase reference runs the base method
            // directly; both paths give the same string here.
            return base.XmlSerialize();
        }
    }
}
