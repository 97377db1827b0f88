using System;
using System.Runtime.Serialization;


namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    /// <summary>
    /// Base class of the exceptions of the SDK library
    /// </summary>
    public class SDKLibraryException : Exception
    {

        /// <summary>
        /// Initializes a new instance of the SDKLibraryException class
        /// </summary>
        public SDKLibraryException()
            : base("Error in the application.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryException class
        /// </summary>
        /// <param name="message">error message</param>
        public SDKLibraryException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryException class using serialized data
        /// </summary>
        /// <param name="info">Specifies serialization information</param>
        /// <param name="context">Specified transmission destination</param>
        protected SDKLibraryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryException class
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="innerException">inner exception</param>
        public SDKLibraryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception when an I/O error occurs
    /// </summary>
    public class SDKLibraryIOException : SDKLibraryException
    {

        /// <summary>
        /// Initializes a new instance of the SDKLibraryIOException class
        /// </summary>
        public SDKLibraryIOException()
            : base("I/O error occurred.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryIOException class
        /// </summary>
        /// <param name="message">error message</param>
        public SDKLibraryIOException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryIOException class using serialized data
        /// </summary>
        /// <param name="info">Specifies serialization information</param>
        /// <param name="context">Specified transmission destination</param>
        protected SDKLibraryIOException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryIOException class
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="innerException">inner exception</param>
        public SDKLibraryIOException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception when a path or file name is longer than the system-defined maximum length
    /// </summary>
    public class SDKLibraryPathTooLongException : SDKLibraryIOException
    {

        /// <summary>
        /// Initializes a new instance of the SDKLibraryPathTooLongException class
        /// </summary>
        public SDKLibraryPathTooLongException()
            : base("The specified path, file name, or both are too long.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryPathTooLongException class
        /// </summary>
        /// <param name="message">error message</param>
        public SDKLibraryPathTooLongException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryPathTooLongException class using serialized data
        /// </summary>
        /// <param name="info">Specifies serialization information</param>
        /// <param name="context">Specified transmission destination</param>
        protected SDKLibraryPathTooLongException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryPathTooLongException class
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="innerException">inner exception</param>
        public SDKLibraryPathTooLongException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception when an argument is outside the range of valid values
    /// </summary>
    public class SDKLibraryArgumentOutOfRangeException : SDKLibraryArgumentException
    {
        /// <summary>
        /// Stays null when the exception is built from the paramName-only constructor.
        /// </summary>
        private object m_ActualValue;

        /// <summary>
        /// Gets the argument value that causes this exception
        /// </summary>
        public virtual object ActualValue
        {
            get { return m_ActualValue; }
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryArgumentOutOfRangeException class
        /// </summary>
        /// <param name="paramName">name of the parameter</param>
        public SDKLibraryArgumentOutOfRangeException(string paramName)
            : base("Specified argument was out of the range of valid values.", paramName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryArgumentOutOfRangeException class
        /// </summary>
        /// <param name="paramName">name of the parameter</param>
        /// <param name="actualValue">value of the argument</param>
        /// <param name="message">error message</param>
        public SDKLibraryArgumentOutOfRangeException(string paramName, object actualValue, string message)
            : base(message, paramName)
        {
            // Held by reference; the helper passes ArgumentOutOfRangeException.ActualValue through
            // unchanged.
            m_ActualValue = actualValue;
        }
    }

    /// <summary>
    /// Exception when there is insufficient memory to continue
    /// </summary>
    public class SDKLibraryOutOfMemoryException : SDKLibraryException
    {

        /// <summary>
        /// Initializes a new instance of the SDKLibraryOutOfMemoryException class
        /// </summary>
        public SDKLibraryOutOfMemoryException()
            : base("Insufficient memory to continue the execution of the program.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryOutOfMemoryException class
        /// </summary>
        /// <param name="message">error message</param>
        public SDKLibraryOutOfMemoryException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryOutOfMemoryException class using serialized data
        /// </summary>
        /// <param name="info">Specifies serialization information</param>
        /// <param name="context">Specified transmission destination</param>
        protected SDKLibraryOutOfMemoryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SDKLibraryOutOfMemoryException class
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name="innerException">inner exception</param>
        public SDKLibraryOutOfMemoryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Class to generate exceptions for OpenAPI
    /// </summary>
    public class SDKLibraryExceptionHelper
    {
        /// <summary>
        /// Get an exception object for OpenAPI
        /// </summary>
        /// <param name="ex">Specifies an exception</param>
        /// <returns>Error code class which corresponds to ex</returns>
        public static SDKLibraryException GetSDKLibraryException(Exception ex)
        {
            // A null input is not thrown here. It comes back as an SDKLibraryArgumentNullException
            // naming "ex".
            if (ex == null)
            {
                return new SDKLibraryArgumentNullException("ex");
            }

            // Every case either assigns newEx, returns early or throws, so newEx is never null
            // when Source and HelpLink are copied below.
            SDKLibraryException newEx = null;

            // Matches the exact simple type name, not the type hierarchy. A subclass such as
            // EndOfStreamException falls to the default case. ArgumentNullException and
            // ArgumentOutOfRangeException need their own cases because they do not match
            // "ArgumentException".
            switch (ex.GetType().Name)
            {
                case "ArgumentException":
                {
                    ArgumentException specificEx = (ArgumentException)ex;

                    // The original message is replaced with fixed text; only ParamName and the
                    // inner exception carry over.
                    newEx = new SDKLibraryArgumentException("Value does not fall within the expected range.",
                        specificEx.ParamName,
                        ex.InnerException);

                    break;
                }
                case "ArgumentNullException":
                {
                    ArgumentNullException specificEx = (ArgumentNullException )ex;

                    // Only ParamName carries over; the original message and inner exception are
                    // dropped.
                    newEx = new SDKLibraryArgumentNullException(specificEx.ParamName);

                    break;
                }
                case "ArgumentOutOfRangeException":
                {
                    ArgumentOutOfRangeException specificEx = (ArgumentOutOfRangeException)ex;

                    // ActualValue is kept, but the original message is replaced with fixed text
                    // and the inner exception is dropped.
                    newEx = new SDKLibraryArgumentOutOfRangeException(specificEx.ParamName,
                        specificEx.ActualValue,
                        "Specified argument was out of the range of valid values.");

                    break;
                }
                case "DirectoryNotFoundException":
                {
                    System.IO.DirectoryNotFoundException specificEx = (System.IO.DirectoryNotFoundException)ex;

                    newEx = new SDKLibraryDirectoryNotFoundException(ex.Message,
                        ex.InnerException);

                    break;
                }
                case "FileNotFoundException":
                {
                    System.IO.FileNotFoundException specificEx = (System.IO.FileNotFoundException)ex;
                    
                    // FileName is kept alongside a fixed message, so the original message text is
                    // lost.
                    newEx = new SDKLibraryFileNotFoundException("Unable to find the specified file.", 
                        specificEx.FileName, 
                        ex.InnerException);

                    break;
                }
                case "InvalidOperationException":
                {
                    InvalidOperationException specificEx = (InvalidOperationException)ex;

                    newEx = new SDKLibraryInvalidOperationException(specificEx.Message,
                        specificEx.InnerException);

                    break;
                }
                case "IOException":
                {
                    System.IO.IOException specificEx = (System.IO.IOException)ex;

                    // Only an exact IOException lands here; IOException subclasses not named in
                    // their own case go to the default.
                    newEx = new SDKLibraryIOException(specificEx.Message,
                        specificEx.InnerException);

                    break;
                }
                case "NotSupportedException":
                {
                    NotSupportedException specificEx = (NotSupportedException)ex;

                    newEx = new SDKLibraryNotSupportedException(specificEx.Message,
                        specificEx.InnerException);

                    break;
                }
                case "ObjectDisposedException":
                {
                    ObjectDisposedException specificEx = (ObjectDisposedException)ex;

                    // Only ObjectName carries over and the message is rebuilt from it; the
                    // original message and inner exception are dropped.
                    newEx = new SDKLibraryObjectDisposedException(specificEx.ObjectName);

                    break;
                }
                case "OutOfMemoryException":
                {
                    OutOfMemoryException specificEx = (OutOfMemoryException)ex;

                    newEx = new SDKLibraryOutOfMemoryException(specificEx.Message,
                        specificEx.InnerException);

                    break;
                }
                case "PathTooLongException":
                {
                    System.IO.PathTooLongException specificEx = (System.IO.PathTooLongException)ex;

                    newEx = new SDKLibraryPathTooLongException(specificEx.Message,
                        specificEx.InnerException);

                    break;
                }
                case "ProtocolViolationException":
                {
                    System.Net.ProtocolViolationException specificEx = (System.Net.ProtocolViolationException)ex;

                    // Only the message is passed; the inner exception is not carried over.
                    newEx = new SDKLibraryProtocolViolationException(specificEx.Message);

                    break;
                }
                case "SecurityException":
                {
                    System.Security.SecurityException specificEx = (System.Security.SecurityException)ex;

                    // PermissionType goes through the constructor. The granted set, refused set
                    // and permission state are copied as strings by the internal setters below.
                    SDKLibrarySecurityException resultEx = new SDKLibrarySecurityException(specificEx.Message,
                        specificEx.PermissionType);

                    resultEx.SetGrantedSet(specificEx.GrantedSet);
                    resultEx.SetRefusedSet(specificEx.RefusedSet);
                    resultEx.SetPermissionState(specificEx.PermissionState);

                    newEx = resultEx;

                    break;
                }
                case "SocketException":
                {
                    System.Net.Sockets.SocketException specificEx = (System.Net.Sockets.SocketException)ex;

                    // Only the error code is passed on; the original message and inner exception
                    // are not.
                    newEx = new SDKLibrarySocketException(specificEx.ErrorCode);

                    break;
                }
                case "UnauthorizedAccessException":
                {
                    UnauthorizedAccessException specificEx = (UnauthorizedAccessException)ex;
                    
                    newEx = new SDKLibraryUnauthorizedAccessException(specificEx.Message,
                        specificEx.InnerException);

                    break;
                }
                case "WebException":
                {
                    System.Net.WebException specificEx = (System.Net.WebException)ex;

                    // Status and the response object travel with the new exception, so the
                    // response stays reachable from it.
                    newEx = new SDKLibraryWebException(specificEx.Message,
                        specificEx.InnerException,
                        specificEx.Status,
                        specificEx.Response);

                    break;
                }
                case "XmlException":
                {
                    System.Xml.XmlException specificEx = (System.Xml.XmlException)ex;

                    // Line number and position are kept so the location in the XML is not lost.
                    newEx = new SDKLibraryXmlException(specificEx.Message,
                        specificEx.InnerException,
                        specificEx.LineNumber,
                        specificEx.LinePosition);
    
                    break;
                }
                case "SdkException":
                {
                    DRADEVIO.OpenAPISDK.Common.SdkException.SdkException sdk = (DRADEVIO.OpenAPISDK.Common.SdkException.SdkException)ex;
                    // An SdkException that wraps another exception is unwrapped, and the inner
                    // exception is mapped instead. Source and HelpLink then come from the inner
                    // one, because the early return skips the copy at the end. An SdkException
                    // with no inner exception becomes an invalid-operation exception with its
                    // message.
                    if (sdk.InnerException == null)
                    {
                        newEx = new SDKLibraryInvalidOperationException(sdk.Message);
                    }
                    else
                    {
                        return SDKLibraryExceptionHelper.GetSDKLibraryException(sdk.InnerException);
                    }
                    break;
                }

                // Exceptions already from this library are rethrown as they are, so for these
                // names the method never returns. A new SDKLibrary exception type must be listed
                // here, or the default case will wrap it again as a plain SDKLibraryException.
                case "SDKLibraryArgumentException":
                case "SDKLibraryArgumentNullException":
                case "SDKLibraryArgumentOutOfRangeException":
                case "SDKLibraryDirectoryNotFoundException":
                case "SDKLibraryException":
                case "SDKLibraryFileNotFoundException":
                case "SDKLibraryInvalidOperationException":
                case "SDKLibraryIOException":
                case "SDKLibraryNotSupportedException":
                case "SDKLibraryObjectDisposedException":
                case "SDKLibraryOutOfMemoryException":
                case "SDKLibraryPathTooLongException":
                case "SDKLibraryProtocolViolationException":
                case "SDKLibrarySecurityException":
                case "SDKLibrarySocketException":
                case "SDKLibraryUnauthorizedAccessException":
                case "SDKLibraryWebException":
                case "SDKLibraryXmlException":
                {
                    throw ex;
                }
                // Exception which is not defined
                default:
                {
                    // Any other type keeps only its message and inner exception, under the base
                    // SDKLibraryException type.
                    newEx = new SDKLibraryException(ex.Message,
                        ex.InnerException);
                    
                    break;
                }
            }

            // Done after the switch so that every case that reaches here keeps the original Source
            // and HelpLink.
            newEx.Source= ex.Source;
            newEx.HelpLink= ex.HelpLink;

            return newEx;
        }
    }
}
