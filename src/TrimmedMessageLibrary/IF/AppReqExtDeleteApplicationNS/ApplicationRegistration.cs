using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS
{
    /// <summary>
    /// ApplicationRegistration class
    /// </summary>
    public class ApplicationRegistration
    {
        #region ApplicationRegistration members

        /// <summary>
        /// ApplicationRegistration.Clone methos
        /// </summary>
        /// <returns>return new instance of the ApplicationRegistration class</returns>
        public ApplicationRegistration Clone()
        {
            // No is a string, so copying the reference is enough; the clone shares no mutable
            // state with this instance.
            ApplicationRegistration clone = new ApplicationRegistration();
            clone.No = m_No;
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified ApplicationRegistration class.
        /// </summary>
        /// <param name="obj">Specify an instance of the ApplicationRegistration class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(ApplicationRegistration obj)
        {
            // This overload takes ApplicationRegistration and does not override
            // Object.Equals(object). A null argument is never equal. Null No on both sides counts
            // as equal; null against an empty string does not. Non-null values compare ordinally
            // and case-sensitively.
            if (obj == null)
            {
                return false;
            }
            else
            {
                if (m_No == null && obj.No != null
                || (m_No != null && obj.No == null))
                {
                    return false;
                }
                else if (m_No != null && obj.No != null
                && !obj.No.Equals(m_No))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion ApplicationRegistration members

        #region private members

        /// <summary>
        /// This type is distinct from the ApplicationRegistration in AppResExtDeleteApplicationNS,
        /// although both carry only No.
        /// </summary>
        private string m_No;


        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets No.
        /// </summary>
        public string No
        {
            get
            {
                return this.m_No;
            }
            set
            {
                this.m_No = value;
            }
        }
        #endregion public members
    }
}
