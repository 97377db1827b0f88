/*
 * Holds three optional parts (a function version, operator information and an application
 * registration) and gives the whole object copy, value comparison and XML conversion. Clone and
 * Equals treat the three parts the same way: a part is handled only when it is set, and the work
 * for a set part is handed to that part's own Clone or Equals. XmlDeserialize and XmlSerialize
 * forward to DataModelsBase, and XmlDeserialize casts the base result back to this type.
 */
using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS
{
    public class AppReqExtDeleteApplication : CommonLibrary.IF.DataModelsBase
    {
        /// <summary>
        /// Builds a fresh instance and fills it through the property setters. A part that is null
        /// here stays null on the copy, because calling Clone on it would throw a
        /// NullReferenceException.
        /// </summary>
        public AppReqExtDeleteApplication Clone()
        {
            var clone = new AppReqExtDeleteApplication();

            if (this.m_FunctionVersion != null)
            {
                clone.FunctionVersion = this.m_FunctionVersion.Clone();
            }

            if (this.m_OperatorInfo != null)
            {
                clone.OperatorInfo = this.m_OperatorInfo.Clone();
            }

            if (this.m_ApplicationRegistration != null)
            {
                clone.ApplicationRegistration = this.m_ApplicationRegistration.Clone();

            }
            return clone;
        }

        /// <summary>
        /// This is an overload taking this type, not an override of Equals(object). It returns true
        /// only when each part is either null on both sides or equal by that part's own Equals. For
        /// example, FunctionVersion null on both sides with the other parts equal gives true, while
        /// FunctionVersion null on one side only gives false.
        /// </summary>
        public bool Equals(AppReqExtDeleteApplication obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exactly one side null means unequal, while both null lets this part count as a match
            // and moves on to the next.
            if ((this.m_FunctionVersion == null) && (obj.FunctionVersion != null)
                || (this.m_FunctionVersion != null) && (obj.FunctionVersion == null))
            {
                return false;
            }
            if ((this.m_FunctionVersion != null) && (obj.FunctionVersion != null))
            {
                // The call runs on the argument's part with this object's part as its parameter,
                // so the Equals of the argument's part type decides.
                if (!obj.FunctionVersion.Equals(this.m_FunctionVersion))
                {
                    return false;
                }
            }
            if ((this.m_OperatorInfo == null) && (obj.OperatorInfo != null)
                || (this.m_OperatorInfo != null) && (obj.OperatorInfo == null))
            {
                return false;
            }
            if ((this.m_OperatorInfo != null) && (obj.OperatorInfo != null))
            {
                if (!obj.OperatorInfo.Equals(this.m_OperatorInfo))
                {
                    return false;
                }
            }
            if ((this.m_ApplicationRegistration == null) && (obj.ApplicationRegistration != null)
                || (this.m_ApplicationRegistration != null) && (obj.ApplicationRegistration == null))
            {
                return false;
            }
            if ((this.m_ApplicationRegistration != null) && (obj.ApplicationRegistration != null))
            {
                if (!obj.ApplicationRegistration.Equals(this.m_ApplicationRegistration))
                {
                    return false;
                }
            }
            return true;
        }

        #region DataModelsBase メンバ

        /// <summary>
        /// Hides the base method rather than overriding it, so a caller holding a DataModelsBase
        /// reference gets the base version. The cast throws InvalidCastException if the base
        /// returns a non-null object of another type.
        /// </summary>
        public new AppReqExtDeleteApplication XmlDeserialize(string s)
        {
            return (AppReqExtDeleteApplication)(base.XmlDeserialize(s));
        }

        /// <summary>
        /// Also hides the base method and returns exactly what the base returns, so the two calls
        /// give the same string.
        /// </summary>
        public new string XmlSerialize()
        {
            return base.XmlSerialize();
        }

        #endregion

        /// <summary>
        /// Any of these may be null, and Clone and Equals both accept null in each of them.
        /// </summary>
        private ApplicationRegistration m_ApplicationRegistration;
        private Common.FunctionVersionNS.FunctionVersion m_FunctionVersion;
        private OperatorInfo m_OperatorInfo;

        public ApplicationRegistration ApplicationRegistration
        {
            get
            {
                return this.m_ApplicationRegistration;
            }
            set
            {
                this.m_ApplicationRegistration = value;
                return;
            }
        }

        public Common.FunctionVersionNS.FunctionVersion FunctionVersion
        {
            get
            {
                return this.m_FunctionVersion;
            }
            set
            {
                this.m_FunctionVersion = value;
                return;
            }
        }

        public OperatorInfo OperatorInfo
        {
            get
            {
                return this.m_OperatorInfo;
            }
            set
            {
                this.m_OperatorInfo = value;
                return;
            }
        }
    }
}
