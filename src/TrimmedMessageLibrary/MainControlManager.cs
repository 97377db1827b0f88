using System;
using System.Reflection;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AddressInfoNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtConfirmNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLogoutNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtConfirmNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtDeleteApplicationNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtGetApplicationListNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLoginNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLogoutNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetApplicationDetailsNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetApplicationNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetCustomApplicationSettingNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetIconNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary
{
    /// <summary>
    /// <para>
    /// [Alternative function]
    /// </para>
    /// <para>
    /// This class is alternative class. Please consider this class in unimplemented environment.
    /// </para>
    /// </summary>
    public class MainControlManager
    {
        /// <summary>
        /// This is null until InitDeviceCommunicationSetting succeeds. Every request method throws
        /// SDKLibraryInvalidOperationException while it is null.
        /// </summary>
        private AppReqManager m_AppReqManager;
        /// <summary>
        /// This holds the address and both settings. It is created by the private constructor, so
        /// it exists before any public constructor body runs.
        /// </summary>
        private Configuration m_Configuration;
        /// <summary>
        /// This is null until InitCommonLibrarySetting succeeds, yet it is passed to every trace
        /// call regardless.
        /// </summary>
        private MFPLogInfo m_MFPLogInfo;

        /// <summary>
        /// Create MainControlManager instance.
        /// </summary>
        private MainControlManager()
        {
            // Both public constructors chain here, so m_Configuration is never null when they set
            // AddressInfo. Being private, this constructor cannot create an instance without an
            // address.
            m_Configuration = new Configuration();
        }

        /// <summary>
        /// Create MainControlManager instance.
        /// </summary>
        /// <param name="addressInfo">
        /// Address information of target device.
        /// */[Device setting]*/
        /// </param>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AddressInfoNS.AddressInfo</para>
        /// <para>Name:addressInfo</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:System.String</para>
        /// <para>Name:addressInfo.IPAddress</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        public MainControlManager(AddressInfo addressInfo) : this()
        {
            if (addressInfo == null)
            {
                throw new SDKLibraryArgumentNullException("addressInfo");
            }
            // Only null is rejected; an empty IPAddress string is accepted.
            if (addressInfo.IPAddress == null)
            {
                throw new SDKLibraryArgumentNullException("addressInfo.IPAddress");
            }
            // The caller's instance is stored as given. The AddressInfo getter hands out its Clone
            // result instead.
            m_Configuration.AddressInfo = addressInfo;
        }

        /// <summary>
        /// Create MainControlManager instance.
        /// </summary>
        /// <param name="ipAddress">
        /// IP address of the device.
        /// </param>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:System.String</para>
        /// <para>Name:address</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        public MainControlManager(string ipAddress) : this()
        {
            // The string is checked for null only; an empty string passes.
            if (ipAddress == null)
            {
                throw new SDKLibraryArgumentNullException("address");
            }

            // A new AddressInfo is built with only IPAddress set; its other members keep the
            // defaults AddressInfo gives them.
            m_Configuration.AddressInfo = new AddressInfo();
            m_Configuration.AddressInfo.IPAddress = ipAddress;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Confirm to install the application whether it is possible to install the application to a target device and whether there will be an overwrite.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtConfirmNS.AppReqExtConfirm</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtConfirm(AppReqExtConfirm inputData, ref TrimmedMessageLibrary.IF.AppResExtConfirmNS.AppResExtConfirm outputData)
        {
            // The call is traced before any check, so it is logged even when it then fails.
            // m_MFPLogInfo is null until InitCommonLibrarySetting succeeds.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            // The initialization check runs before the argument checks. An instance without
            // InitDeviceCommunicationSetting therefore reports SDKLibraryInvalidOperationException
            // even when inputData is null.
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            // This runs after the null check on inputData and outside the try. An exception while
            // serializing reaches the caller unconverted and without a Fatal trace.
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            // This method alone checks the members of inputData. FunctionVersion must be non-null
            // before its four string members are read.
            if (inputData.FunctionVersion == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData.FunctionVersion");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            // Each string is checked for null only, so empty strings pass.
            if (inputData.FunctionVersion.ApplicationType == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData.FunctionVersion.ApplicationType");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData.FunctionVersion.Major == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData.FunctionVersion.Major");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData.FunctionVersion.Minor == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData.FunctionVersion.Minor");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData.FunctionVersion.Special == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData.FunctionVersion.Special");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            // Item is required as well; a null Item is rejected before any request reaches the
            // manager.
            if (inputData.Item == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData.Item");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            StatusInfo ret;
            try
            {
                // outputData is passed by reference, so the manager may replace the caller's
                // object. The caller keeps whatever is left there even if an exception follows.
                ret = m_AppReqManager.AppReqExtConfirm(inputData, ref outputData);

                // Tracing ret inside the try means a null ret ends as an SDK exception from the
                // catch block, not a raw NullReferenceException.
                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                // outputData is traced only when TotalStatus is exactly the string "1". Any other
                // value, null included, skips that trace.
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                // Every exception in the try, including ones raised while tracing, is turned into
                // an SDKLibraryException, logged as Fatal and thrown. Callers see only the
                // helper's result.
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            // ret is always assigned here because the catch block never falls through.
            return ret;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Delete the application from the device.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtDeleteApplicationNS.AppReqExtDeleteApplication</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtDeleteApplication(AppReqExtDeleteApplication inputData, ref TrimmedMessageLibrary.IF.AppResExtDeleteApplicationNS.AppResExtDeleteApplication outputData)
        {
            // This follows the same sequence as AppReqExtConfirm, but only inputData itself is
            // checked. Its members go to the request manager without checks here.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            StatusInfo ret;
            try
            {
                ret = m_AppReqManager.AppReqExtDeleteApplication(inputData, ref outputData);

                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            return ret;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Obtain the application list which is contained in the device.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtGetApplicationListNS.AppReqExtGetApplicationList</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtGetApplicationList(AppReqExtGetApplicationList inputData, ref TrimmedMessageLibrary.IF.AppResExtGetApplicationListNS.AppResExtGetApplicationList outputData)
        {
            // This follows the same sequence as AppReqExtDeleteApplication; only inputData itself
            // is checked for null.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            StatusInfo ret;
            try
            {
                ret = m_AppReqManager.AppReqExtGetApplicationList(inputData, ref outputData);

                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            return ret;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Execute login of a user.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLoginNS.AppReqExtLogin</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtLogin(AppReqExtLogin inputData, ref TrimmedMessageLibrary.IF.AppResExtLoginNS.AppResExtLogin outputData)
        {
            // This follows the same sequence as AppReqExtDeleteApplication; only inputData itself
            // is checked for null.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            StatusInfo ret;
            try
            {
                ret = m_AppReqManager.AppReqExtLogin(inputData, ref outputData);

                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            return ret;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Execute logout of a user.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLogoutNS.AppReqExtLogout</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtLogout(AppReqExtLogout inputData, ref TrimmedMessageLibrary.IF.AppResExtLogoutNS.AppResExtLogout outputData)
        {
            // This follows the same sequence as AppReqExtDeleteApplication; only inputData itself
            // is checked for null.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            StatusInfo ret;
            try
            {
                ret = m_AppReqManager.AppReqExtLogout(inputData, ref outputData);

                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            return ret;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Install the application to a target device.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationNS.AppReqExtSetApplication</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtSetApplication(AppReqExtSetApplication inputData, ref TrimmedMessageLibrary.IF.AppResExtSetApplicationNS.AppResExtSetApplication outputData)
        {
            // This follows the same sequence as AppReqExtDeleteApplication; only inputData itself
            // is checked for null.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            StatusInfo ret;
            try
            {
                ret = m_AppReqManager.AppReqExtSetApplication(inputData, ref outputData);

                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            return ret;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Install the application to a target device.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS.AppReqExtSetApplicationDetails</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtSetApplicationDetails(AppReqExtSetApplicationDetails inputData, ref TrimmedMessageLibrary.IF.AppResExtSetApplicationDetailsNS.AppResExtSetApplicationDetails outputData)
        {
            // This follows the same sequence as AppReqExtDeleteApplication; only inputData itself
            // is checked for null.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            StatusInfo ret;
            try
            {
                ret = m_AppReqManager.AppReqExtSetApplicationDetails(inputData, ref outputData);

                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            return ret;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Update the setting of the application for customization.
        /// </para>
        /// <para>
        /// Establish the custom application for which it was ready to be used.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS.AppReqExtSetCustomApplicationSetting</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtSetCustomApplicationSetting(AppReqExtSetCustomApplicationSetting inputData, ref TrimmedMessageLibrary.IF.AppResExtSetCustomApplicationSettingNS.AppResExtSetCustomApplicationSetting outputData)
        {
            // This follows the same sequence as AppReqExtDeleteApplication; only inputData itself
            // is checked for null.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            StatusInfo ret;
            try
            {
                ret = m_AppReqManager.AppReqExtSetCustomApplicationSetting(inputData, ref outputData);

                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            return ret;
        }

        /// <summary>
        /// <para>
        /// [Alternative function]
        /// </para>
        /// <para>
        /// Alter the icon of the application which it was registered at the device, and it is displayed on the screen A standby screen or press an appli button.
        /// </para>
        /// </summary>
        /// <param name="inputData">
        /// <para>[Required]</para>
        /// <para>Input parameter.</para>
        /// </param>
        /// <param name="outputData">
        /// <para>[Required]</para>
        /// <para>Output parameter.</para>
        /// </param>
        /// <returns>
        /// Total status of request.
        /// </returns>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS.AppReqExtSetIcon</para>
        /// <para>Name:inputData</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryInvalidOperationException">
        /// InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.
        /// </exception>
        public StatusInfo AppReqExtSetIcon(AppReqExtSetIcon inputData, ref TrimmedMessageLibrary.IF.AppResExtSetIconNS.AppResExtSetIcon outputData)
        {
            // This follows the same sequence as AppReqExtDeleteApplication; only inputData itself
            // is checked for null.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            if (m_AppReqManager == null)
            {
                SDKLibraryInvalidOperationException ex = new SDKLibraryInvalidOperationException("InitDeviceCommunicationSetting method is not called. Call InitDeviceCommunicationSetting method before this method call.");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (inputData == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("inputData");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            SDKTrace.Trace(inputData.XmlSerialize(), m_MFPLogInfo);
            StatusInfo ret;
            try
            {
                ret = m_AppReqManager.AppReqExtSetIcon(inputData, ref outputData);

                SDKTrace.Trace(ret.XmlSerialize(), m_MFPLogInfo);
                if (ret.TotalStatus == "1")
                {
                    SDKTrace.Trace(outputData.XmlSerialize(), m_MFPLogInfo);
                }
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            return ret;
        }

        /// <summary>
        /// <para>
        /// Init common library setting.
        /// </para>
        /// <para>
        /// When you output log, this method call is required.
        /// </para>
        /// </summary>
        /// <param name="commonLibrarySetting">
        /// <para>[Required]</para>
        /// <para>Common library setting.</para>
        /// </param>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting</para>
        /// <para>Name:commonLibrarySetting</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS.CommonLibrarySetting</para>
        /// <para>Name:commonLibrarySetting.LogInfo</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:System.String</para>
        /// <para>Name:commonLibrarySetting.LogInfo.OutputFolder</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentOutOfRangeException">
        /// <para>Type:System.Int32</para>
        /// <para>Name:commonLibrarySetting.OutputType</para>
        /// <para>Valid value:0-8</para>
        /// </exception>
        public void InitCommonLibrarySetting(CommonLibrarySetting commonLibrarySetting)
        {
            // These checks throw without any trace, and m_MFPLogInfo may still be null at this
            // point.
            if (commonLibrarySetting == null)
            {
                throw new SDKLibraryArgumentNullException("commonLibrarySetting");
            }
            // The checks run from the outermost object inward, so each member is read only when
            // its parent is non-null.
            if (commonLibrarySetting.LogInfo == null)
            {
                throw new SDKLibraryArgumentNullException("commonLibrarySetting.LogInfo");
            }
            // Only null is rejected; an empty OutputFolder string passes.
            if (commonLibrarySetting.LogInfo.OutputFolder == null)
            {
                throw new SDKLibraryArgumentNullException("commonLibrarySetting.LogInfo.OutputFolder");
            }
            // OutputType must lie between 0 and 8 inclusive, so values such as -1 or 9 are
            // rejected. MaxSize is passed on with no check here.
            if (!(commonLibrarySetting.LogInfo.OutputType >= 0 && commonLibrarySetting.LogInfo.OutputType <= 8))
            {
                throw new SDKLibraryArgumentOutOfRangeException("commonLibrarySetting.OutputType");
            }
            try
            {
                // The log info is created before anything is traced, so this method's own trace
                // lines already use it. The IP address comes from m_Configuration.AddressInfo.
                // Every public constructor sets it with a non-null IPAddress, so it is not null
                // here.
                m_MFPLogInfo = new MFPLogInfo(this, Assembly.GetExecutingAssembly().GetName().Name, m_Configuration.AddressInfo.IPAddress, commonLibrarySetting.LogInfo.OutputType, commonLibrarySetting.LogInfo.OutputFolder, commonLibrarySetting.LogInfo.MaxSize);

                SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
                SDKTrace.Trace(commonLibrarySetting.XmlSerialize(), m_MFPLogInfo);

                // This is stored last. If creating the log info throws, both m_MFPLogInfo and the
                // stored CommonLibrarySetting keep their earlier values.
                m_Configuration.CommonLibrarySetting = commonLibrarySetting;
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                // m_MFPLogInfo here is the new instance if its creation succeeded. Otherwise it is
                // the one from an earlier call, or null.
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
        }

        /// <summary>
        /// <para>
        /// Init device communication setting.
        /// </para>
        /// <para>
        /// When you access a device, this method call is required.
        /// </para>
        /// </summary>
        /// <param name="deviceCommunicationSetting">
        /// <para>[Required]</para>
        /// <para>Device communication setting.</para>
        /// </param>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting</para>
        /// <para>Name:deviceCommunicationSetting</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting</para>
        /// <para>Name:deviceCommunicationSetting.FunctionVersionSetting</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting</para>
        /// <para>Name:deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:System.String</para>
        /// <para>Name:deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:System.String</para>
        /// <para>Name:deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Major</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:System.String</para>
        /// <para>Name:deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Minor</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        /// <exception cref="DRADEVIO.OpenAPISDK.CommonLibrary.SDKLibraryArgumentNullException">
        /// <para>Type:System.String</para>
        /// <para>Name:deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Special</para>
        /// <para>This parameter must not be null.</para>
        /// </exception>
        public void InitDeviceCommunicationSetting(DeviceCommunicationSetting deviceCommunicationSetting)
        {
            // m_MFPLogInfo is null until InitCommonLibrarySetting succeeds, so calling this method
            // first traces with a null log info.
            SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
            // The checks run from the outermost object inward, so each nested member is read only
            // when its parent is non-null.
            if (deviceCommunicationSetting == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("deviceCommunicationSetting");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (deviceCommunicationSetting.FunctionVersionSetting == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("deviceCommunicationSetting.FunctionVersionSetting");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            // Each FunctionVersion string is checked for null only; empty strings pass.
            if (deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Major == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Major");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Minor == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Minor");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            if (deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Special == null)
            {
                SDKLibraryArgumentNullException ex = new SDKLibraryArgumentNullException("deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Special");
                SDKTrace.Fatal(ex.Message, m_MFPLogInfo);
                throw ex;
            }
            // This runs only after every null check passes. It sits outside the try, so an
            // exception from serializing reaches the caller without conversion to an SDK
            // exception.
            SDKTrace.Trace(deviceCommunicationSetting.XmlSerialize(), m_MFPLogInfo);
            try
            {
                // AddressInfo here is the public property, so the IP address is read from its
                // Clone result rather than from the field. Each call builds a new manager and
                // replaces the one from any earlier call.
                m_AppReqManager = new AppReqManager(AddressInfo.IPAddress);
                // The request manager gets the common library setting held at this moment, which
                // is null if InitCommonLibrarySetting has not succeeded yet. A later
                // InitCommonLibrarySetting call updates only m_Configuration and not this manager.
                // To pass the setting on, call InitCommonLibrarySetting first, or call this method
                // again afterwards.
                m_AppReqManager.CommonLibrarySetting = m_Configuration.CommonLibrarySetting;
                // The same deviceCommunicationSetting instance given to the manager is also stored
                // in m_Configuration below.
                m_AppReqManager.DeviceCommunicationSetting = deviceCommunicationSetting;
            }
            catch (Exception ex)
            {
                SDKLibraryException sdkEx = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
                SDKTrace.Fatal(sdkEx.Message, m_MFPLogInfo);
                throw sdkEx;
            }
            // This is stored only after the manager was created and configured without an
            // exception. So the DeviceCommunicationSetting getter never reports a setting whose
            // setup threw.
            m_Configuration.DeviceCommunicationSetting = deviceCommunicationSetting;
        }

        /// <summary>
        /// Get address information of target device.
        /// </summary>
        public AddressInfo AddressInfo
        {
            get
            {
                // Every public constructor sets AddressInfo, so for instances built through them
                // this branch is always taken. The caller gets the Clone result, not the stored
                // instance.
                if (m_Configuration.AddressInfo != null)
                {
                    return m_Configuration.AddressInfo.Clone();
                }
                return null;
            }
        }

        /// <summary>
        /// Get common library setting.
        /// </summary>
        public CommonLibrarySetting CommonLibrarySetting
        {
            get
            {
                // This is null until InitCommonLibrarySetting succeeds; afterwards the caller gets
                // the Clone result, not the stored instance.
                if (m_Configuration.CommonLibrarySetting != null)
                {
                    return m_Configuration.CommonLibrarySetting.Clone();
                }
                return null;
            }
        }

        /// <summary>
        /// Get device communication setting.
        /// </summary>
        public DeviceCommunicationSetting DeviceCommunicationSetting
        {
            get
            {
                // This is null until InitDeviceCommunicationSetting succeeds; afterwards the
                // caller gets the Clone result, not the stored instance.
                if (m_Configuration.DeviceCommunicationSetting != null)
                {
                    return m_Configuration.DeviceCommunicationSetting.Clone();
                }
                return null;
            }
        }
    }
}
