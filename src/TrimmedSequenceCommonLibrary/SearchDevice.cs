/*
 * Runs one device search at a time, in the background for protocol 1, and relays each found device
 * and a final end notice through EventSearchDevice. Search validates the settings, sets
 * m_ThreadFlg and queues a worker on the thread pool. The worker hooks SearchCallback onto an Upnp
 * instance and polls it until it stops, then in its finally block clears the flag and raises an
 * event with EndFlg true. SearchCancel only sets a flag that the worker reads on its next poll.
 * Results come back as ResultStatusInfo "1" when accepted, or "2" with an error code when
 * rejected.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using DRADEVIO.OpenAPISDK.BaseLayer.Discovery;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.ResultStatusNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceSettingNS;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary
{
  internal class SearchDevice
  {
    public event SearchDeviceEventHandler EventSearchDevice;

    private Mutex m_Mutex;
    
    /// <summary>
    /// True from an accepted Search until the worker's finally block; Search checks it to refuse
    /// overlapping searches.
    /// </summary>
    private bool m_ThreadFlg = false;
    
    private bool m_CancelFlg = false;

    public SearchDevice(Mutex mutex)
    {

      m_Mutex = mutex;
    }

    public bool IsSearchRunning()
    {
      return m_ThreadFlg;
    }

    public ResultStatus Search(SearchDeviceSetting searchDeviceSetting)
    {
      ResultStatus resultStatus = new ResultStatus();

      if (searchDeviceSetting == null)
      {
        resultStatus.ResultStatusInfo = "2";
        resultStatus.Error = new Error();
        resultStatus.Error.Code = "2";

        return resultStatus;
      }
      // A second call while a search runs is rejected with error code 1 instead of starting
      // another worker.
      if (m_ThreadFlg == true)
      {
        resultStatus.ResultStatusInfo = "2";
        resultStatus.Error = new Error();
        resultStatus.Error.Code = "1";

        return resultStatus;
      }

      // The cancel flag is reset for each new search, so a cancel sent to an earlier search does
      // not stop this one.
      m_ThreadFlg = true;
      m_CancelFlg = false;

      switch (searchDeviceSetting.Protocol)
      {
        case 1:
          if (searchDeviceSetting.UpnpSetting.IsIPv6 == false)
          {
            ThreadPool.QueueUserWorkItem(UpnpSearchThread, searchDeviceSetting.UpnpSetting);
          }
          else
          {

            if(Socket.OSSupportsIPv6 == false)
            {
              // The running flag is cleared before throwing, so a later Search is not refused as
              // already running.
              m_ThreadFlg = false;
              throw new SDKLibraryException("IPv6 is not supported. ");
            }

            ThreadPool.QueueUserWorkItem(UpnpIPv6SearchThread, searchDeviceSetting.UpnpSetting);
          }
          break;
        // No worker is started for protocol 2: the flag is cleared at once and the call only
        // checks addresses. IPAddress.Parse throws on a malformed string; an IPv6 start or end
        // address for type 2, or a non-IPv6 address for type 3, raises SDKLibraryException;
        // otherwise the result is "1".
        case 2:

          //Snmp未実装（スレッドを起動しないため実行中フラグを戻す）
          m_ThreadFlg = false;
          if (searchDeviceSetting.SnmpSetting.SearchType == 1)
          {
            //何もしない
          }
          else if (searchDeviceSetting.SnmpSetting.SearchType == 2)
          {
            if (System.Net.IPAddress.Parse(searchDeviceSetting.SnmpSetting.PingSetting.StartIPAddress).AddressFamily == AddressFamily.InterNetworkV6)
            {
              throw new SDKLibraryException("StartIPAddress Error");
            }
            if (System.Net.IPAddress.Parse(searchDeviceSetting.SnmpSetting.PingSetting.EndIPAddress).AddressFamily == AddressFamily.InterNetworkV6)
            {
              throw new SDKLibraryException("EndIPAddress Error");
            }
          }
          else if (searchDeviceSetting.SnmpSetting.SearchType == 3)
          {
            if (System.Net.IPAddress.Parse(searchDeviceSetting.SnmpSetting.PingSettingIPv6.IPAddress).AddressFamily != AddressFamily.InterNetworkV6)
            {
              throw new SDKLibraryException("IPAddress Error");
            }
          }
          else
          {
            //何もしない
          }

          resultStatus.ResultStatusInfo = "1";
          break;
        // Any other protocol value returns failure with error code 4.
        default:

          m_ThreadFlg = false;
          resultStatus.ResultStatusInfo = "2";
          resultStatus.Error = new Error();
          resultStatus.Error.Code = "4";
          return resultStatus;
      }

      resultStatus.ResultStatusInfo = "1";
      
      return resultStatus;
    }

    public int SearchCallback(object sender, cEventArgs_Search e)
    {
      SearchDeviceEventArgs arg = new SearchDeviceEventArgs();
      arg.SearchDeviceInfo = new SearchDeviceInfo();
      arg.SearchDeviceInfo.IPAddress = e.deviceInfo.IPAddress;
      arg.SearchDeviceInfo.MacAddress = e.deviceInfo.MacAddress;
      arg.EndFlg = false;
      
      // Each found device is forwarded at once with EndFlg false; only a worker's finally block
      // sends EndFlg true.
      EventSearchDevice(this, arg);

      return 1;
    }

    public void SearchCancel()
    {
      m_CancelFlg = true;
    }

    protected virtual void UpnpIPv6SearchThread(Object state)
    {
      try
      {
        UpnpSetting upnpSetting = (UpnpSetting)state;

        Upnp upnp = new Upnp();
        upnp.IsSiteLocal = upnpSetting.IsSiteLocal;

        if (upnpSetting.IsSearchTargetDefault != true)
        {
          upnp.SearchTarget = upnpSetting.SearchTarget;
        }

        upnp.SearchCallback += new SEARCH_CALLBACK(SearchCallback);

        Boolean result = upnp.SearchV6(upnpSetting.Ttl, upnpSetting.Timeout, true);

        if (result == true)
        {
          // Polls every 100 ms; once cancel is requested, SearchCancel is called on each poll
          // until the Upnp search reports it has stopped.
          while (upnp.IsSearchRunning() == true)
          {
            //Thred.Sleep()内にキャンセル要求確認処理を行う
            Thread.Sleep(100);

            if (m_CancelFlg == true)
            {
              upnp.SearchCancel();
            }
          }
        }
      }
      catch (Exception)
      {
        //スレッドプール上の例外はプロセスを終了させるため、終了通知のみ行う
      }
      finally
      {
        // The flag is cleared before the end event, so a handler of that event can start a new
        // Search; the end event is raised whether the search succeeded, returned false or threw.
        m_ThreadFlg = false;
        SearchDeviceEventArgs arg = new SearchDeviceEventArgs();
        arg.EndFlg = true;
        EventSearchDevice(this, arg);
      }
    }

    protected virtual void UpnpSearchThread(Object state)
    {
      try
      {
        UpnpSetting upnpSetting = (UpnpSetting)state;

        Upnp upnp = new Upnp();

        // The IPv4 worker does not apply IsSiteLocal; the search target is overridden only when
        // IsSearchTargetDefault is not true.
        if (upnpSetting.IsSearchTargetDefault != true)
        {
          upnp.SearchTarget = upnpSetting.SearchTarget;
        }

        upnp.SearchCallback += new SEARCH_CALLBACK(SearchCallback);

        Boolean result = upnp.Search(upnpSetting.Ttl, upnpSetting.Timeout, true);

        if (result == true)
        {
          while (upnp.IsSearchRunning() == true)
          {
            //Thred.Sleep()内にキャンセル要求確認処理を行う
            Thread.Sleep(100);

            if (m_CancelFlg == true)
            {
              upnp.SearchCancel();
            }
          }
        }
      }
      catch (Exception)
      {
        //スレッドプール上の例外はプロセスを終了させるため、終了通知のみ行う
      }
      finally
      {
        m_ThreadFlg = false;
        SearchDeviceEventArgs arg = new SearchDeviceEventArgs();
        arg.EndFlg = true;
        EventSearchDevice(this, arg);
      }
    }
  }
}
