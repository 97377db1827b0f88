using System;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
    public class ScopeID
    {
        private long m_NumericValue = 1L;

        private string m_StringValue = "en0";

        public ScopeID Clone()
        {
            return new ScopeID
            {
                NumericValue = m_NumericValue,
                StringValue = m_StringValue
            };
        }

        public bool Equals(ScopeID obj)
        {
            if (obj == null || obj.NumericValue != m_NumericValue || ((obj.StringValue != null || m_StringValue != null) && (obj.StringValue == null || m_StringValue == null || !obj.StringValue.Equals(m_StringValue))))
            {
                return false;
            }
            return true;
        }

        public long NumericValue
        {
            get
            {
                return m_NumericValue;
            }
            set
            {
                if (value <= 0L)
                {
                    throw new SDKLibraryArgumentOutOfRangeException("NumericValue is not 1 or more. ");
                }
                m_NumericValue = value;
            }
        }

        public string StringValue
        {
            get
            {
                return m_StringValue;
            }
            set
            {
                if (value == null || value.Length <= 0)
                {
                    throw new SDKLibraryArgumentNullException("StringValue is a null reference (Nothing in Visual Basic) or empty. ");
                }
                m_StringValue = value;
            }
        }
    }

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

        public bool Equals(SearchDeviceSetting obj)
        {
            if (obj == null || obj.Protocol != m_Protocol)
            {
                return false;
            }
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
