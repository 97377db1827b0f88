using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtConfirmNS
{
    ///<summary>
    /// AppReqExtConfirm 
    /// </summary>
    ///
    public class AppReqExtConfirm : DataModelsBase
    {
        /// <summary>
        /// Function version\n
        /// Multiplicity 1..1
        /// </summary>
        private FunctionVersion m_FunctionVersion;

        /// <summary>
        /// Confirmation item
        /// </summary>
        private string m_Item;

        #region Accessor

        /// <summary>
        /// Function version
        /// </summary>
        /// <value>Function version</value>
        public FunctionVersion FunctionVersion
        {
            set { m_FunctionVersion = value; }
            get { return m_FunctionVersion; }
        }

        /// <summary>
        /// Confirmation item
        /// </summary>
        /// <value>Confirmation item</value>
        public string Item
        {
            set { m_Item = value; }
            get { return m_Item; }
        }
        #endregion

        #region CloneMethod

        ///<summary>
        /// Clone method
        ///</summary>
        public AppReqExtConfirm Clone()
        {
            AppReqExtConfirm appReqExtConfirmRet =
                new AppReqExtConfirm();

            if (this.m_FunctionVersion != null)
            {
                appReqExtConfirmRet.FunctionVersion = this.m_FunctionVersion.Clone();
            }  
            appReqExtConfirmRet.Item = this.m_Item;

            return appReqExtConfirmRet;
        }
        #endregion


        #region CompareMethod

        /// <summary>
        /// Comparison
        /// </summary>
        /// <param name="appReqExtConfirmObj">Comparison object</param>
        ///<returns>
        ///true: when the values of all properties are same
        /// false: when the value of each property are different
        ///</returns>
        public bool Equals(AppReqExtConfirm appReqExtConfirmObj)
        {
            if (appReqExtConfirmObj == null)
            {
                return false;
            }

            if ((this.m_FunctionVersion == null && appReqExtConfirmObj.FunctionVersion != null) ||
                (this.m_FunctionVersion != null && appReqExtConfirmObj.FunctionVersion == null))
            {
                return false;
            }
            else if ((this.m_FunctionVersion != null &&
                appReqExtConfirmObj.FunctionVersion != null &&
                appReqExtConfirmObj.FunctionVersion.Equals(this.m_FunctionVersion) == false))
            {
                return false;
            }

            if ((this.m_Item == null && appReqExtConfirmObj.Item != null) ||
                (this.m_Item != null && appReqExtConfirmObj.Item == null))
            {
                return false;
            }
            else if ((this.m_Item != null &&
                appReqExtConfirmObj.Item != null &&
                appReqExtConfirmObj.Item.Equals(this.m_Item) == false))
            {
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// XML deserialization method
        /// </summary>
        /// <param name="s">XML-formatted data</param>
        /// <returns>Deserialized data</returns>
        public new AppReqExtConfirm XmlDeserialize(string s)
        {
            return (AppReqExtConfirm)base.XmlDeserialize(s);
        }
        /// <summary>
        /// XML serialization method
        /// </summary>
        /// <returns>Serialized data</returns>
        public new string XmlSerialize()
        {
            return base.XmlSerialize();
        }
    }
}
