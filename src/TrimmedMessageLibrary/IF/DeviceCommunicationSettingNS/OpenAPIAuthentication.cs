using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS
{
    /// <summary>
    /// OpenAPIAuthentication class
    /// </summary>
    public class OpenAPIAuthentication
    {
        #region OpenAPIAuthentication members
        /// <summary>
        /// OpenAPIAuthentication.Clone methos
        /// </summary>
        /// <returns>return new instance of the OpenAPIAuthentication class</returns>
        public OpenAPIAuthentication Clone()
        {
            // Both members are strings, so the clone carries the same values and shares no mutable
            // state.
            OpenAPIAuthentication clone = new OpenAPIAuthentication();
            clone.UserName = m_UserName;
            clone.Password = m_Password;
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified OpenAPIAuthentication class.
        /// </summary>
        /// <param name="obj">Specify an instance of the OpenAPIAuthentication class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(OpenAPIAuthentication obj)
        {
            // A null argument is never equal. UserName is compared before Password, and the first
            // difference returns false.
            if (obj == null)
            {
                return false;
            }
            else
            {
                // Null on both sides counts as equal; null against an empty string does not.
                // Comparison is ordinal and case-sensitive.
                if (m_UserName == null && obj.UserName != null
                || (m_UserName != null && obj.UserName == null))
                {
                    return false;
                }
                else if (m_UserName != null && obj.UserName != null
                && !obj.UserName.Equals(m_UserName))
                {
                    return false;
                }
                else
                {
                    // Password is compared as stored, with the same ordinal comparison, so two
                    // instances with the same UserName but different Password are unequal.
                    if (m_Password == null && obj.Password != null
                        || (m_Password != null && obj.Password == null))
                    {
                        return false;
                    }
                    else if (m_Password != null && obj.Password != null
                        && !obj.Password.Equals(m_Password))
                    {
                        return false;
                    }
                    else
                    {
                        // Reached only when both members matched or were null on both sides.
                        return true;
                    }
                }
            }
        }
        #endregion OpenAPIAuthentication members

        #region private members

        private string m_Password;

        private string m_UserName;

        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets Password.
        /// </summary>
        public string Password
        {
            get
            {
                return this.m_Password;
            }
            set
            {
                this.m_Password = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets UserName.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.m_UserName;
            }
            set
            {
                this.m_UserName = value;
            }
        }
        #endregion public members
    }
}
