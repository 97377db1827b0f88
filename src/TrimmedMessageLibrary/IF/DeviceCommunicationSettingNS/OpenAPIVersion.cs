/*
 * Pairs a protocol version object with an implement version object and provides a deep copy and a
 * member-wise comparison of the pair. Both children are optional; Clone and Equals hand the real
 * work to the children's own Clone and Equals, handling ProtocolVersion first and ImplementVersion
 * second.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS
{
    /// <summary>
    /// OpenAPIVersion class
    /// </summary>
    public class OpenAPIVersion
    {
        #region OpenAPIVersion members

        /// <summary>
        /// OpenAPIVersion.Clone methos
        /// </summary>
        /// <returns>return new instance of the OpenAPIVersion class</returns>
        public OpenAPIVersion Clone()
        {
            OpenAPIVersion clone = new OpenAPIVersion();
            // Only present children are cloned; a missing one stays null on the copy, so a clone
            // of an instance lacking ImplementVersion still compares equal to its source under
            // Equals below.
            if (m_ProtocolVersion != null)
            {
                clone.ProtocolVersion = m_ProtocolVersion.Clone();
            }
            if (m_ImplementVersion != null)
            {
                clone.ImplementVersion = m_ImplementVersion.Clone();
            }
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified OpenAPIVersion class.
        /// </summary>
        /// <param name="obj">Specify an instance of the OpenAPIVersion class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(OpenAPIVersion obj)
        {
            // A null argument returns false.
            if (obj == null)
            {
                return false;
            }
            else
            {
                // Exactly one side null means unequal; with both present the comparison is
                // delegated to obj's ProtocolVersion, with this instance's value as the argument.
                if (m_ProtocolVersion == null && obj.ProtocolVersion != null
                || (m_ProtocolVersion != null && obj.ProtocolVersion == null))
                {
                    return false;
                }
                else if (m_ProtocolVersion != null && obj.ProtocolVersion != null
                && !obj.ProtocolVersion.Equals(m_ProtocolVersion))
                {
                    return false;
                }
                else
                {
                    // ImplementVersion is only checked after ProtocolVersion passed; two instances
                    // with both members null on each side reach the final true.
                    if (m_ImplementVersion == null && obj.ImplementVersion != null
                        || (m_ImplementVersion != null && obj.ImplementVersion == null))
                    {
                        return false;
                    }
                    else if (m_ImplementVersion != null && obj.ImplementVersion != null
                        && !obj.ImplementVersion.Equals(m_ImplementVersion))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
        #endregion OpenAPIVersion members

        #region private members

        /// <summary>
        /// Both fields start as null and are set only through the properties below, with no check
        /// on assignment.
        /// </summary>
        private ImplementVersion m_ImplementVersion;

        private ProtocolVersion m_ProtocolVersion;

        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets ImplementVersion.
        /// </summary>
        public ImplementVersion ImplementVersion
        {
            get
            {
                return this.m_ImplementVersion;
            }
            set
            {
                this.m_ImplementVersion = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets ProtocolVersion.
        /// </summary>
        public ProtocolVersion ProtocolVersion
        {
            get
            {
                return this.m_ProtocolVersion;
            }
            set
            {
                this.m_ProtocolVersion = value;
            }
        }
        #endregion public members
    }
}
