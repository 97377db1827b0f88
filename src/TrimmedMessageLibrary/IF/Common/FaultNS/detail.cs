using System;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS;
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS
{
    ///<summary>
    /// detail
    /// </summary>
    ///
    public class detail
    {
        /// <summary>
        /// Result information\n
        /// Multiplicity 1..1
        /// </summary>
        private FaultResult m_Result;

        #region Accessor

        /// <summary>
        /// Result information
        /// </summary>
        /// <value>Result information</value>
        public FaultResult Result
        {
            set { m_Result = value; }
            get { return m_Result; }
        }
        #endregion

        #region CloneMethod

        ///<summary>
        /// Clone method
        /// </summary>
        public detail Clone()
        {
            detail detailRet =
                new detail();

            if (this.m_Result != null)
            {
                detailRet.Result = this.m_Result.Clone();
            } 

            return detailRet;
        }
        #endregion


        #region CompareMethod
        /// <summary>
        /// Comparison
        /// </summary>
        /// <param name="detailObj">Object for comparison</param>
        /// <returns>
        /// true:All properties have same values
        /// false:The value of any property is different
        /// </returns>
        public bool Equals(detail detailObj)
        {
            if (detailObj == null)
            {
                return false;
            }

            if ((this.m_Result == null && detailObj.Result != null) ||
                (this.m_Result != null && detailObj.Result == null))
            {
                return false;
            }
            else if ((this.m_Result != null &&
                detailObj.Result != null &&
                detailObj.Result.Equals(this.m_Result) == false))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
