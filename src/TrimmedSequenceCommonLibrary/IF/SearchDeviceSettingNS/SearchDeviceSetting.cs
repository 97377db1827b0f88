/*
 * Bundles an integer protocol value with two optional sub-settings, SnmpSetting and UpnpSetting,
 * so they can be copied, compared and serialized together. Clone copies the protocol directly and
 * copies each sub-setting through that type's own Clone, leaving an absent one null. Equals checks
 * the protocol first and then hands each sub-setting to that type's Equals. XmlSerialize hides the
 * base class method with a public one that only calls it.
 */
using System;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
    public class SearchDeviceSetting : DataModelsBase
    {
        private int m_Protocol;

        private SnmpSetting m_SnmpSetting;

        private UpnpSetting m_UpnpSetting;

        public SearchDeviceSetting Clone()
        {
            SearchDeviceSetting searchDeviceSetting = new SearchDeviceSetting();
            searchDeviceSetting.Protocol = m_Protocol;
            if (m_SnmpSetting != null)
            {
                searchDeviceSetting.SnmpSetting = m_SnmpSetting.Clone();
            }
            if (m_UpnpSetting != null)
            {
                searchDeviceSetting.UpnpSetting = m_UpnpSetting.Clone();
            }
            return searchDeviceSetting;
        }

        /// <summary>
        /// Example: the same Protocol on both sides with all four sub-settings null returns true. A
        /// different Protocol returns false before any sub-setting is looked at.
        /// </summary>
        public bool Equals(SearchDeviceSetting obj)
        {
            if (obj == null || obj.Protocol != m_Protocol)
            {
                return false;
            }
            // False when exactly one side has an SnmpSetting. When the other object has one, its
            // Equals is called with this object's value, which may be null, so that type's Equals
            // decides the null case.
            if ((obj.SnmpSetting != null || m_SnmpSetting != null) && (obj.SnmpSetting == null || !obj.SnmpSetting.Equals(m_SnmpSetting)))
            {
                return false;
            }
            if ((obj.UpnpSetting != null || m_UpnpSetting != null) && (obj.UpnpSetting == null || !obj.UpnpSetting.Equals(m_UpnpSetting)))
            {
                return false;
            }
            return true;
        }

        public new string XmlSerialize()
        {
            return base.XmlSerialize();
        }

        /// <summary>
        /// Any int is accepted; no range is checked here.
        /// </summary>
        public int Protocol
        {
            get
            {
                return m_Protocol;
            }
            set
            {
                m_Protocol = value;
            }
        }

        public SnmpSetting SnmpSetting
        {
            get
            {
                return m_SnmpSetting;
            }
            set
            {
                m_SnmpSetting = value;
            }
        }

        public UpnpSetting UpnpSetting
        {
            get
            {
                return m_UpnpSetting;
            }
            set
            {
                m_UpnpSetting = value;
            }
        }
    }
}
