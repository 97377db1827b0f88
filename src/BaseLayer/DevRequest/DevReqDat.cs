using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest
{
    /// <summary>
    /// One registration of DevReqManager: the callback for a message name,
    /// for one device or for all ("NOT_SELECT"), on a listening port.
    /// </summary>
    internal class DevReqDat
    {
        /// <summary>
        /// Nothing is null-checked. DevReqDatList reads DeviceInfo.IPAddress and parses it unless
        /// it is "NOT_SELECT", so both must be set. The properties are get-only, but the referenced
        /// DeviceNetDescription can still change.
        /// </summary>
        public DevReqDat(string messageName, object callback, DeviceNetDescription deviceInfo, int listenPort)
        {
            DevReqMessage = messageName;
            Callback = callback;
            DeviceInfo = deviceInfo;
            ListeningPort = listenPort;
        }

        /// <summary>Message name (the SOAP body's element name) the callback answers</summary>
        public string DevReqMessage { get; }

        /// <summary>DevReqHandler or DevRptHandler</summary>
        public object Callback { get; }

        /// <summary>The device the callback is for; its IPAddress is "NOT_SELECT" for every device</summary>
        public DeviceNetDescription DeviceInfo { get; }

        /// <summary>Listening port number</summary>
        public int ListeningPort { get; }
    }
}
