using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS
{
    /// <summary>
    /// ErrorInfo class
    /// </summary>
    public class ErrorInfo
    {
        #region ErrorInfo members

        /// <summary>
        /// ErrorInfo.Clone methos
        /// </summary>
        /// <returns>return new instance of the ErrorInfo class</returns>
        public ErrorInfo Clone()
        {
            // Both members are strings, so the clone shares no mutable state with this instance.
            ErrorInfo clone = new ErrorInfo();
            clone.Code = m_Code;
            clone.Description = m_Description;
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified ErrorInfo class.
        /// </summary>
        /// <param name="obj">Specify an instance of the ErrorInfo class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(ErrorInfo obj)
        {
            // A null argument is never equal. Code is compared before Description, and the first
            // difference returns false.
            if (obj == null)
            {
                return false;
            }
            else
            {
                // Null on both sides counts as equal; null against an empty string does not.
                // Non-null values compare ordinally and case-sensitively, so codes differing only
                // in letter case are unequal.
                if (m_Code == null && obj.Code != null
                || (m_Code != null && obj.Code == null))
                {
                    return false;
                }
                else if (m_Code != null && obj.Code != null
                && !obj.Code.Equals(m_Code))
                {
                    return false;
                }
                else
                {
                    // Description must match exactly as well, so two errors with the same Code but
                    // different text are unequal.
                    if (m_Description == null && obj.Description != null
                        || (m_Description != null && obj.Description == null))
                    {
                        return false;
                    }
                    else if (m_Description != null && obj.Description != null
                        && !obj.Description.Equals(m_Description))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion ErrorInfo members

        #region private members

        private string m_Code;

        private string m_Description;

        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets Code.
        /// </summary>
        public string Code
        {
            get
            {
                return this.m_Code;
            }
            set
            {
                this.m_Code = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets Description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.m_Description;
            }
            set
            {
                this.m_Description = value;
            }
        }
        #endregion public members
    }
}
