/*
 * Describes a device by five strings, deviceType, friendlyName, manufacturer, modelName and UDN,
 * plus a nested serviceList. Clone copies the string references and asks a non-null serviceList
 * for its own clone, so the copy does not share that list object. Equals compares deviceType,
 * friendlyName, manufacturer, modelName, UDN and then serviceList, in that order, and stops at the
 * first difference. For each field, a value on one side only is unequal, and null on both sides
 * matches.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// All fields start null, so two freshly created instances compare equal.
    /// </summary>
    public class device
    {
        public device Clone()
        {
            var clone = new device();
            clone.deviceType = this.m_deviceType;
            clone.friendlyName = this.m_friendlyName;
            clone.manufacturer = this.m_manufacturer;
            clone.modelName = this.m_modelName;
            // Strings are immutable in .NET, so sharing these references means a later assignment
            // on one instance leaves the other unchanged.
            clone.UDN = this.m_UDN;
            if (this.m_serviceList != null)
            {
                // A null serviceList stays null in the copy instead of being created empty.
                clone.serviceList = this.m_serviceList.Clone();

            }
            return clone;
        }

        /// <summary>
        /// This is an overload taking device, not an override of Object.Equals, so Object.Equals
        /// and GetHashCode keep reference semantics.
        /// </summary>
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
                // The comparison is ordinal and case-sensitive, so a deviceType that differs only
                // in letter case counts as a different value.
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
                // UDN is compared like the other strings, as exact text, with no normalization of
                // its form.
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
                // The nested list decides its own equality: obj's serviceList.Equals is called
                // with this instance's list.
                if (!obj.serviceList.Equals(this.m_serviceList))
                {
                    return false;
                }
            }
            // Reached only after all six fields matched.
            return true;
        }

        /// <summary>
        /// Declared as String, which is the same type as the string used by the properties below.
        /// </summary>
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
                // Stores the given list object itself; only Clone makes a separate copy.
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
