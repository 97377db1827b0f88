using System;
using System.IO;
using System.Xml;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest
{
    /// <summary>
    /// What a DevReqHandler / DevRptHandler receives: the device and the message it sent.
    /// </summary>
    public class DevReqCallbackArg : EventArgs
    {
        /// <summary>The sending device (IPAddress is its address as seen by the server)</summary>
        public DeviceNetDescription DeviceInfo { get; internal set; }

        /// <summary>Handle of the socket the message came on</summary>
        public IntPtr SocketHandle { get; internal set; }

        /// <summary>Message name: the element name in the SOAP body, e.g. DevReqXxx / DevRptXxx</summary>
        public string OpenAPIMsgName { get; internal set; }

        /// <summary>The message: the SOAP body's content</summary>
        public XmlDocument OpenAPIMessage { get; internal set; }

        /// <summary>The whole SOAP envelope received (its Header carries version and credentials)</summary>
        public string SoapMessage { get; internal set; }

        /// <summary>The attachment of a MIME message, or null</summary>
        public Stream AttachStream { get; internal set; }
    }
}
