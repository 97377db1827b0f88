using System.IO;
using System.Xml;
using DRADEVIO.OpenAPISDK.BaseLayer.AppRequest;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest
{
    /// <summary>
    /// What a DevReqHandler answers: the reply message (its root element names it, e.g. DevResXxx)
    /// and an optional attachment, sent back to the device as a SOAP (MIME) reply.
    /// </summary>
    public class DevResponse : AppResponse
    {
        /// <summary>Constructor</summary>
        public DevResponse()
        {
        }

        /// <summary>Constructor</summary>
        /// <param name="openAPIMessage">Reply message</param>
        /// <param name="attachStream">Attachment, or null</param>
        public DevResponse(XmlDocument openAPIMessage, Stream attachStream)
        {
            // Both are stored as given. The attachment stream is closed by
            // CallbackDevRequestObject.Dispose after the reply is built.
            OpenAPIMessage = openAPIMessage;
            AttachStream = attachStream;
        }
    }

    /// <summary>
    /// Outcome of running a callback: the handler's response and how the call ended.
    /// </summary>
    internal class DevResArg
    {
        /// <summary>How the callback ended</summary>
        public enum StatusType
        {
            /// <summary>The handler returned</summary>
            SUCCESS,
            /// <summary>The handler did not return within the callback timeout</summary>
            TIMEOUT,
            /// <summary>The handler threw</summary>
            EXCEPTIOIN
        }

        /// <summary>The handler's response (null for a report)</summary>
        public DevResponse Response { get; set; }

        /// <summary>How the callback ended</summary>
        public StatusType Status { get; set; } = StatusType.SUCCESS;
    }
}
