/*
 * Data model for the result of setting an application, made of a function version, a result and an
 * application registration, each of which may be null. Clone copies each part through that part's
 * own Clone, and Equals compares the parts one by one. The XML methods delegate to DataModelsBase
 * and narrow the returned type.
 */
using System;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ApplicationRegistrationNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetApplicationNS
{
    public class AppResExtSetApplication : DataModelsBase
    {
        private ApplicationRegistration m_ApplicationRegistration;

        private DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion m_FunctionVersion;

        private DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS.Result m_Result;

        /// <summary>
        /// Each present part is cloned; absent parts stay null in the copy.
        /// </summary>
        public AppResExtSetApplication Clone()
        {
            AppResExtSetApplication appResExtSetApplication = new AppResExtSetApplication();
            if (m_FunctionVersion != null)
            {
                appResExtSetApplication.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_Result != null)
            {
                appResExtSetApplication.Result = m_Result.Clone();
            }
            if (m_ApplicationRegistration != null)
            {
                appResExtSetApplication.ApplicationRegistration = m_ApplicationRegistration.Clone();
            }
            return appResExtSetApplication;
        }

        /// <summary>
        /// Two instances are equal when each of the three parts is null in both or equal by its own
        /// Equals. Checks run in the order FunctionVersion, Result, ApplicationRegistration, and
        /// the first difference returns false. A null argument returns false.
        /// </summary>
        public bool Equals(AppResExtSetApplication obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The null-presence test comes first so the value comparison below only runs when both
            // sides hold a part.
            if ((m_FunctionVersion == null && obj.FunctionVersion != null) || (m_FunctionVersion != null && obj.FunctionVersion == null))
            {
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
            if ((m_ApplicationRegistration == null && obj.ApplicationRegistration != null) || (m_ApplicationRegistration != null && obj.ApplicationRegistration == null))
            {
                return false;
            }
            if (m_ApplicationRegistration != null && obj.ApplicationRegistration != null && !obj.ApplicationRegistration.Equals(m_ApplicationRegistration))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The base result is cast to this type, so the cast fails if the base produces an object
        /// of another type.
        /// </summary>
        public AppResExtSetApplication XmlDeserialize(string s)
        {
            return (AppResExtSetApplication)base.XmlDeserialize(s);
        }

        /// <summary>
        /// The new XmlSerialize hides the base method but only forwards to it, so callers get the
        /// base serialization either way.
        /// </summary>
        public string XmlSerialize()
        {
            return base.XmlSerialize();
        }

        public ApplicationRegistration ApplicationRegistration
        {
            get
            {
                return m_ApplicationRegistration;
            }
            set
            {
                m_ApplicationRegistration = value;
            }
        }

        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS.FunctionVersion FunctionVersion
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

        public DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS.Result Result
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
    }
}
