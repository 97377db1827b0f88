/*
 * Holds the response data of an application delete operation as three optional child objects
 * (function version, result, application registration) and adds deep copy, member-by-member
 * comparison and XML round-tripping on top of DataModelsBase. Clone and Equals visit the children
 * in the same order and treat a missing child as a valid value rather than an error. The XML
 * methods hide the base members with new and only narrow or forward their results, so the real
 * serialization work lives in DataModelsBase.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtDeleteApplicationNS
{
    /// <summary>
    /// AppResExtDeleteApplication class
    /// </summary>
    public class AppResExtDeleteApplication : DataModelsBase
    {
        #region AppResExtDeleteApplication members

        /// <summary>
        /// AppResExtDeleteApplication.Clone methos
        /// </summary>
        /// <returns>return new instance of the AppResExtDeleteApplication class</returns>
        public AppResExtDeleteApplication Clone()
        {
            // Each non-null child is copied through its own Clone, so changes made to the clone's
            // children do not reach this instance; a null child is skipped and stays null on the
            // copy because the new instance starts with every field unset.
            AppResExtDeleteApplication clone = new AppResExtDeleteApplication();
            if (m_FunctionVersion != null)
            {
                clone.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_Result != null)
            {
                clone.Result = m_Result.Clone();
            }
            if (m_ApplicationRegistration != null)
            {
                clone.ApplicationRegistration = m_ApplicationRegistration.Clone();
            }
            return clone;
        }

        /// <summary>
        /// Confirm whether it is the same as an instance of a specified AppResExtDeleteApplication class.
        /// </summary>
        /// <param name="obj">Specify an instance of the AppResExtDeleteApplication class.</param>
        /// <returns>
        /// true : Same
        /// false : Otherwise
        /// </returns>
        public bool Equals(AppResExtDeleteApplication obj)
        {
            // This is an overload taking this exact type, not an override of Equals(object), so it
            // runs only when the argument's static type is AppResExtDeleteApplication; a null
            // argument gives false rather than an exception.
            if (obj == null)
            {
                return false;
            }
            else
            {
                // Each child goes through the same two tests: exactly one side null means unequal,
                // and with both present the child's own Equals decides; both null counts as a
                // match and moves on. For example, two responses with no FunctionVersion but
                // different Results fail at the Result test.
                if (m_FunctionVersion == null && obj.FunctionVersion != null
                || (m_FunctionVersion != null && obj.FunctionVersion == null))
                {
                    return false;
                }
                else if (m_FunctionVersion != null && obj.FunctionVersion != null
                && !obj.FunctionVersion.Equals(m_FunctionVersion))
                {
                    return false;
                }
                else
                {
                    // Result is only examined after FunctionVersion matched, so the first
                    // differing child ends the comparison and later children are never looked at.
                    if (m_Result == null && obj.Result != null
                        || (m_Result != null && obj.Result == null))
                    {
                        return false;
                    }
                    else if (m_Result != null && obj.Result != null
                        && !obj.Result.Equals(m_Result))
                    {
                        return false;
                    }
                    else
                    {
                        if (m_ApplicationRegistration == null && obj.ApplicationRegistration != null
                            || (m_ApplicationRegistration != null && obj.ApplicationRegistration == null))
                        {
                            return false;
                        }
                        else if (m_ApplicationRegistration != null && obj.ApplicationRegistration != null
                            && !obj.ApplicationRegistration.Equals(m_ApplicationRegistration))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Property. Deserialize
        /// </summary>
        /// <param name="s">XML</param>
        /// <returns> AppResExtDeleteApplication class</returns>
        public new AppResExtDeleteApplication XmlDeserialize(string s)
        {
            // The base method does the parsing; the cast narrows its result, so an object of an
            // unrelated type raises InvalidCastException here, while a null result passes through
            // as null.
            return (AppResExtDeleteApplication)base.XmlDeserialize(s);
        }

        /// <summary>
        /// Serialize
        /// </summary>
        /// <returns>XML</returns>
        public new string XmlSerialize()
        {
            // Forwards unchanged to the base serializer; because it is declared with new, a call
            // made through a DataModelsBase reference runs the base version directly.
            return base.XmlSerialize();
        }
        #endregion AppResExtDeleteApplication members

        #region private members

        private ApplicationRegistration m_ApplicationRegistration;

        private FunctionVersion m_FunctionVersion;

        private Result m_Result;

        #endregion private members

        #region public members
        /// <summary>
        /// Property. Gets or sets ApplicationRegistration.
        /// </summary>
        public ApplicationRegistration ApplicationRegistration
        {
            get
            {
                return this.m_ApplicationRegistration;
            }
            set
            {
                this.m_ApplicationRegistration = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets FunctionVersion.
        /// </summary>
        public FunctionVersion FunctionVersion
        {
            get
            {
                return this.m_FunctionVersion;
            }
            set
            {
                this.m_FunctionVersion = value;
            }
        }

        /// <summary>
        /// Property. Gets or sets Result.
        /// </summary>
        public Result Result
        {
            get
            {
                return this.m_Result;
            }
            set
            {
                this.m_Result = value;
            }
        }
        #endregion public members
    }
}
