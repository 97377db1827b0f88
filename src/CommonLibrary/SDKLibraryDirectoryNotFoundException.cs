using System;
using System.Runtime.Serialization;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    /// <summary>
    /// Exception when a file path is not found
    /// </summary>
    public class SDKLibraryDirectoryNotFoundException : SDKLibraryIOException
    {

        /// <summary>
        /// Initializes a new instance of the SDKLibraryDirectoryNotFoundException class
        /// </summary>
        public SDKLibraryDirectoryNotFoundException()
            : base("Attempted to access a path that is not on the disk.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryDirectoryNotFoundException class
        /// </summary>
        /// <param name="message">error message</param>
        public SDKLibraryDirectoryNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryDirectoryNotFoundException class using serialized data
        /// </summary>
        /// <param name="info">Specifies serialization information</param>
        /// <param name="context">Specified transmission destination</param>
        protected SDKLibraryDirectoryNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryDirectoryNotFoundException class
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="innerException">inner exception</param>
        public SDKLibraryDirectoryNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
