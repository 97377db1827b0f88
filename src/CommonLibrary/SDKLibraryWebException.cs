/*
 * A web failure raised as an invalid-operation error that can also carry the WebExceptionStatus
 * and the WebResponse of the failed request.
 */
using System;
using System.Net;
using System.Runtime.Serialization;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    [Serializable]
    public class SDKLibraryWebException : SDKLibraryInvalidOperationException
    {
        /// <summary>
        /// Stays UnknownError unless a constructor that takes a status is used; Response likewise
        /// stays null except with the four-argument constructor.
        /// </summary>
        private WebExceptionStatus m_Status = WebExceptionStatus.UnknownError;

        private WebResponse m_Response;

        public WebResponse Response
        {
            get
            {
                return this.m_Response;
            }
        }

        public WebExceptionStatus Status
        {
            get
            {
                return this.m_Status;
            }
        }

        public SDKLibraryWebException()
        {
        }

        public SDKLibraryWebException(string message) : base(message)
        {
        }

        /// <summary>
        /// Status and Response are not read from the serialization data here, so a deserialized
        /// instance reports UnknownError and a null Response.
        /// </summary>
        protected SDKLibraryWebException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public SDKLibraryWebException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public SDKLibraryWebException(string message, WebExceptionStatus status) : base(message)
        {
            this.m_Status = status;
        }

        public SDKLibraryWebException(string message, Exception innerException, WebExceptionStatus status, WebResponse response) : base(message, innerException)
        {
            this.m_Status = status;
            this.m_Response = response;
        }
    }
}
