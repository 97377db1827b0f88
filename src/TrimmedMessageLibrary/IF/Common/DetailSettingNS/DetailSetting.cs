using System;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS
{
    ///<summary>
    /// DetailSetting
    /// </summary>
    ///
    public class DetailSetting
    {
        /// <summary>
        /// Browser start-up parameter
        /// </summary>
        private BrowserLauncher m_BrowserLauncher;

        /// <summary>
        /// Browser information
        /// </summary>
        private BrowserInfo m_BrowserInfo;

        #region Accessor

        /// <summary>
        /// Browser start-up parameter
        /// </summary>
        /// <value>Browser start-up parameter</value>
        public BrowserLauncher BrowserLauncher
        {
            set { m_BrowserLauncher = value; }
            get { return m_BrowserLauncher; }
        }

        /// <summary>
        /// Browser information
        /// </summary>
        /// <value>Browser information</value>
        public BrowserInfo BrowserInfo
        {
            set { m_BrowserInfo = value; }
            get { return m_BrowserInfo; }
        }
        #endregion

        #region CloneMethod

        /// <summary>
        /// Clone method
        /// </summary>
        ///<returns>An object that copies all data</returns>
        public DetailSetting Clone()
        {
            DetailSetting detailSettingRet = new DetailSetting();
            if (this.m_BrowserLauncher != null)
            {
                detailSettingRet.BrowserLauncher = this.m_BrowserLauncher.Clone();
            }
            if (this.m_BrowserInfo != null)
            {
                detailSettingRet.BrowserInfo = this.m_BrowserInfo.Clone();
            } 

            return detailSettingRet;
        }
        #endregion


        #region CompareMethod

        /// <summary>
        /// Comparison
        /// </summary>
        /// <param name="detailSettingObj">Object for comparison</param>
        ///<returns>
        /// true: when the values of all properties are same
        /// false: when the value of each property is different
        /// </returns>
        public bool Equals(DetailSetting detailSettingObj)
        {
            if (detailSettingObj == null)
            {
                return false;
            }

            if ((this.m_BrowserLauncher == null && detailSettingObj.BrowserLauncher != null) ||
                (this.m_BrowserLauncher != null && detailSettingObj.BrowserLauncher == null))
            {
                return false;
            }
            else if ((this.m_BrowserLauncher != null &&
                detailSettingObj.BrowserLauncher != null &&
                detailSettingObj.BrowserLauncher.Equals(this.m_BrowserLauncher) == false))
            {
                return false;
            }

            if ((this.m_BrowserInfo == null && detailSettingObj.BrowserInfo != null) ||
                (this.m_BrowserInfo != null && detailSettingObj.BrowserInfo == null))
            {
                return false;
            }
            else if ((this.m_BrowserInfo != null &&
                detailSettingObj.BrowserInfo != null &&
                detailSettingObj.BrowserInfo.Equals(this.m_BrowserInfo) == false))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
