/*
 * Holds a login response made of a function version, a result and the operator's user name and
 * password. It adds typed copy, comparison and XML round-trip helpers on top of DataModelsBase.
 * Clone and Equals each visit the same three members and treat null as a value of its own. The XML
 * methods pass the whole object to the base class and only narrow the type it returns.
 */
using System;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLoginNS
{
    /// <summary>AppResExtLogin Class</summary>
    public class AppResExtLogin : DRADEVIO.OpenAPISDK.CommonLibrary.IF.DataModelsBase
    {
        /// <summary>FunctionVersion</summary>
        private FunctionVersion m_FunctionVersion;
        /// <summary>OperatorInfo of User name and Password</summary>
        private OperatorInfo m_OperatorInfo;
        /// <summary>Result</summary>
        private Result m_Result;

        /// <summary>Clone</summary>
        /// <returns> AppResExtLogin</returns>
        public AppResExtLogin Clone()
        {
            // Create the destination object
            AppResExtLogin c = new AppResExtLogin();

            // Copy the value of the member.
            if (m_FunctionVersion != null)
            {
                c.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_Result != null)
            {
                // Result is copied through its own Clone. When m_Result is null, the copy keeps a
                // null Result.
                c.Result = m_Result.Clone();
            }
            if (m_OperatorInfo != null)
            {
                // OperatorInfo.Clone copies UserName and UserPassword into a new OperatorInfo, so
                // editing the copy's credentials leaves this object's OperatorInfo untouched.
                c.OperatorInfo = m_OperatorInfo.Clone();
            }

            return c;
        }

        /// <summary>Equals</summary>
        /// <param name="obj">AppResExtLogin</param>
        /// <returns>true/false</returns>
        public bool Equals(AppResExtLogin obj)
        {
            // Check for NULL variables
            if (obj == null)
            {
                return false;
            }

            // Check for equals
            if ((m_FunctionVersion == null && obj.FunctionVersion != null) || (m_FunctionVersion != null && obj.FunctionVersion == null))
            {
                // Exactly one side lacks a FunctionVersion here. Two nulls count as a match and
                // fall through to the next member.
                return false;
            }
            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }

            if ((m_Result == null && obj.Result != null) || (m_Result != null && obj.Result == null))
            {
                return false;
            }
            if (m_Result != null && obj.Result != null && !obj.Result.Equals(m_Result))
            {
                return false;
            }

            if ((m_OperatorInfo == null && obj.OperatorInfo != null) || (m_OperatorInfo != null && obj.OperatorInfo == null))
            {
                // This uses the same null rule as the members above: a missing OperatorInfo on
                // only one side is a mismatch.
                return false;
            }
            // OperatorInfo.Equals compares UserName and then UserPassword. For each, null matches
            // only null, and otherwise the strings are compared ordinally and case-sensitively.
            // For example, the same name with passwords "abc" and "ABC" makes this return false.
            if (m_OperatorInfo != null && obj.OperatorInfo != null && !obj.OperatorInfo.Equals(m_OperatorInfo))
            {
                return false;
            }

            // This is an overload, not an override of object.Equals, so it is chosen only when the
            // argument's static type is AppResExtLogin.
            return true;
        }

        /// <summary>XmlDeserialize</summary>
        /// <param name="s">Data with xml string</param>
        /// <returns>AppResExtLogin</returns>
        public AppResExtLogin XmlDeserialize(string s)
        {
            // The base result is cast to AppResExtLogin. A null result stays null, while an object
            // of another type makes the cast throw InvalidCastException.
            return (AppResExtLogin)base.XmlDeserialize(s);
        }

		/// <summary>XmlSerialize</summary>
        /// <returns>Data with xml string</returns>
        public string XmlSerialize()
        {
			// Serialization of all members, including the credentials in OperatorInfo, is done by
			// DataModelsBase.
			return base.XmlSerialize();
        }

        /// <summary>Gets or sets the FunctionVersion value.</summary>
        /// <value>FunctionVersion</value>
        public FunctionVersion FunctionVersion
        {
            get
            {
                return m_FunctionVersion;
            }
            set
            {
                m_FunctionVersion = value;
            }
        }

        /// <summary>Gets or sets the OperatorInfo value.</summary>
        /// <value>OperatorInfo of User name and Password</value>
        public OperatorInfo OperatorInfo
        {
            get
            {
                return m_OperatorInfo;
            }
            set
            {
                m_OperatorInfo = value;
            }
        }

        /// <summary>Gets or sets the Result value.</summary>
        public Result Result
        {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }

    } // class AppResExtLogin

} // DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLoginNS
