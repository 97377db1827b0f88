/*
 * Signals an unauthorized operation in the SDK library. The parameterless form uses a fixed
 * English message, and the other constructors pass the message, inner exception or serialization
 * data straight to SDKLibraryException.
 */
using System;
using System.Runtime.Serialization;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    [Serializable]
    public class SDKLibraryUnauthorizedAccessException : SDKLibraryException
    {
        public SDKLibraryUnauthorizedAccessException() : base("Attempted to perform an unauthorized operation.")
        {
        }

        public SDKLibraryUnauthorizedAccessException(string message) : base(message)
        {
        }

        protected SDKLibraryUnauthorizedAccessException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public SDKLibraryUnauthorizedAccessException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
