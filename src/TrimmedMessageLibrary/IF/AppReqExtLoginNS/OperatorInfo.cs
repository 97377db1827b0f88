using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS
{
    /// <summary>OperatorInfo Class</summary>
    public class OperatorInfo
    {
        /// <summary>User Name</summary>
        private string m_UserName;
        /// <summary>User Password</summary>
        private string m_UserPassword;

        /// <summary>Clone</summary>
        /// <returns> OperatorInfo</returns>
        public OperatorInfo Clone()
        {
            // Create the destination object
            OperatorInfo c = new OperatorInfo();

            // Copy the value of the member.
            c.UserName = m_UserName;
            // Strings are immutable, so sharing the references gives an independent copy; null
            // values stay null.
            c.UserPassword = m_UserPassword;

            return c;
        }

        /// <summary>Equals</summary>
        /// <param name="obj">OperatorInfo</param>
        /// <returns>true/false</returns>
        public bool Equals(OperatorInfo obj)
        {
            // Check for NULL variables
            if (obj == null)
            {
                // A null argument is never equal, even to an instance whose fields are both null.
                return false;
            }

            // Check for equals
            if ((m_UserName == null && obj.UserName != null) || (m_UserName != null && obj.UserName == null))
            {
                // Exactly one side null means unequal; both null counts as a match and falls
                // through to the next field.
                return false;
            }
            // string.Equals is ordinal and case-sensitive, so "Admin" and "admin" differ.
            if (m_UserName != null && obj.UserName != null && !obj.UserName.Equals(m_UserName))
            {
                return false;
            }

            if ((m_UserPassword == null && obj.UserPassword != null) || (m_UserPassword != null && obj.UserPassword == null))
            {
                return false;
            }
            if (m_UserPassword != null && obj.UserPassword != null && !obj.UserPassword.Equals(m_UserPassword))
            {
                return false;
            }

            // Reached only when user name and password both match, including matching nulls.
            return true;
        }

        /// <summary>Gets or sets the UserName value.</summary>
        /// <value>User Name</value>
        public string UserName
        {
            get
            {
                return m_UserName;
            }
            set
            {
                m_UserName = value;
            }
        }

        /// <summary>Gets or sets the UserPassword value.</summary>
        /// <value>User Password</value>
        public string UserPassword
        {
            get
            {
                return m_UserPassword;
            }
            set
            {
                m_UserPassword = value;
            }
        }

    } // class OperatorInfo

} // DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS
