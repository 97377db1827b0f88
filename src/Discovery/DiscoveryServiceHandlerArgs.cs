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
}
