using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{
    /// <summary>
    /// Advertisement packet receive event handler
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">Event information</param>
    /// <returns>Processing result</returns>
    public delegate int ADVERTISE_CALLBACK(object sender, cEventArgs_Advertise e);

    /// <summary>
    /// ByeBye packet reception event handler
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">Event information</param>
    /// <returns>Processing result</returns>
    public delegate int BYEBYE_CALLBACK(object sender, cEventArgs_ByeBye e);

    /// <summary>
    /// Search response packet reception event handler
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">Event information</param>
    /// <returns>Processing result</returns>
    public delegate int SEARCH_CALLBACK(object sender, cEventArgs_Search e);

    /// <summary>
    /// Advertisement packet receive event information
    /// </summary>
    public class cEventArgs_Advertise : System.EventArgs
    {
        /// <summary>
        /// Device information (IP address, MAC address)
        /// </summary>
        public DeviceNetDescription deviceInfo;

        /// <summary>
        /// URI of the device description (LOCATION)
        /// </summary>
        public string DeviceDescriptionURI;
    }

    /// <summary>
    /// ByeBye packet reception event information
    /// </summary>
    public class cEventArgs_ByeBye : System.EventArgs
    {
        /// <summary>
        /// Device information (IP address, MAC address)
        /// </summary>
        public DeviceNetDescription deviceInfo;

        /// <summary>
        /// URI of the device description
        /// </summary>
        public string DeviceDescriptionURI;
    }
}
