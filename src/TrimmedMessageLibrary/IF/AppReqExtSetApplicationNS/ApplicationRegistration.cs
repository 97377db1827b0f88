/*
 * Holds an application registration as a FunctionVersion object plus ID, Name and Node strings,
 * each with a read-write property. Clone builds a separate instance holding the same values, and
 * Equals compares two instances field by field, treating a null on both sides as a match.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS
{
    public class ApplicationRegistration
    {
        private DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion m_FunctionVersion;

        private string m_ID;

        private string m_Name;

        private string m_Node;

        /// <summary>
        /// FunctionVersion goes through its own Clone rather than being assigned, while the strings
        /// are assigned directly; a null FunctionVersion stays null on the copy.
        /// </summary>
        public ApplicationRegistration Clone()
        {
            ApplicationRegistration applicationRegistration = new ApplicationRegistration();
            if (m_FunctionVersion != null)
            {
                applicationRegistration.FunctionVersion = m_FunctionVersion.Clone();
            }
            applicationRegistration.ID = m_ID;
            applicationRegistration.Name = m_Name;
            applicationRegistration.Node = m_Node;
            return applicationRegistration;
        }

        /// <summary>
        /// This is an overload taking ApplicationRegistration, not an override of object.Equals, so
        /// a call through an object-typed reference falls back to reference equality.
        /// </summary>
        public bool Equals(ApplicationRegistration obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Every field gets the same two checks: a null on exactly one side means unequal, then
            // two non-null values are compared. For example, ID null on both sides passes, but ID
            // "A" against null fails.
            if ((m_FunctionVersion == null && obj.FunctionVersion != null) || (m_FunctionVersion != null && obj.FunctionVersion == null))
            {
                return false;
            }
            // Whether two FunctionVersion values match is left to that type's own Equals.
            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }
            if ((m_ID == null && obj.ID != null) || (m_ID != null && obj.ID == null))
            {
                return false;
            }
            // String.Equals compares ordinally and case-sensitively, so "a" and "A" differ.
            if (m_ID != null && obj.ID != null && !obj.ID.Equals(m_ID))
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
            if ((m_Node == null && obj.Node != null) || (m_Node != null && obj.Node == null))
            {
                return false;
            }
            if (m_Node != null && obj.Node != null && !obj.Node.Equals(m_Node))
            {
                return false;
            }
            // Reached only when all four fields match under those rules.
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

        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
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

        public string Node
        {
            get
            {
                return m_Node;
            }
            set
            {
                m_Node = value;
            }
        }
    }
}
