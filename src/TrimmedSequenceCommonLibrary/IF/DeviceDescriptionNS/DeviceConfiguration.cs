/*
 * Device description made of three strings (product ID, product name, company name) plus a nested
 * Color and SupportFunctionList. Clone copies the strings and clones both nested objects when
 * present. Equals compares all five members in order. Both methods must list a new member to keep
 * copies equal to their source.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    public class DeviceConfiguration
    {
        private Color m_Color;

        private string m_CompanyName;

        private string m_ProductID;

        private string m_ProductName;

        private SupportFunctionList m_SupportFunctionList;

        /// <summary>
        /// Color and SupportFunctionList are cloned rather than shared, so changing the copy's
        /// nested objects does not change this instance. A null nested object stays null in the
        /// copy.
        /// </summary>
        public DeviceConfiguration Clone()
        {
            DeviceConfiguration deviceConfiguration = new DeviceConfiguration();
            deviceConfiguration.ProductID = m_ProductID;
            deviceConfiguration.ProductName = m_ProductName;
            deviceConfiguration.CompanyName = m_CompanyName;
            if (m_Color != null)
            {
                deviceConfiguration.Color = m_Color.Clone();
            }
            if (m_SupportFunctionList != null)
            {
                deviceConfiguration.SupportFunctionList = m_SupportFunctionList.Clone();
            }
            return deviceConfiguration;
        }

        /// <summary>
        /// Order of checks: ProductID, ProductName, CompanyName, Color, SupportFunctionList, and
        /// the first mismatch returns false. A member is equal when it is null on both sides or
        /// equal by its Equals. Strings compare ordinally and case-sensitively. The nested objects
        /// use their own Equals. A null argument returns false.
        /// </summary>
        public bool Equals(DeviceConfiguration obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((m_ProductID == null && obj.ProductID != null) || (m_ProductID != null && obj.ProductID == null))
            {
                return false;
            }
            if (m_ProductID != null && obj.ProductID != null && !obj.ProductID.Equals(m_ProductID))
            {
                return false;
            }
            if ((m_ProductName == null && obj.ProductName != null) || (m_ProductName != null && obj.ProductName == null))
            {
                return false;
            }
            if (m_ProductName != null && obj.ProductName != null && !obj.ProductName.Equals(m_ProductName))
            {
                return false;
            }
            if ((m_CompanyName == null && obj.CompanyName != null) || (m_CompanyName != null && obj.CompanyName == null))
            {
                return false;
            }
            if (m_CompanyName != null && obj.CompanyName != null && !obj.CompanyName.Equals(m_CompanyName))
            {
                return false;
            }
            if ((m_Color == null && obj.Color != null) || (m_Color != null && obj.Color == null))
            {
                return false;
            }
            if (m_Color != null && obj.Color != null && !obj.Color.Equals(m_Color))
            {
                return false;
            }
            if ((m_SupportFunctionList == null && obj.SupportFunctionList != null) || (m_SupportFunctionList != null && obj.SupportFunctionList == null))
            {
                return false;
            }
            if (m_SupportFunctionList != null && obj.SupportFunctionList != null && !obj.SupportFunctionList.Equals(m_SupportFunctionList))
            {
                return false;
            }
            return true;
        }

        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                m_Color = value;
            }
        }

        public string CompanyName
        {
            get
            {
                return m_CompanyName;
            }
            set
            {
                m_CompanyName = value;
            }
        }

        public string ProductID
        {
            get
            {
                return m_ProductID;
            }
            set
            {
                m_ProductID = value;
            }
        }

        public string ProductName
        {
            get
            {
                return m_ProductName;
            }
            set
            {
                m_ProductName = value;
            }
        }

        public SupportFunctionList SupportFunctionList
        {
            get
            {
                return m_SupportFunctionList;
            }
            set
            {
                m_SupportFunctionList = value;
            }
        }
    }
}
