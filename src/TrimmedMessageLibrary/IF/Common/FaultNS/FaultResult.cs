/*
 * Holds four text values describing a failed result (result information, the failing request,
 * details and a description) behind plain properties. Clone returns a new instance carrying the
 * same four strings, a full copy since strings are immutable. Equals checks ResultInfo,
 * FaultRequest, ErrorDetails and ErrorDescription in that order and returns false at the first
 * pair that differs, with two nulls counting as a match. Because Equals takes a FaultResult, a
 * call through an object-typed reference uses object.Equals instead.
 */
using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS
{
    ///<summary>
    /// FaultResult
    /// </summary>
    ///
    public class FaultResult
    {
        /// <summary>
        /// Result information
        /// </summary>
        private string m_ResultInfo;

        /// <summary>
        /// ErrorRequest
        /// </summary>
        private string m_FaultRequest;

        /// <summary>
        /// ErrorDetails
        /// </summary>
        private string m_ErrorDetails;

        /// <summary>
        /// ErrorDescription
        /// </summary>
        private string m_ErrorDescription;

        #region Accessor

        /// <summary>
        /// Result information
        /// </summary>
        /// <value>Result information</value>
        public string ResultInfo
        {
            // Any string, including null or empty, is stored without validation.
            set { m_ResultInfo = value; }
            get { return m_ResultInfo; }
        }

        /// <summary>
        /// ErrorRequest
        /// </summary>
        /// <value>ErrorRequest</value>
        public string FaultRequest
        {
            set { m_FaultRequest = value; }
            get { return m_FaultRequest; }
        }

        /// <summary>
        /// ErrorDetails
        /// </summary>
        /// <value>ErrorDetails</value>
        public string ErrorDetails
        {
            set { m_ErrorDetails = value; }
            get { return m_ErrorDetails; }
        }

        /// <summary>
        /// ErrorDescription
        /// </summary>
        /// <value>ErrorDescription</value>
        public string ErrorDescription
        {
            set { m_ErrorDescription = value; }
            get { return m_ErrorDescription; }
        }
        #endregion

        #region CloneMethod

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>Object for copying all data to</returns>
        public FaultResult Clone()
        {
            // There are no nested objects here, so no null checks are needed before copying.
            FaultResult faultResultRet = new FaultResult();
            faultResultRet.ResultInfo = this.m_ResultInfo;
            faultResultRet.FaultRequest = this.m_FaultRequest;
            faultResultRet.ErrorDetails = this.m_ErrorDetails;
            faultResultRet.ErrorDescription = this.m_ErrorDescription;
            return faultResultRet;
        }
        #endregion

        #region CompareMethod

        /// <summary>
        /// Compare values of properties of two objects
        /// </summary>
        /// <param name="faultResultObj">Comparison object</param>
        /// <returns>
        /// true: When the value of all properties is same
        /// false: When the value of any property is different
        /// </returns>
        public bool Equals(FaultResult faultResultObj)
        {
            // Checking the argument first keeps the later property reads from throwing
            // NullReferenceException.
            if (faultResultObj == null)
            {
                // Return false when parameter is null
                return false;
            }

            // Compare the value of each property
            if ((this.m_ResultInfo == null && faultResultObj.ResultInfo != null) ||
                (this.m_ResultInfo != null && faultResultObj.ResultInfo == null))
            {
                // Null against a value is a mismatch: this ResultInfo null and the other "OK"
                // returns false, while both null falls through to the next field.
                return false;
            }
            else if ((this.m_ResultInfo != null &&
                faultResultObj.ResultInfo != null &&
                faultResultObj.ResultInfo.Equals(this.m_ResultInfo) == false))
            {
                // With both values present, string.Equals compares ordinally and case-sensitively,
                // so "ok" and "OK" differ.
                return false;
            }

            if ((this.m_FaultRequest == null && faultResultObj.FaultRequest != null) ||
                (this.m_FaultRequest != null && faultResultObj.FaultRequest == null))
            {
                return false;
            }
            else if ((this.m_FaultRequest != null &&
                faultResultObj.FaultRequest != null &&
                faultResultObj.FaultRequest.Equals(this.m_FaultRequest) == false))
            {
                return false;
            }

            // An empty ErrorDetails and a null one are unequal, since only null reaches the first
            // branch.
            if ((this.m_ErrorDetails == null && faultResultObj.ErrorDetails != null) ||
                (this.m_ErrorDetails != null && faultResultObj.ErrorDetails == null))
            {
                return false;
            }
            else if ((this.m_ErrorDetails != null &&
                faultResultObj.ErrorDetails != null &&
                faultResultObj.ErrorDetails.Equals(this.m_ErrorDetails) == false))
            {
                return false;
            }

            // ErrorDescription is checked last, so a mismatch in any earlier field returns before
            // it is read.
            if ((this.m_ErrorDescription == null && faultResultObj.ErrorDescription != null) ||
                (this.m_ErrorDescription != null && faultResultObj.ErrorDescription == null))
            {
                return false;
            }
            else if ((this.m_ErrorDescription != null &&
                faultResultObj.ErrorDescription != null &&
                faultResultObj.ErrorDescription.Equals(this.m_ErrorDescription) == false))
            {
                return false;
            }
            // Reached only when each of the four pairs is equal or both null.
            return true;
        }
        #endregion
    }
}
