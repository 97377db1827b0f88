/*
 * Holds a FunctionVersion, a Name and a No, with a copy method and a field-by-field comparison.
 * Clone and Equals each list all three fields, so a new field has to be added to both for copies
 * and comparisons to stay complete.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtGetApplicationListNS
{
    public class ApplicationRegistration
    {
        private DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion m_FunctionVersion;

        private string m_Name;

        private string m_No;

        /// <summary>
        /// FunctionVersion is copied through its own Clone rather than by reference, and a null
        /// FunctionVersion stays null. The two strings are shared, which does not tie the instances
        /// together because strings are immutable.
        /// </summary>
        public ApplicationRegistration Clone()
        {
            ApplicationRegistration applicationRegistration = new ApplicationRegistration();
            if (m_FunctionVersion != null)
            {
                applicationRegistration.FunctionVersion = m_FunctionVersion.Clone();
            }
            applicationRegistration.Name = m_Name;
            applicationRegistration.No = m_No;
            return applicationRegistration;
        }

        /// <summary>
        /// A null argument returns false before any field is read. Each field is then checked in
        /// the same way: two nulls match, exactly one null fails, and two non-null values are
        /// compared by calling the argument's Equals with this instance's value. Example: Name "A"
        /// against "A" and No null against null, with matching FunctionVersions, returns true; No
        /// "1" against null returns false at the No null check.
        /// </summary>
        public bool Equals(ApplicationRegistration obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((m_FunctionVersion == null && obj.FunctionVersion != null) || (m_FunctionVersion != null && obj.FunctionVersion == null))
            {
                return false;
            }
            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }
            if ((m_Name == null && obj.Name != null) || (m_Name != null && obj.Name == null))
            {
                return false;
            }
            if (m_Name != null && obj.Name != null && !obj.Name.Equals(m_Name))
            {
                return false;
            }
            if ((m_No == null && obj.No != null) || (m_No != null && obj.No == null))
            {
                return false;
            }
            if (m_No != null && obj.No != null && !obj.No.Equals(m_No))
            {
                return false;
            }
            return true;
        }

        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion FunctionVersion
        {
            get
            {
                return m_FunctionVersion;
            }
            set
            {
                m_FunctionVersion = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public string No
        {
            get
            {
                return m_No;
            }
            set
            {
                m_No = value;
            }
        }
    }
}
