/*
 * Wraps a SearchDevice worker behind a public API that adds argument checks, logging and uniform
 * exception conversion. The constructor creates the worker and subscribes to its event,
 * InitCommonLibrarySetting then builds the log settings that every later trace call reads from
 * m_MFPLogInfo, and SearchDevice, SearchCancel and IsSearchRunning forward to the worker. Each
 * forwarding method converts a caught exception through SDKLibraryExceptionHelper, logs its
 * message as fatal and rethrows the converted exception. Worker events come back through
 * OnEventSearchDevice, which logs them and re-raises them to this class's own subscribers.
 */
using System;
using System.Reflection;
using System.Threading;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResultStatusNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary
{
    /// <summary>
    /// SearchDeviceManager class
    ///  </summary>
    public class SearchDeviceManager
    {
        #region private members

        /// <summary>
        /// Stays null until InitCommonLibrarySetting succeeds, so every trace made before that
        /// call, including those in the constructor, receives null as its log settings.
        /// </summary>
        private MFPLogInfo m_MFPLogInfo;

        private SearchDevice m_SearchDevice;

        #endregion private members

        #region EventSearchDevice members
        /// <summary>
        /// Event handler.
        /// </summary>
        public event SearchDeviceEventHandler EventSearchDevice;
        #endregion EventSearchDevice members

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public SearchDeviceManager()
            : base()
        {
            try
            {
                // Each manager hands its worker a new Mutex of its own, and the handler is
                // attached here, before any search can be started through this class.
                m_SearchDevice = new SearchDevice(new Mutex());
                m_SearchDevice.EventSearchDevice += new SearchDeviceEventHandler(OnEventSearchDevice);
            }
            catch (Exception ex)
            {
                // Whatever failed is converted to an SDKLibraryException before being logged and
                // thrown, so the exception leaving the constructor is the converted one, not the
                // original.
                SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
                throw libraryException;
            }
        }

        /// <summary>
        /// Initialize commonLibrarySetting.
        /// </summary>
        /// <param name="commonLibrarySetting">Device setting data.</param>
        public void InitCommonLibrarySetting(CommonLibrarySetting commonLibrarySetting)
        {
            // The checks run before anything is built, so a rejected call leaves any earlier
            // m_MFPLogInfo in place.
            if (commonLibrarySetting == null)
            {
                throw new SDKLibraryArgumentNullException("commonLibrarySetting");
            }
            if (commonLibrarySetting.LogInfo == null)
            {
                throw new SDKLibraryArgumentNullException("commonLibrarySetting.LogInfo");
            }
            if (commonLibrarySetting.LogInfo.OutputFolder == null)
            {
                throw new SDKLibraryArgumentNullException("commonLibrarySetting.LogInfo.OutputFolder");
            }
            // OutputType must lie within 0 through 8 inclusive; for example -1 or 9 is rejected,
            // while 8 is accepted.
            if (commonLibrarySetting.LogInfo.OutputType < 0
                || commonLibrarySetting.LogInfo.OutputType > 8)
            {
                throw new SDKLibraryArgumentOutOfRangeException("commonLibrarySetting.OutputType");
            }
            try
            {
                // The log settings record this assembly's name and the fixed "SearchDeviceManager"
                // label along with the caller's output type, folder and maximum size; the two
                // traces that follow already use these new settings.
                m_MFPLogInfo = new MFPLogInfo(this, Assembly.GetExecutingAssembly().GetName().Name, "SearchDeviceManager",
                    commonLibrarySetting.LogInfo.OutputType, commonLibrarySetting.LogInfo.OutputFolder, commonLibrarySetting.LogInfo.MaxSize);
                SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
                SDKTrace.Trace(commonLibrarySetting.XmlSerialize(), m_MFPLogInfo);
            }
            catch (Exception ex)
            {
                SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
                throw libraryException;
            }
        }

        /// <summary>
        /// Determine if Search is running.
        /// </summary>
        /// <returns>
        /// true : Running Search
        /// false : Not running Search
        /// </returns>
        public bool IsSearchRunning()
        {
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            try
            {
                return m_SearchDevice.IsSearchRunning();
            }
            catch (Exception ex)
            {
                SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
                throw libraryException;
            }
        }

        /// <summary>
        /// Event processing that occurs.
        /// </summary>
        private void OnEventSearchDevice(object sender, SearchDeviceEventArgs e)
        {
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            // With no subscriber the event is logged and dropped, so a caller that subscribes only
            // after a search has begun misses any events raised before that.
            if (this.EventSearchDevice == null)
            {
                SDKTrace.Trace("The response processing is not registered.", m_MFPLogInfo);
                return;
            }

            if (e != null)
            {
                // An end notice is logged only as the end; otherwise, when device info is present,
                // its IPAddress and MacAddress are logged, each written as "null" when missing,
                // giving for example "IPAddress is null. MacAddress is null. ".
                if (e.EndFlg)
                {
                    SDKTrace.Trace("Search Ended.", m_MFPLogInfo);
                }
                else
                {
                    if (e.SearchDeviceInfo != null)
                    {
                        string logstring = "IPAddress is ";
                        if (e.SearchDeviceInfo.IPAddress != null)
                        {
                            logstring = logstring + e.SearchDeviceInfo.IPAddress;
                        }
                        else
                        {
                            logstring = logstring + "null";
                        }
                        logstring = logstring + ". MacAddress is ";
                        if (e.SearchDeviceInfo.MacAddress != null)
                        {
                            logstring = logstring + e.SearchDeviceInfo.MacAddress;
                        }
                        else
                        {
                            logstring = logstring + "null";
                        }
                        SDKTrace.Trace(logstring + ". ", m_MFPLogInfo);
                    }
                }
            }
            // The event is forwarded with this manager as sender instead of the worker, and a null
            // e is passed on unchanged.
            this.EventSearchDevice(this, e);
        }

        /// <summary>
        /// SearchCancel
        /// </summary>
        public void SearchCancel()
        {
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);

            try
            {
                // Cancellation is left entirely to the worker; this method adds only tracing and
                // exception conversion.
                m_SearchDevice.SearchCancel();
            }
            catch (Exception ex)
            {
                SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
                throw libraryException;
            }
        }

        /// <summary>
        /// SearchDevice.
        /// </summary>
        /// <param name="searchDeviceSetting">SearchDeviceSetting.</param>
        /// <returns>ResultStatus.</returns>
        public ResultStatus SearchDevice(SearchDeviceSetting searchDeviceSetting)
        {
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            // A null setting is rejected before the try, so this exception is thrown as is and
            // logged with Trace rather than converted and logged as fatal.
            if (searchDeviceSetting == null)
            {
                SDKLibraryArgumentNullException argumentNullException = new SDKLibraryArgumentNullException("searchDeviceSetting");
                SDKTrace.Trace(argumentNullException.Message, m_MFPLogInfo);
                throw argumentNullException;
            }
            SDKTrace.Trace(searchDeviceSetting.XmlSerialize(), m_MFPLogInfo);
            try
            {
                // The worker's result status is serialized into the log and then returned to the
                // caller unchanged.
                ResultStatus resultStatus = m_SearchDevice.Search(searchDeviceSetting);
                SDKTrace.Trace(resultStatus.XmlSerialize(), m_MFPLogInfo);
                return resultStatus;
            }
            catch (Exception ex)
            {
                SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
                throw libraryException;
            }
        }
        #endregion constructor
    }
}
