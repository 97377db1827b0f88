using System.Runtime.Serialization;
using System.Security.Permissions;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    #region SDKLibraryProtocolViolationException class
    /// <summary>
    /// SDKLibraryProtocolViolationException class
    /// </summary>
    public class SDKLibraryProtocolViolationException : SDKLibraryInvalidOperationException
    {
        #region constructor SDKLibraryProtocolViolationException
        /// <summary>
        /// Initialize the SDKLibraryProtocolViolationException class instance.
        /// </summary>
        public SDKLibraryProtocolViolationException()
            : base()
        {
        }

        /// <summary>
        /// Initialize the SDKLibraryProtocolViolationException class instance.
        /// </summary>
        /// <param name="message">Message.</param>
        public SDKLibraryProtocolViolationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initialize the SDKLibraryProtocolViolationException class instance.
        /// </summary>
        protected SDKLibraryProtocolViolationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion constructor SDKLibraryProtocolViolationException
    }
    #endregion SDKLibraryProtocolViolationException class
}
