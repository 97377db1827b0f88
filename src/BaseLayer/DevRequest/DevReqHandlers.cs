namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest
{
    /// <summary>
    /// Device communication completion notification event handler delegate
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">Event information</param>
    public delegate void DevRptHandler(object sender, DevReqCallbackArg e);

    /// <summary>
    /// Device request event handler delegate
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">Event information</param>
    /// <returns>Response information</returns>
    public delegate DevResponse DevReqHandler(object sender, DevReqCallbackArg e);
}
