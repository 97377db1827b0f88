/*
 * Signals that an SDK library operation cannot run in the object's current state. The
 * parameterless form uses a fixed English message, and the other constructors forward their
 * arguments to SDKLibraryException unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    [Serializable]
    public class SDKLibraryInvalidOperationException : SDKLibraryException
    {
        public SDKLibraryInvalidOperationException() : base("Operation is not valid due to the current state of the object.")
        {
        }

        public SDKLibraryInvalidOperationException(string message) : base(message)
        {
        }

        protected SDKLibraryInvalidOperationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public SDKLibraryInvalidOperationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
