using System;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    public class WsdlVersion
    {
        public WsdlVersion Clone()
        {
            var clone = new WsdlVersion();
            clone.Enable = this.m_Enable;

            if (this.m_ProtocolVersion != null)
            {
                clone.ProtocolVersion = this.m_ProtocolVersion.Clone();

            }

            if (this.m_ImplementVersion != null)
            {
                clone.ImplementVersion = this.m_ImplementVersion.Clone();
            }
            return clone;
        }

        public bool Equals(WsdlVersion obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!obj.Enable.Equals(this.m_Enable))
            {
                return false;
            }
            if ((this.m_ProtocolVersion == null) && (obj.ProtocolVersion != null)
                || (this.m_ProtocolVersion != null) && (obj.ProtocolVersion == null))
            {
                return false;
            }
            if ((this.m_ProtocolVersion != null) && (obj.ProtocolVersion != null))
            {
                if (!obj.ProtocolVersion.Equals(this.m_ProtocolVersion))
                {
                    return false;
                }
            }
            if ((this.m_ImplementVersion == null) && (obj.ImplementVersion != null)
                || (this.m_ImplementVersion != null) && (obj.ImplementVersion == null))
            {
                return false;
            }
            if ((this.m_ImplementVersion != null) && (obj.ImplementVersion != null))
            {
                if (!obj.ImplementVersion.Equals(this.m_ImplementVersion))
                {
                    return false;
                }
            }
            return true;
        }

        private bool m_Enable;
        private ImplementVersion m_ImplementVersion;
        private ProtocolVersion m_ProtocolVersion;
        public bool Enable
        {
            get
            {
                return this.m_Enable;
            }
            set
            {
                this.m_Enable = value;
                return;
            }
        }

        public ImplementVersion ImplementVersion
        {
            get
            {
                return this.m_ImplementVersion;
            }
            set
            {
                this.m_ImplementVersion = value;
                return;
            }
        }

        public ProtocolVersion ProtocolVersion
        {
            get
            {
                return this.m_ProtocolVersion;
            }
            set
            {
                this.m_ProtocolVersion = value;
                return;
            }
        }
    }

    public class specVersion
    {
        public specVersion Clone()
        {
            var clone = new specVersion();

            clone.major = this.m_major;
            clone.minor = this.m_minor;
            return clone;
        }
        public bool Equals(specVersion obj)
        {
            if (obj == null)
            {
                return false;
            }
            byte v = obj.major;
            if (!v.Equals(this.m_major))
            {
                return false;
            }
            byte v2 = obj.minor;
            if (!v2.Equals(this.m_minor))
            {
                return false;
            }
            return true;
        }

        private byte m_major;
        private byte m_minor;
        public byte major
        {
            get
            {
                return this.m_major;
            }
            set
            {
                this.m_major = value;
                return;
            }
        }

        public byte minor
        {
            get
            {
                return this.m_minor;
            }
            set
            {
                this.m_minor = value;
                return;
            }
        }
    }

    public class FunctionInfo
    {
        public FunctionInfo Clone()
        {
            var clone = new FunctionInfo();

            clone.Type = this.m_Type;

            clone.FunctionName = this.m_FunctionName;

            if (this.m_FunctionVersion != null)
            {
                clone.FunctionVersion = this.m_FunctionVersion.Clone();
            }

            if (this.m_WsdlInfo != null)
            {
                clone.WsdlInfo = this.m_WsdlInfo.Clone();
            }
            return clone;
        }
        public bool Equals(FunctionInfo obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!obj.Type.Equals(this.m_Type))
            {
                return false;
            }
            if ((this.m_FunctionName == null) && (obj.FunctionName != null)
                || (this.m_FunctionName != null) && (obj.FunctionName == null))
            {
                return false;
            }
            if ((this.m_FunctionName != null) && (obj.FunctionName != null))
            {
                if (!obj.FunctionName.Equals(this.m_FunctionName))
                {
                    return false;
                }
            }
            if ((this.m_FunctionVersion == null) && (obj.FunctionVersion != null)
                || (this.m_FunctionVersion != null) && (obj.FunctionVersion == null))
            {
                return false;
            }
            if ((this.m_FunctionVersion != null) && (obj.FunctionVersion != null))
            {
                if (!obj.FunctionVersion.Equals(this.m_FunctionVersion))
                {
                    return false;
                }
            }
            if ((this.m_WsdlInfo == null) && (obj.WsdlInfo != null)
                || (this.m_WsdlInfo != null) && (obj.WsdlInfo == null))
            {
                return false;
            }
            if ((this.m_WsdlInfo != null) && (obj.WsdlInfo != null))
            {
                if (!obj.WsdlInfo.Equals(this.m_WsdlInfo))
                {
                    return false;
                }
            }
            return true;
        }

        private Byte m_Type;
        private String m_FunctionName;
        private FunctionVersion m_FunctionVersion;
        private WsdlInfo m_WsdlInfo;
        public String FunctionName
        {
            get
            {
                return this.m_FunctionName;
            }
            set
            {
                this.m_FunctionName = value;
                return;
            }
        }

        public FunctionVersion FunctionVersion
        {
            get
            {
                return this.m_FunctionVersion;
            }
            set
            {
                this.m_FunctionVersion = value;
                return;
            }
        }

        public Byte Type
        {
            get
            {
                return this.m_Type;
            }
            set
            {
                this.m_Type = value;
                return;
            }
        }

        public WsdlInfo WsdlInfo
        {
            get
            {
                return this.m_WsdlInfo;
            }
            set
            {
                this.m_WsdlInfo = value;
                return;
            }
        }
    }

    public class device
    {
        public device Clone()
        {
            var clone = new device();
            clone.deviceType = this.m_deviceType;
            clone.friendlyName = this.m_friendlyName;
            clone.manufacturer = this.m_manufacturer;
            clone.modelName = this.m_modelName;
            clone.UDN = this.m_UDN;
            if (this.m_serviceList != null)
            {
                clone.serviceList = this.m_serviceList.Clone();

            }
            return clone;
        }

        public bool Equals(device obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((this.m_deviceType == null) && (obj.deviceType != null)
                || (this.m_deviceType != null) && (obj.deviceType == null))
            {
                return false;
            }
            if ((this.m_deviceType != null) && (obj.deviceType != null))
            {
                if (!obj.deviceType.Equals(this.m_deviceType))
                {
                    return false;
                }
            }
            if ((this.m_friendlyName == null) && (obj.friendlyName != null)
                || (this.m_friendlyName != null) && (obj.friendlyName == null))
            {
                return false;
            }
            if ((this.m_friendlyName != null) && (obj.friendlyName != null))
            {
                if (!obj.friendlyName.Equals(this.m_friendlyName))
                {
                    return false;
                }
            }
            if ((this.m_manufacturer == null) && (obj.manufacturer != null)
                || (this.m_manufacturer != null) && (obj.manufacturer == null))
            {
                return false;
            }
            if ((this.m_manufacturer != null) && (obj.manufacturer != null))
            {
                if (!obj.manufacturer.Equals(this.m_manufacturer))
                {
                    return false;
                }
            }
            if ((this.m_modelName == null) && (obj.modelName != null)
                || (this.m_modelName != null) && (obj.modelName == null))
            {
                return false;
            }
            if ((this.m_modelName != null) && (obj.modelName != null))
            {
                if (!obj.modelName.Equals(this.m_modelName))
                {
                    return false;
                }
            }
            if ((this.m_UDN == null) && (obj.UDN != null)
                || (this.m_UDN != null) && (obj.UDN == null))
            {
                return false;
            }
            if ((this.m_UDN != null) && (obj.UDN != null))
            {
                if (!obj.UDN.Equals(this.m_UDN))
                {
                    return false;
                }
            }
            if ((this.m_serviceList == null) && (obj.serviceList != null)
                || (this.m_serviceList != null) && (obj.serviceList == null))
            {
                return false;
            }
            if ((this.m_serviceList != null) && (obj.serviceList != null))
            {
                if (!obj.serviceList.Equals(this.m_serviceList))
                {
                    return false;
                }
            }
            return true;
        }

        private String m_deviceType;
        private String m_friendlyName;
        private String m_manufacturer;
        private String m_modelName;
        private serviceList m_serviceList;
        private String m_UDN;
        public string deviceType
        {
            get
            {
                return this.m_deviceType;
            }
            set
            {
                this.m_deviceType = value;
                return;
            }
        }

        public string friendlyName
        {
            get
            {
                return this.m_friendlyName;
            }
            set
            {
                this.m_friendlyName = value;
                return;
            }
        }

        public string manufacturer
        {
            get
            {
                return this.m_manufacturer;
            }
            set
            {
                this.m_manufacturer = value;
                return;
            }
        }

        public string modelName
        {
            get
            {
                return this.m_modelName;
            }
            set
            {
                this.m_modelName = value;
                return;
            }
        }

        public serviceList serviceList
        {
            get
            {
                return this.m_serviceList;
            }
            set
            {
                this.m_serviceList = value;
                return;
            }
        }

        public string UDN
        {
            get
            {
                return this.m_UDN;
            }
            set
            {
                this.m_UDN = value;
                return;
            }
        }
    }
}
