/*
 * Stores the five strings of one service entry (serviceType, serviceId, SCPDURL, controlURL,
 * eventSubURL) and supports copying and comparing them. Clone copies every string to a new
 * instance; Equals compares the same five values in that order, one nested level per field, and
 * returns false at the first mismatch. Nothing is validated or parsed, so any string, empty or
 * null, is kept exactly as set.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// service class
    /// </summary>
    public class service
    {
        #region service members

        /// <summary>
        /// The backing fields are declared ahead of the methods; each is read and written through
        /// the property whose name is the field name without the m_ prefix.
        /// </summary>
        private string m_controlURL;

        private string m_eventSubURL;

        private string m_SCPDURL;

        private string m_serviceId;

        private string m_serviceType;

        /// <summary>
        /// service.Clone methos
        /// </summary>
        /// <returns>return new instance of the service class</returns>
        public service Clone()
        {
            // String references are copied as they are; since strings are immutable, a later
            // assignment on either instance replaces a reference and never affects the other
            // instance.
            service clone = new service();
            clone.serviceType = this.m_serviceType;
            clone.serviceId = this.m_serviceId;
            clone.SCPDURL = this.m_SCPDURL;
            clone.controlURL = this.m_controlURL;
            clone.eventSubURL = this.m_eventSubURL;
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified service class.
        /// </summary>
        /// <param name="obj">Specify an instance of the service class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(service obj)
        {
            // A null argument returns false, not an exception.
            if (obj == null)
            {
                return false;
            }
            else
            {
                // Each field passes when both sides are null or both hold strings equal under
                // ordinal, case-sensitive string.Equals; one null side fails it. Example:
                // serviceType set here and null on obj returns false at once, and serviceId
                // through eventSubURL are never examined.
                if (m_serviceType == null && obj.serviceType != null
                || (m_serviceType != null && obj.serviceType == null))
                {
                    return false;
                }
                else if (m_serviceType != null && obj.serviceType != null
                && !obj.serviceType.Equals(m_serviceType))
                {
                    return false;
                }
                else
                {
                    if (m_serviceId == null && obj.serviceId != null
                        || (m_serviceId != null && obj.serviceId == null))
                    {
                        return false;
                    }
                    else if (m_serviceId != null && obj.serviceId != null
                        && !obj.serviceId.Equals(m_serviceId))
                    {
                        return false;
                    }
                    else
                    {
                        // These fields are compared as plain text, so values that differ only in a
                        // trailing slash or letter case count as different.
                        if (m_SCPDURL == null && obj.SCPDURL != null
                            || (m_SCPDURL != null && obj.SCPDURL == null))
                        {
                            return false;
                        }
                        else if (m_SCPDURL != null && obj.SCPDURL != null
                            && !obj.SCPDURL.Equals(m_SCPDURL))
                        {
                            return false;
                        }
                        else
                        {
                            if (m_controlURL == null && obj.controlURL != null
                                || (m_controlURL != null && obj.controlURL == null))
                            {
                                return false;
                            }
                            else if (m_controlURL != null && obj.controlURL != null
                                && !obj.controlURL.Equals(m_controlURL))
                            {
                                return false;
                            }
                            else
                            {
                                // eventSubURL is the last field; when it passes, control leaves
                                // the nested branches and reaches the final true.
                                if (m_eventSubURL == null && obj.eventSubURL != null
                                    || (m_eventSubURL != null && obj.eventSubURL == null))
                                {
                                    return false;
                                }
                                else if (m_eventSubURL != null && obj.eventSubURL != null
                                    && !obj.eventSubURL.Equals(m_eventSubURL))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Also reached when all five fields are null on both sides, so two new instances are
            // equal.
            return true;
        }
        #endregion service members

        #region public members

        /// <summary>
        /// Property. Gets or sets controlURL.
        /// </summary>
        public string controlURL
        {
            get
            {
                return this.m_controlURL;
            }
            set
            {
                this.m_controlURL = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets eventSubURL.
        /// </summary>
        public string eventSubURL
        {
            get
            {
                return this.m_eventSubURL;
            }
            set
            {
                this.m_eventSubURL = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets SCPDURL.
        /// </summary>
        public string SCPDURL
        {
            get
            {
                return this.m_SCPDURL;
            }
            set
            {
                this.m_SCPDURL = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets serviceId.
        /// </summary>
        public string serviceId
        {
            get
            {
                return this.m_serviceId;
            }
            set
            {
                this.m_serviceId = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets serviceType.
        /// </summary>
        public string serviceType
        {
            get
            {
                return this.m_serviceType;
            }
            set
            {
                this.m_serviceType = value;
            }
        }
        #endregion public members
    }
}
