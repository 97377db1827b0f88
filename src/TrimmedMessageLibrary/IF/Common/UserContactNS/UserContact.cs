/*
 * Holds a user's contact details as four independent strings (contact, internal number, location,
 * name) and offers a copy and a value comparison. Clone copies the four string references into a
 * new instance, which gives an independent copy because strings are immutable. Equals checks the
 * fields in a fixed order and stops at the first difference, treating two nulls as equal and one
 * null as different.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.UserContactNS
{
    /// <summary>
    /// UserContact class
    /// </summary>
    public class UserContact
    {
        #region UserContact members

        /// <summary>
        /// UserContact.Clone methos
        /// </summary>
        /// <returns>return new instance of the UserContact class</returns>
        public UserContact Clone()
        {
            UserContact clone = new UserContact();
            clone.Contact = m_Contact;
            clone.InternalNumber = m_InternalNumber;
            clone.Location = m_Location;
            clone.Name = m_Name;
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified UserContact class.
        /// </summary>
        /// <param name="obj">Specify an instance of the UserContact class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(UserContact obj)
        {
            // A null argument is reported as unequal rather than throwing.
            if (obj == null)
            {
                return false;
            }
            else
            {
                // The test used for every field: unequal if exactly one side is null, otherwise an
                // ordinal, case-sensitive string.Equals when both are set. For example, Contact
                // values "A" and "a" already return false here without the other three fields
                // being examined.
                if (m_Contact == null && obj.Contact != null
                || (m_Contact != null && obj.Contact == null))
                {
                    return false;
                }
                else if (m_Contact != null && obj.Contact != null
                && !obj.Contact.Equals(m_Contact))
                {
                    return false;
                }
                else
                {
                    if (m_InternalNumber == null && obj.InternalNumber != null
                        || (m_InternalNumber != null && obj.InternalNumber == null))
                    {
                        return false;
                    }
                    else if (m_InternalNumber != null && obj.InternalNumber != null
                        && !obj.InternalNumber.Equals(m_InternalNumber))
                    {
                        return false;
                    }
                    else
                    {
                        if (m_Location == null && obj.Location != null
                            || (m_Location != null && obj.Location == null))
                        {
                            return false;
                        }
                        else if (m_Location != null && obj.Location != null
                            && !obj.Location.Equals(m_Location))
                        {
                            return false;
                        }
                        else
                        {
                            // Name is the last field tested; if it passes, control falls out of
                            // the nested branches to the final true.
                            if (m_Name == null && obj.Name != null
                                || (m_Name != null && obj.Name == null))
                            {
                                return false;
                            }
                            else if (m_Name != null && obj.Name != null
                                && !obj.Name.Equals(m_Name))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached only when every field matched, including when all four are null on both
            // sides, so two freshly created instances compare equal.
            return true;
        }
        #endregion UserContact members

        #region private members

        /// <summary>
        /// No field is checked on assignment; empty strings and nulls are stored as given, and
        /// Equals treats an empty string and null as different.
        /// </summary>
        private string m_Contact;

        private string m_InternalNumber;

        private string m_Location;

        private string m_Name;

        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets Contact.
        /// </summary>
        public string Contact
        {
            get
            {
                return this.m_Contact;
            }
            set
            {
                this.m_Contact = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets InternalNumber.
        /// </summary>
        public string InternalNumber
        {
            get
            {
                return this.m_InternalNumber;
            }
            set
            {
                this.m_InternalNumber = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets Location.
        /// </summary>
        public string Location
        {
            get
            {
                return this.m_Location;
            }
            set
            {
                this.m_Location = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets Name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = value;
            }
        }
        #endregion public members
    }
}
