/*
 * An argument error for the SDK library that can carry the name of the offending parameter and
 * adds that name to its message.
 */
using System;
using System.Runtime.Serialization;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    [Serializable]
    public class SDKLibraryArgumentException : SDKLibraryException
    {
        private string m_ParamName;

        public virtual string ParamName
        {
            get
            {
                return this.m_ParamName;
            }
        }

        /// <summary>
        /// When a non-empty parameter name is set, it goes on a new line after the base message.
        /// For example, a message with the name "id" reads as the message, a newline, then
        /// "Parameter name:id". A null or empty name leaves the message unchanged.
        /// </summary>
        public override string Message
        {
            get
            {
                string message = base.Message;
                if (this.m_ParamName != null && this.m_ParamName.Length != 0)
                {
                    return message + Environment.NewLine + "Parameter name:" + this.m_ParamName;
                }
                return message;
            }
        }

        public SDKLibraryArgumentException() : base("Value does not fall within the expected range.")
        {
        }

        public SDKLibraryArgumentException(string message) : base(message)
        {
        }

        /// <summary>
        /// Restores the parameter name from the value stored under the key ParamName in the
        /// serialization data.
        /// </summary>
        protected SDKLibraryArgumentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.m_ParamName = info.GetString("ParamName");
        }

        public SDKLibraryArgumentException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public SDKLibraryArgumentException(string message, string paramName) : base(message)
        {
            this.m_ParamName = paramName;
        }

        public SDKLibraryArgumentException(string message, string paramName, Exception innerException) : base(message, innerException)
        {
            this.m_ParamName = paramName;
        }
    }
}
