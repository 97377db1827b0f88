/*
 * Describes one application registration as six strings and a nested function version. Clone and
 * Equals both cover all seven members, so a new member has to be added to both to keep copies
 * equal to their source.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ApplicationRegistrationNS
{
    public class ApplicationRegistration
    {
        private string m_Entry;

        private string m_EntryShortCut;

        private DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion m_FunctionVersion;

        private string m_ID;

        private string m_Name;

        private string m_No;

        private string m_Node;

        /// <summary>
        /// Strings are immutable, so sharing them with the copy is enough. FunctionVersion is a
        /// mutable object and is cloned so the copy does not share it.
        /// </summary>
        public ApplicationRegistration Clone()
        {
            ApplicationRegistration applicationRegistration = new ApplicationRegistration();
            applicationRegistration.Name = m_Name;
            applicationRegistration.ID = m_ID;
            applicationRegistration.Node = m_Node;
            applicationRegistration.Entry = m_Entry;
            applicationRegistration.No = m_No;
            if (m_FunctionVersion != null)
            {
                applicationRegistration.FunctionVersion = m_FunctionVersion.Clone();
            }
            applicationRegistration.EntryShortCut = m_EntryShortCut;
            return applicationRegistration;
        }

        /// <summary>
        /// Members are compared in the order Name, ID, Node, Entry, No, FunctionVersion,
        /// EntryShortCut, and the first mismatch returns false. For each member, two nulls count as
        /// equal, and one null against a value counts as different. String.Equals(string) is
        /// ordinal and case-sensitive, so "Abc" and "abc" differ. A null argument returns false.
        /// </summary>
        public bool Equals(ApplicationRegistration obj)
        {
            if (obj == null)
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
            if ((m_ID == null && obj.ID != null) || (m_ID != null && obj.ID == null))
            {
                return false;
            }
            if (m_ID != null && obj.ID != null && !obj.ID.Equals(m_ID))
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
            if ((m_Entry == null && obj.Entry != null) || (m_Entry != null && obj.Entry == null))
            {
                return false;
            }
            if (m_Entry != null && obj.Entry != null && !obj.Entry.Equals(m_Entry))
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
            if ((m_FunctionVersion == null && obj.FunctionVersion != null) || (m_FunctionVersion != null && obj.FunctionVersion == null))
            {
                return false;
            }
            // FunctionVersion is compared through its own Equals, so its meaning of equality
            // applies here.
            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }
            if ((m_EntryShortCut == null && obj.EntryShortCut != null) || (m_EntryShortCut != null && obj.EntryShortCut == null))
            {
                return false;
            }
            if (m_EntryShortCut != null && obj.EntryShortCut != null && !obj.EntryShortCut.Equals(m_EntryShortCut))
            {
                return false;
            }
            return true;
        }

        public string Entry
        {
            get
            {
                return m_Entry;
            }
            set
            {
                m_Entry = value;
            }
        }

        public string EntryShortCut
        {
            get
            {
                return m_EntryShortCut;
            }
            set
            {
                m_EntryShortCut = value;
            }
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
