/*
 * Wraps a single ProtocolVersion value so it can be copied and compared. When the value is set,
 * both operations are passed on to ProtocolVersion's own Clone and Equals.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.OpenAPIInformationNS
{
    public class OpenAPIInformation
    {
        /// <summary>
        /// Without the null check, an instance with no ProtocolVersion would throw on Clone. With
        /// it, the copy simply has no ProtocolVersion either.
        /// </summary>
        public OpenAPIInformation Clone()
        {
            var clone = new OpenAPIInformation();

            if (this.m_ProtocolVersion != null)
            {
                clone.ProtocolVersion = this.m_ProtocolVersion.Clone();
            }
            return clone;
        }

        /// <summary>
        /// Returns false for a null argument or when exactly one side has a ProtocolVersion. Two
        /// instances that both lack one are equal, for example two objects made with new
        /// OpenAPIInformation() and left untouched.
        /// </summary>
        public bool Equals(OpenAPIInformation obj)
        {
            if (obj == null)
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
            return true;
        }

        private ProtocolVersion m_ProtocolVersion;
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
