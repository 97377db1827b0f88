/*
 * Groups an Enable flag with a ProtocolVersion and an ImplementVersion object for copying and
 * comparing. Clone copies the flag and asks each non-null version object for its own clone,
 * leaving null ones null. Equals checks Enable, then ProtocolVersion, then ImplementVersion, and
 * returns false at the first difference. A version present on one side only is unequal, and one
 * absent on both sides counts as a match.
 */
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
            // The flag is a bool with no null state, so it is compared directly and needs no null
            // pairing.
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
                // Equality of this field is whatever ProtocolVersion.Equals decides; it is called
                // on obj's value with this instance's value as the argument.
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

        /// <summary>
        /// Defaults to false, so a new instance compares unequal to any enabled one.
        /// </summary>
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
}
