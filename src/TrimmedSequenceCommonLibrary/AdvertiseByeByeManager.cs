/*
 * Wraps an AdvertiseByeBye receiver and re-raises its Advertise and ByeBye events to the manager's
 * own subscribers after tracing the device details each event carries. The constructor creates the
 * receiver and hooks both callbacks. InitCommonLibrarySetting validates the settings and builds
 * the log context that every later trace uses, so it should run before StartReceiveEventControl.
 * Start and stop calls pass straight through, and any exception they raise is turned into an
 * SDKLibraryException, logged as fatal and rethrown. Changing IsIPv6 or IsSiteLocal stops
 * reception first and leaves it stopped.
 */
using System;
using System.Reflection;
using DRADEVIO.OpenAPISDK.BaseLayer.Discovery;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.CommonLibrarySettingNS;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary
{
  /// <summary>
  /// アラート受信制御クラス
  /// </summary>
  public class AdvertiseByeByeManager
  {
    public event AdvertiseEventHandler EventAdvertise;
    public event ByeByeEventHandler EventByeBye;

    private AdvertiseByeBye m_AdvertiseByeBye;

    /// <summary>
    /// Log context shared by every trace in this class; it stays null until
    /// InitCommonLibrarySetting succeeds, so traces made before that, including the constructor's
    /// fatal trace, are given a null context.
    /// </summary>
    private MFPLogInfo m_MFPLogInfo;
   
    public AdvertiseByeByeManager()
    {
      try
      {
        m_AdvertiseByeBye = new AdvertiseByeBye();

        //コールバック設定
        //アラート受信結果番号Advertised受信
        m_AdvertiseByeBye.EventAdvertise += new AdvertiseEventHandler(OnEventAdvertise);
        //アラート受信結果番号ByeBye受信
        m_AdvertiseByeBye.EventByeBye += new ByeByeEventHandler(OnEventByeBye);
      }
      catch (Exception ex)
      {
        SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
        SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);
        
        throw libraryException;
      }
    }

    /// <summary>
    /// Sets the address family after the parameterless constructor has created the receiver and
    /// attached the handlers, so the receiver already exists here.
    /// </summary>
    public AdvertiseByeByeManager(bool isIPv6) : this()
    {
      m_AdvertiseByeBye.IsIPv6 = isIPv6;
    }

    public void InitCommonLibrarySetting(CommonLibrarySetting commonLibrarySetting)
    {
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

      // Only output levels 0 to 8 pass; for example 9 or -1 throws before any log context is
      // created.
      if (commonLibrarySetting.LogInfo.OutputType < 0 || commonLibrarySetting.LogInfo.OutputType > 8)
      {
        throw new SDKLibraryArgumentOutOfRangeException("commonLibrarySetting.OutputType");
      }

      try
      {
        m_MFPLogInfo = new MFPLogInfo(
          this,
          Assembly.GetExecutingAssembly().GetName().Name,
          "AdvertiseByeByeManager",
          commonLibrarySetting.LogInfo.OutputType,
          commonLibrarySetting.LogInfo.OutputFolder,
          commonLibrarySetting.LogInfo.MaxSize);

        SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);
        // Traces the whole settings object in its XML form once the context exists, so the log
        // records the configuration in effect.
        SDKTrace.Trace(commonLibrarySetting.XmlSerialize(), m_MFPLogInfo);
      }
      catch (Exception ex)
      {
        SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
        SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);

        throw libraryException;
      }
    }

    private void OnEventAdvertise(Object sender, AdvertiseEventArgs e)
    {
      SDKTrace.Trace("The EventAdvertise was received. ", m_MFPLogInfo);

      // With no subscriber the event is traced and dropped rather than forwarded.
      if (this.EventAdvertise == null)
      {
        SDKTrace.Trace("The response processing is not registered.", m_MFPLogInfo);
        return;
      }
      else if ((e != null) && (e.SearchDeviceInfo != null))
      {
        String log = "IPAddress is ";
        if (e.SearchDeviceInfo.IPAddress != null)
        {
          log += e.SearchDeviceInfo.IPAddress;
        }
        else
        {
          log += "null";
        }
        log += ". MacAddress is ";
        if (e.SearchDeviceInfo.MacAddress != null)
        {
          log += e.SearchDeviceInfo.MacAddress;
        }
        else
        {
          log += "null";
        }

        log += ". . DeviceDescriptionURI is ";
        if (e.DeviceDescriptionURI != null)
        {
          log += e.DeviceDescriptionURI;
        }
        else
        {
          log += "null";
        }

        SDKTrace.Trace(log + ". ", m_MFPLogInfo);
      }

      // Forwarded with this manager as sender even when e is null, since only the detail trace
      // depends on it.
      this.EventAdvertise(this, e);
    }

    private void OnEventByeBye(Object sender, ByeByeEventArgs e)
    {
      SDKTrace.Trace("The EventByeBye was received. ", m_MFPLogInfo);

      if (this.EventByeBye == null)
      {
        SDKTrace.Trace("The response processing is not registered. ", m_MFPLogInfo);
        return;
      }
      else if ((e != null) && (e.SearchDeviceInfo != null))
      {
        String log = "IPAddress is ";
        if (e.SearchDeviceInfo.IPAddress != null)
        {
          log += e.SearchDeviceInfo.IPAddress;
        }
        else
        {
          log += "null";
        }
        log += ". MacAddress is ";
        if (e.SearchDeviceInfo.MacAddress != null)
        {
          log += e.SearchDeviceInfo.MacAddress;
        }
        else
        {
          log += "null";
        }
        SDKTrace.Trace(log + ". ", m_MFPLogInfo);
      }

      this.EventByeBye(this, e);
    }

    public void StartReceiveEventControl()
    {
      SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);

      try
      {
        m_AdvertiseByeBye.StartReceiveEventControl();
      }
      catch (Exception ex)
      {
        SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
        SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);

        throw libraryException;
      }
    }

    public void StopReceiveEventControl()
    {
      SDKTrace.Trace("Call " + MethodBase.GetCurrentMethod().Name + " Method", m_MFPLogInfo);

      try
      {
        m_AdvertiseByeBye.StopReceiveEventControl();
      }
      catch (Exception ex)
      {
        SDKLibraryException libraryException = SDKLibraryExceptionHelper.GetSDKLibraryException(ex);
        SDKTrace.Fatal(libraryException.Message, m_MFPLogInfo);

        throw libraryException;
      }
    }

    public Boolean IsIPv6
    {
      get
      {
        return m_AdvertiseByeBye.IsIPv6;
      }
      set
      {
        // Reception is stopped before the flag changes and the setter does not restart it, so the
        // caller must call StartReceiveEventControl again to receive with the new address family.
        m_AdvertiseByeBye.StopReceiveEventControl();
        m_AdvertiseByeBye.IsIPv6 = value;
      }
    }

    public Boolean IsSiteLocal
    {
      get
      {
        return m_AdvertiseByeBye.IsSiteLocal;
      }
      set
      {
        // Same stop-then-set order as IsIPv6; reception stays stopped afterwards.
        m_AdvertiseByeBye.StopReceiveEventControl();
        m_AdvertiseByeBye.IsSiteLocal = value;
      }
    }
  }
}
