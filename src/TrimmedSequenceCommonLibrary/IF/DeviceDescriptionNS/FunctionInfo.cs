/*
 * Describes one device function by a type byte, a name, a version object and WSDL details. Clone
 * and Equals cover the same four members in the same order. The byte and the name are copied and
 * compared directly. The version and WSDL objects are copied through their own Clone and compared
 * through their own Equals after a null check.
 */
using System;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    public class FunctionInfo
    {
        /// <summary>
        /// Only non-null nested members are cloned, and null ones stay null in the copy. The name
        /// string is shared, which is harmless because strings cannot change.
        /// </summary>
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
        /// <summary>
        /// Stops at the first differing member, starting with Type, so a Type of 1 against 2
        /// returns false before the name is read.
        /// </summary>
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
            // Two null names match, and a null against any name fails. Otherwise names compare
            // ordinally and case-sensitively.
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

        /// <summary>
        /// A single byte, so values are limited to 0 through 255, compared with Byte.Equals.
        /// </summary>
        private Byte m_Type;
        private String m_FunctionName;
        /// <summary>
        /// Null when no version is set, and Clone and Equals both test for this before calling into
        /// the version object.
        /// </summary>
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
}
