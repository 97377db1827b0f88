using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS
{
    ///<summary>
    /// ApplicationRegistration
    /// </summary>
    ///
    public class ApplicationRegistration
    {
        /// <summary>
        /// No
        /// </summary>
        private string m_No;

        /// <summary>
        /// ID
        /// </summary>
        private string m_ID;

        #region Accessor

        /// <summary>
        /// No
        /// </summary>
        /// <value>No</value>
        public string No
        {
            set { m_No = value; }
            get { return m_No; }
        }

        /// <summary>
        /// ID
        /// </summary>
        /// <value>ID</value>
        public string ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }
        #endregion

        #region CloneMethod

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>Object for copying all data to</returns>
        public ApplicationRegistration Clone()
        {
            ApplicationRegistration applicationRegistrationRet = new ApplicationRegistration();
            applicationRegistrationRet.No = this.m_No;
            applicationRegistrationRet.ID = this.m_ID;
            return applicationRegistrationRet;
        }
        #endregion

        #region CompareMethod

        /// <summary>
        /// Comparison
        /// </summary>
        /// <param name="applicationRegistrationObj">Object for comparison</param>
        /// <returns>
        /// true: when all properties have same values
        /// false: when the value of any property is different
        /// </returns>
        public bool Equals(ApplicationRegistration applicationRegistrationObj)
        {
            if (applicationRegistrationObj == null)
            {
                return false;
            }

            if ((this.m_No == null && applicationRegistrationObj.No != null) ||
                (this.m_No != null && applicationRegistrationObj.No == null))
            {
                return false;
            }
            else if ((this.m_No != null &&
                applicationRegistrationObj.No != null &&
                applicationRegistrationObj.No.Equals(this.m_No) == false))
            {
                return false;
            }

            if ((this.m_ID == null && applicationRegistrationObj.ID != null) ||
                (this.m_ID != null && applicationRegistrationObj.ID == null))
            {
                return false;
            }
            else if ((this.m_ID != null &&
                applicationRegistrationObj.ID != null &&
                applicationRegistrationObj.ID.Equals(this.m_ID) == false))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
