using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS
{
    ///<summary>
    /// Verison3Setting
    /// </summary>
    ///
    public class Verison3Setting
    {
        /// <summary>
        /// User name
        /// </summary>
        private string m_UserName;

        /// <summary>
        /// Context name
        /// </summary>
        private string m_ContextName;

        #region Accessor

        /// <summary>
        /// User name
        /// </summary>
        /// <value>User name</value>
        public string UserName
        {
            set { m_UserName = value; }
            get { return m_UserName; }
        }

        /// <summary>
        /// Context name
        /// </summary>
        /// <value>Context name</value>
        public string ContextName
        {
            set { m_ContextName = value; }
            get { return m_ContextName; }
        }
        #endregion

        #region CloneMethod

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>Object for copying all data to</returns>
        ///
        public Verison3Setting Clone()
        {
            Verison3Setting v3SettingRet = new Verison3Setting();
            v3SettingRet.UserName = this.m_UserName;
            v3SettingRet.ContextName = this.m_ContextName;

            return v3SettingRet;
        }
        #endregion


        #region CompareMethod

        /// <summary>
        /// Comparison 
        /// </summary>
        /// <param name="v3SettingObj">Comparison object</param>
        /// <returns>
        /// true: Values of all properties are same
        /// false: Values of any property are different
        /// </returns>
        ///
        public bool Equals(Verison3Setting v3SettingObj)
        {
            if (v3SettingObj == null)
            {
                return false;
            }

            if ((this.m_UserName == null && v3SettingObj.UserName != null) ||
                (this.m_UserName != null && v3SettingObj.UserName == null))
            {
                return false;
            }
            else if ((this.m_UserName != null &&
                v3SettingObj.UserName != null &&
                v3SettingObj.UserName.Equals(this.m_UserName) == false))
            {
                return false;
            }

            if ((this.m_ContextName == null && v3SettingObj.ContextName != null) ||
                (this.m_ContextName != null && v3SettingObj.ContextName == null))
            {
                return false;
            }
            else if ((this.m_ContextName != null &&
                v3SettingObj.ContextName != null &&
                v3SettingObj.ContextName.Equals(this.m_ContextName) == false))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
