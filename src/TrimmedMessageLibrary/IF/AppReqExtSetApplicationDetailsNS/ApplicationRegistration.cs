/*
 * Carries one string, No, with a copy method and a value comparison in which two null values count
 * as equal.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS
{
    public class ApplicationRegistration
    {
        /// <summary>
        /// Copying the reference is enough, because .NET strings are immutable and neither object
        /// can change the other's No through it.
        /// </summary>
        public ApplicationRegistration Clone()
        {
            var clone = new ApplicationRegistration();
            clone.No = this.m_No;
            return clone;
        }

        public bool Equals(ApplicationRegistration obj)
        {
            if (obj == null)
            {
                return false;
            }
            if ((this.m_No == null) && (obj.No != null)
                || (this.m_No != null) && (obj.No == null))
            {
                return false;
            }
            if ((this.m_No != null) && (obj.No != null))
            {
                // string.Equals compares ordinally and case-sensitively, so "a1" and "A1" differ.
                if (!obj.No.Equals(this.m_No))
                {
                    return false;
                }
            }
            return true;
        }

        private string m_No;
        public string No

        {
            get
            {
                return this.m_No;
            }
            set
            {
                this.m_No = value;
                return;
            }
        }
    }
}
