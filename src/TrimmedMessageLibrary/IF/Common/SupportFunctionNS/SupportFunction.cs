/*
 * A data holder for nine string fields named for device functions, such as scan, print, copy,
 * several fax kinds, and a USB host board. Clone copies all nine references, which gives a full
 * copy because strings are immutable. Equals compares the fields one by one, with null matching
 * only null.
 */
using DRADEVIO.OpenAPISDK.Common.SdkException;
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.SupportFunctionNS
{
    public class SupportFunction
    {
        /// <summary>
        /// Values are kept as plain strings; nothing in this class parses or validates them.
        /// </summary>
        private string m_Copy;
        private string m_Fax;
        private string m_Fax2;
        private string m_IFax;
        private string m_IpAddressFax;
        private string m_Print;
        private string m_Scan;
        private string m_SipFax;
        private string m_UsbHostBoard;
        public SupportFunction Clone()
        {
            // A field-by-field copy is a complete copy here because every field is an immutable
            // string. A mutable field added later would need its own clone step.
            SupportFunction cloneClass = new SupportFunction();
            cloneClass.Scan = m_Scan;
            cloneClass.Print = m_Print;
            cloneClass.Copy = m_Copy;
            cloneClass.Fax = m_Fax;
            cloneClass.Fax2 = m_Fax2;
            cloneClass.SipFax = m_SipFax;
            cloneClass.IFax = m_IFax;
            cloneClass.IpAddressFax = m_IpAddressFax;
            cloneClass.UsbHostBoard = m_UsbHostBoard;
            return cloneClass;
        }
        public bool Equals(SupportFunction obj)
        {
            // A null argument gives false instead of an exception. This is an overload rather than
            // an override of object.Equals, so it runs only with a SupportFunction-typed argument.
            if (obj == null)
            {
                return false;
            }
            // Null matches only null. Two non-null values must be equal under ordinal,
            // case-sensitive string Equals, so "ON" and "on" differ.
            if (m_Scan == null && obj.Scan != null || m_Scan != null && obj.Scan == null)
            {
                return false;
            }
            if (m_Scan != null && obj.Scan != null && !obj.Scan.Equals(m_Scan))
            {
                return false;
            }
            if (m_Print == null && obj.Print != null || m_Print != null && obj.Print == null)
            {
                return false;
            }
            if (m_Print != null && obj.Print != null && !obj.Print.Equals(m_Print))
            {
                return false;
            }
            if (m_Copy == null && obj.Copy != null || m_Copy != null && obj.Copy == null)
            {
                return false;
            }
            if (m_Copy != null && obj.Copy != null && !obj.Copy.Equals(m_Copy))
            {
                return false;
            }
            if (m_Fax == null && obj.Fax != null || m_Fax != null && obj.Fax == null)
            {
                return false;
            }
            if (m_Fax != null && obj.Fax != null && !obj.Fax.Equals(m_Fax))
            {
                return false;
            }
            if (m_Fax2 == null && obj.Fax2 != null || m_Fax2 != null && obj.Fax2 == null)
            {
                return false;
            }
            if (m_Fax2 != null && obj.Fax2 != null && !obj.Fax2.Equals(m_Fax2))
            {
                return false;
            }
            if (m_SipFax == null && obj.SipFax != null || m_SipFax != null && obj.SipFax == null)
            {
                return false;
            }
            if (m_SipFax != null && obj.SipFax != null && !obj.SipFax.Equals(m_SipFax))
            {
                return false;
            }
            if (m_IFax == null && obj.IFax != null || m_IFax != null && obj.IFax == null)
            {
                return false;
            }
            if (m_IFax != null && obj.IFax != null && !obj.IFax.Equals(m_IFax))
            {
                return false;
            }
            if (m_IpAddressFax == null && obj.IpAddressFax != null || m_IpAddressFax != null && obj.IpAddressFax == null)
            {
                return false;
            }
            if (m_IpAddressFax != null && obj.IpAddressFax != null && !obj.IpAddressFax.Equals(m_IpAddressFax))
            {
                return false;
            }
            if (m_UsbHostBoard == null && obj.UsbHostBoard != null || m_UsbHostBoard != null && obj.UsbHostBoard == null)
            {
                return false;
            }
            if (m_UsbHostBoard != null && obj.UsbHostBoard != null && !obj.UsbHostBoard.Equals(m_UsbHostBoard))
            {
                return false;
            }
            // Reached only when all nine fields match.
            return true;
        }
        public string Copy
        {
            get
            {
                return this.m_Copy;
            }
            // Any string, including null, is accepted and stored as given.
            set
            {
                this.m_Copy = value;
            }
        }
        public string Fax
        {
            get
            {
                return this.m_Fax;
            }
            set
            {
                this.m_Fax = value;
            }
        }
        public string Fax2
        {
            get
            {
                return this.m_Fax2;
            }
            set
            {
                this.m_Fax2 = value;
            }
        }
        public string IFax
        {
            get
            {
                return this.m_IFax;
            }
            set
            {
                this.m_IFax = value;
            }
        }
        public string IpAddressFax
        {
            get
            {
                return this.m_IpAddressFax;
            }
            set
            {
                this.m_IpAddressFax = value;
            }
        }
        public string Print
        {
            get
            {
                return this.m_Print;
            }
            set
            {
                this.m_Print = value;
            }
        }
        public string Scan
        {
            get
            {
                return this.m_Scan;
            }
            set
            {
                this.m_Scan = value;
            }
        }
        public string SipFax
        {
            get
            {
                return this.m_SipFax;
            }
            set
            {
                this.m_SipFax = value;
            }
        }
        public string UsbHostBoard
        {
            get
            {
                return this.m_UsbHostBoard;
            }
            set
            {
                // Like the other eight properties, this writes straight to its field, so a value
                // set here takes part in Clone and Equals at once.
                this.m_UsbHostBoard = value;
            }
        }
    }
}
