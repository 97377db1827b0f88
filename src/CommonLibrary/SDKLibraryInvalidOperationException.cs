using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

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
