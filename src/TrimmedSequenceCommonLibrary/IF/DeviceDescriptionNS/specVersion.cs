/*
 * Holds a two-part version number as two bytes, major and minor. Clone and Equals both read the
 * private fields directly, while the public properties read and write those same fields without
 * any checks.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    public class specVersion
    {
        /// <summary>
        /// Both bytes are copied into a new instance, so later changes to either object do not
        /// affect the other.
        /// </summary>
        public specVersion Clone()
        {
            var clone = new specVersion();

            clone.major = this.m_major;
            clone.minor = this.m_minor;
            return clone;
        }
        /// <summary>
        /// This is an overload, not an override of Equals(object), and GetHashCode is not
        /// overridden. A call through an object-typed reference therefore compares references. Null
        /// gives false. Example: 1.2 against 1.3 passes the major check and fails on minor.
        /// </summary>
        public bool Equals(specVersion obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!obj.major.Equals(this.m_major))
            {
                return false;
            }
            if (!obj.minor.Equals(this.m_minor))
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
}
