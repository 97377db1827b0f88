using System;
using System.Xml;
using System.Xml.Serialization;
namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    ///<summary>
    /// SupportVersionList 
    /// </summary>
    ///
    public class SupportVersionList
    {
        /// <summary>
        /// SupportVersion
        /// </summary>
        private SupportVersion[] m_SupportVersion;

        #region Accessor
        /// <summary>
        /// Number of support version lists
        /// </summary>
        /// <value>Number of support version lists</value>
        public string ArraySize
        {
            set { }
            get
            {
                if (m_SupportVersion == null)
                {
                    return "0";
                }
                else
                {

                    return m_SupportVersion.Length.ToString();
                }
            }
        }

        /// <summary>
        /// SupportVersion
        /// </summary>
        /// <value>SupportVersion</value>
        [XmlElement("SupportVersion")]
        public SupportVersion[] SupportVersion
        {
            set { m_SupportVersion = value; }
            get { return m_SupportVersion; }
        }
        #endregion

        #region CloneMethod

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>Object for copying all data to</returns>
        public SupportVersionList Clone()
        {
            SupportVersionList supportVersionListRet = new SupportVersionList();
            if (this.m_SupportVersion != null)
            {
                supportVersionListRet.SupportVersion = new SupportVersion[this.m_SupportVersion.Length];
                for (int i = 0; i < this.m_SupportVersion.Length; i++)
                {
                    if (m_SupportVersion[i] != null)
                    {
                        supportVersionListRet.SupportVersion[i] = this.m_SupportVersion[i].Clone();
                    }
                }
            } 
            return supportVersionListRet;
        }
        #endregion


        #region CompareMethod

        /// <summary>
        /// Comparison
        /// </summary>
        /// <param name="supportVersionListObj">Comparison object</param>
        /// <returns>
        /// true: when the values of all properties are same
        /// false: when the value of any property is different
        /// </returns>
        public bool Equals(SupportVersionList supportVersionListObj)
        {
            if (supportVersionListObj == null)
            {
                return false;
            }

            // Return false when converting parameter to another object is failed 
            SupportVersionList supportVersionListCom =
                supportVersionListObj as SupportVersionList;

            if (supportVersionListCom == null)
            {
                return false;
            }

            // When the array specified by either parameter is NULL

            if ((this.m_SupportVersion == null &&
                supportVersionListCom.SupportVersion != null) ||
                (this.m_SupportVersion != null &&
                supportVersionListCom.SupportVersion == null))
            {

                return false;
            }
            // When the arrays specified by both the parameters are not NULL

            if (this.m_SupportVersion != null &&
                supportVersionListCom.SupportVersion != null)
            {
                // When the number of elements of arrays are different
                if (this.m_SupportVersion.Length !=
                    supportVersionListCom.SupportVersion.Length)
                {

                    return false;
                }

                // Compare the elements with the same subscribe
                for (int i = 0; i < this.m_SupportVersion.Length; i++)
                {

                    // When either element is NULL
                    if ((this.m_SupportVersion[i] == null &&
                        supportVersionListCom.SupportVersion[i] != null) ||
                        (this.m_SupportVersion[i] != null &&
                        supportVersionListCom.SupportVersion[i] == null))
                    {

                        return false;
                    }
                    // When both the elements are not NULL
                    else if (
                        this.m_SupportVersion[i] != null &&
                        supportVersionListCom.SupportVersion[i] != null &&
                        supportVersionListCom.SupportVersion[i].Equals(this.m_SupportVersion[i]) == false)
                    {

                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// RemoveAt
        /// </summary>
        public void RemoveAt(int i)
        {
            if (m_SupportVersion != null && i >= 0 && i < this.m_SupportVersion.Length)
            {
                int j = 0;
                SupportVersion[] supportVersionTemp;
                supportVersionTemp = new SupportVersion[this.m_SupportVersion.Length - 1];
                for (int k = 0; k < this.m_SupportVersion.Length; k++)
                {
                    if (i != k)
                    {
                        if (this.m_SupportVersion[k] != null && j < supportVersionTemp.Length)
                        {
                            supportVersionTemp[j] = m_SupportVersion[k].Clone();
                        }
                        j++;
                    }
                }
                this.m_SupportVersion = supportVersionTemp;
            }
        }

        /// <summary>
        /// Add
        /// </summary>
        public int Add(SupportVersion parameter)
        {

            if (this.m_SupportVersion == null)
            {
                m_SupportVersion = new SupportVersion[0];
            }
            SupportVersion[] supportVersionTemp;
            supportVersionTemp =
                new SupportVersion[this.m_SupportVersion.Length + 1];
            for (int i = 0; i < this.m_SupportVersion.Length; i++)
            {

                if (this.m_SupportVersion[i] != null)
                {
                    supportVersionTemp[i] = m_SupportVersion[i].Clone();
                }
            }
            supportVersionTemp[this.m_SupportVersion.Length] = parameter.Clone();

            this.m_SupportVersion = supportVersionTemp;

            return this.m_SupportVersion.Length - 1;
        }
    }
}
