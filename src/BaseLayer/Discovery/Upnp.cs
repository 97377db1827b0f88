using System;
using System.Collections;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Linq;
using DRADEVIO.OpenAPISDK.Common.Util;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.Common.SdkException;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{

	/// <devdoc>
	/// \~Japanese<summary>
	/// ネットワークに繋がる複合機の存在を検出するクラスです。
	/// 
	/// プロパティ
	///					HostIpAddr
	///					IsSiteLocal
    ///					Log
    ///					SearchTarget
	///					GetDeviceList
	/// メソッド
	///					Upnp
	///					SearchV6
	///					Search
	///					SearchCancel
	///					IsSearchRunning
	///					ClearDeviceList
    /// </summary>
    /// \~English
    /// <summary>
    /// This is a class which detects existence of MFP on network. 
    /// 
    /// PROPERTIES
    /// 	    HostIpAddr
    /// 	    IsSiteLocal
    /// 	    Log
    /// 	    SearchTarget
    /// 	    GetDeviceList
    /// METHODS
    /// 	    Upnp
    /// 	    SearchV6
    /// 	    Search
    /// 	    SearchCancel
    /// 	    IsSearchRunning
    /// 	    ClearDeviceList
    /// </summary>
    /// \~
    public class Upnp
    {
        #region Class Constant

        /// <summary>
        /// SSDP multicast group and port for IPv4. Every IPv4 search sends its M-SEARCH here.
        /// </summary>
        private const string MULTICAST_ADDR = "239.255.255.250";
        /// <summary>
        /// The IPv6 groups keep their brackets because the same string goes into the HOST header as
        /// address:port, e.g. "HOST: [ff02::c]:1900". ff02 is link scope and ff05 site scope, and
        /// IsSiteLocal picks between them.
        /// </summary>
        private const string MULTICAST_ADDR_V6_LINK = "[ff02::c]";
        private const string MULTICAST_ADDR_V6_SITE = "[ff05::c]";
        private const int MULTICAST_PORT = 1900;
        /// <summary>
        /// Used only when no SearchTarget is set. In that case each of these requests is followed
        /// by an OpenAPI-3-0 request.
        /// </summary>
        private const string SEARCH_TARGET = "http://www.dradevio.com/service/OpenAPI-2-0";
        private const string SEARCH_TARGET2 = "http://www.dradevio.com/service/OpenAPI-3-0";
        #endregion
        
        #region Field

        /// <summary>
        /// \~Japanese<summary>ネットワークアドレス情報ハッシュテーブルv4へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of network address information hash table v4</summary>
        /// \~
        private Hashtable m_AddressHash;

        /// <summary>
        /// \~Japanese<summary>ネットワークアドレス情報ハッシュテーブルv6へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of network address information hash table v6</summary>
        /// \~
        private Hashtable m_AddressHashv6;

        /// <summary>
        /// \~Japanese<summary>キャンセルフラグv4へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of canceling flag v4</summary>
        /// \~
        private bool m_CancelFlg;

        /// <summary>
        /// \~Japanese<summary>キャンセルフラグv6へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of canceling flag v6</summary>
        /// \~
        private bool m_CancelFlgv6;

        /// <summary>
        /// \~Japanese<summary>DeviceNet情報配列v4へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of DeviceNet information array v4</summary>
        /// \~
        private DeviceNetDescription[] m_DeviceInfoList;

        /// <summary>
        /// \~Japanese<summary>DeviceNet情報配列v6へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of DeviceNet information array v6</summary>
        /// \~
        private DeviceNetDescription[] m_DeviceInfoListv6;

        /// <summary>
        /// \~Japanese<summary>ホストIPアドレスを格納する変数を宣言します</summary>
        /// \~English<summary>Declare variable for storing host IP address</summary>
        /// \~
        private string m_HostIpAddr;

        /// <summary>
        /// \~Japanese<summary>IPv6Siteローカルアドレスを格納する変数を宣言します</summary>
        /// \~English<summary>Declare variable for storing IPv6 Site local address</summary>
        /// \~
        private bool m_IsSiteLocal;

        /// <summary>
        /// \~Japanese<summary>ネットワークログ情報へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of network log information</summary>
        /// \~
        private LoggingAbstract m_Log;

        /// <summary>
        /// \~Japanese<summary>スレッド実行イベントv4へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of thread executing event v4</summary>
        /// \~
        private ManualResetEvent m_MREvent;

        /// <summary>
        /// \~Japanese<summary>スレッド実行イベントv6へのインスタンスを宣言します</summary>
        /// \~English<summary>Declare an instance of thread executing event v6</summary>
        /// \~
        private ManualResetEvent m_MREventv6;

        /// <summary>
        /// \~Japanese<summary>サーチターゲットを格納する変数を宣言します</summary>
        /// \~English<summary>Declare variable for storing a search target</summary>
        /// \~
        private string m_SearchTarget;

        /// <summary>
        /// \~Japanese<summary>実行状態フラグv4へのインスタンスを宣言します。</summary>
        /// \~English<summary>Declare an instance of executing status flag v4</summary>
        /// \~
        private bool m_ThreadFlg;

        /// <summary>
        /// \~Japanese<summary>実行状態フラグv6へのインスタンスを宣言します。</summary>
        /// \~English<summary>Declare an instance of executing status flag v6</summary>
        /// \~
        private bool m_ThreadFlgv6;
        #endregion


        #region PUBLIC METHODS

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// Upnpクラスのコンストラクタです
        /// 
        /// - Log プロパティがnullに初期化
        /// - SearchTarget プロパティがnullに初期化
        /// - ThreadFlg プロパティがfalse
        /// - ThreadFlgv6 プロパティがfalse
        /// - CancelFlg プロパティがfalse
        /// - CancelFlgv6 プロパティがfalse
        /// - IsSiteLocal プロパティがfalse
        /// - Search 検索結果を格納する変数、DeviceInfoListにnullを設定。
        /// - MREvent プロパティを初期値(false)でインスタンス化
        /// - MREventv6 プロパティを初期値(false)でインスタンス化
        /// - HostIpAddr プロパティ（IPAddress）にホストPCのIPアドレスを設定。
        /// 
        /// </summary> 
        /// \~English
        /// <summary>
        /// This is constructor of Upnp class
        /// 
        /// - Initialize plying Log property to null
        /// - Initialize plying searchTarget property to null
        /// - ThreadFlg property is false 
        /// - ThreadFlgv6 property is false 
        /// - CancelFlg property is false 
        /// - CancelFlgv6 property is false 
        /// - IsSiteLocal property is false 
        /// - Search: variable for storing a search result and set DeviceInfoList to null
        /// - Instantiate MREvent property with init value (false)
        /// - Instantiate MREventv6 property with init value (false)
        /// - Set IPAddress of Host PC to HostIpAddr property (IPAddress) 
        /// 
        /// </summary>  
        /// \~
        public Upnp()
        {
            m_Log = null;
            m_SearchTarget = null;
            m_ThreadFlg = false;
            m_ThreadFlgv6 = false;
            m_CancelFlg = false;
            m_CancelFlgv6 = false; 
            m_IsSiteLocal = false;
            m_DeviceInfoList = null;

            // Both events start non-signalled, so the first wait in a search blocks until a
            // response, the timer or a cancel.
            m_MREvent = new ManualResetEvent(false);
            m_MREventv6 = new ManualResetEvent(false);

            //hostIpAddress
            m_HostIpAddr = DnsUtil.GetOwnIPAddress(null, m_Log);
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// Upnpクラスのコンストラクタです
        /// 
        /// - Log プロパティがnullに初期化
        /// - ThreadFlg プロパティがfalse
        /// - ThreadFlgv6 プロパティがfalse
        /// - CancelFlg プロパティがfalse
        /// - CancelFlgv6 プロパティがfalse
        /// - IsSiteLocal プロパティがfalse
        /// - Search 検索結果を格納する変数、DeviceInfoListにnullを設定。
        /// - MREvent プロパティを初期値(false)でインスタンス化
        /// - MREventv6 プロパティを初期値(false)でインスタンス化
        /// - HostIpAddr プロパティ（IPAddress）にホストPCのIPアドレスを設定。
        /// - SearchTarget プロパティにsearchTargetを設定
        /// 
        /// </summary> 
        /// \~English
        /// <summary>
        /// This is constructor of Upnp class
        /// 
        /// - Initialize plying Log property to null
        /// - ThreadFlg property is false 
        /// - ThreadFlgv6 property is false 
        /// - CancelFlg property is false 
        /// - CancelFlgv6 property is false 
        /// - IsSiteLocal property is false 
        /// - Search: variable for storing a search result and set DeviceInfoList to null 
        /// - Instantiate MREvent property with init value (false)
        /// - Instantiate MREventv6 property with init value (false)
        /// - Set IPAddress of Host PC to HostIpAddr property (IPAddress)
        /// - Set searchTarget to SearchTarget property
        /// </summary>  
        /// \~
        public Upnp(string searchTarget)
            : this()
        {
            // this() has already run. A null target is refused here because a null m_SearchTarget
            // is what makes the sender alternate both built-in targets.
            if (searchTarget == null)
            {
                throw new SdkException("Upnp Parameter Error: searchTarget");
            }
            m_SearchTarget = searchTarget;
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 検出したデバイスのリストをクリアする
        /// 
        /// 実装手順
        /// 
        /// Logが設定されていれば、TraceレベルのログをLogに出力。
        /// 検索実行中でなければm_DeviceInfoListとm_DeviceInfoListv6にnullをセットし、trueを返却。
        /// 検索実行中ならリストをクリアせず、falseを返却。
        /// Logが設定されていれば、TraceレベルのログをLogに出力。
        /// </summary>
        /// \~English
        /// <summary>
        /// Clear the list of the discovered devices 
        /// Set null to DeviceInfoList
        /// 
        /// Flows of the process
        /// 
        /// 1. If Log is set, output trace level log of "ClearDeviceList()".
        /// 2. If ThreadFlg property is true or ThreadFlgv6 property is true,
        ///    do not clear the list and return false as the result.
        /// 3. Otherwise set null to m_DeviceInfoList and m_DeviceInfoListv6 and return true.
        /// 4. If Log is set, output trace level log of "ClearDeviceList()".
        /// </summary>
        /// \~
        public bool ClearDeviceList()
        {
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "-> public bool ClearDeviceList()", null);
            }

            bool bRet = false;

            // The search threads overwrite these lists when they finish, so clearing is refused
            // while either search runs. A refused call returns false and leaves both lists
            // unchanged.
            if (!m_ThreadFlg && !m_ThreadFlgv6)
            {
                 m_DeviceInfoList = null;
                 m_DeviceInfoListv6 = null;

                bRet = true;
            }
            
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "<- public bool ClearDeviceList()", null);
            }

            return bRet;
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 検索情報受信の非同期実行コールバックメソッド
        /// 
        /// 実装手順
        /// 
        /// 1. キャンセルフラグがtrueならイベントをシグナル状態にして終了する
        /// 2. 非同期の受信結果を取得し、送信元IPとUSNから得たMACアドレスを取得してログに出力する
        /// 3. 未登録のIPならリストに追加し、即時通知ならSearchCallbackを呼び出す
        /// </summary>
        /// \~English
        /// <summary>
        ///  Callback method of asynchronous reception of search responses.
        /// 
        /// Flow of the process
        /// 
        /// 1. If canceled, signal the event and end.
        /// 2. Retrieve receiving result with async. Get sender IP and MAC address from USN and output them to log.
        /// 3. Add the device to the list if its IP is new, and raise SearchCallback if immediate report is requested.
        /// </summary>
        /// \~
        protected virtual void CreateSearchInfoCallback(IAsyncResult ar)
        {
            // Runs on an I/O completion thread for both the v4 and the v6 search. Which one a
            // datagram belongs to is told only by comparing rso.MREvent with m_MREventv6 by
            // reference. Every exception is caught and logged below, so none reaches the I/O
            // thread.
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "-> protected virtual void CreateSearchInfoCallback(IAsyncResult ar) ", null);
            }
        
            try
            {
                ReceiveStateObject rso = (ReceiveStateObject)ar.AsyncState;

                // On cancel the receive is neither ended nor read. The event is set only so the
                // waiting loop wakes and sees the cancel flag.
                if (rso.MREvent == m_MREventv6 ? m_CancelFlgv6 : m_CancelFlg)
                {
                    if (rso.MREvent != null)
                    {
                        // A handle of -1 is the invalid handle, and Set is skipped in that case.
                        if (rso.MREvent.Handle != (IntPtr)(-1))
                        {
                            rso.MREvent.Set();
                        }
                    }

                    return;
                }

                if (rso.Socket == null)
                {
                    return;
                }

                if (rso.Socket.Handle == (IntPtr)(-1))
                {
                    return;
                }

                try
                {
                    // A positive byte count wakes the loop at once, before parsing, so the next
                    // receive is posted while this datagram is handled.
                    if (rso.Socket.EndReceiveFrom(ar, ref rso.m_tempRemoteEP) > 0)
                    {
                        if (rso.MREvent != null)
                        {
                            if (rso.MREvent.Handle != (IntPtr)(-1))
                            {
                                rso.MREvent.Set();
                            }
                        }

                        // The whole buffer is decoded. The buffer was cleared before the receive,
                        // so bytes after the datagram add only NUL characters after the last
                        // header line.
                        string strBuffer = System.Text.Encoding.ASCII.GetString(rso.Buffer);

                        if (strBuffer != null && strBuffer.Length > 0)
                        {
                            DeviceNetDescription devNetInfo = new DeviceNetDescription();

                            //set ip
                            devNetInfo.IPAddress = ((IPEndPoint)rso.m_tempRemoteEP).Address.ToString();

                            // With no USN header, usn and MacAddress are both null, and the device
                            // is still recorded by its IP.
                            string usn = HttpMethods.GetTagValue("USN", strBuffer);

                            //set mac 
                            devNetInfo.MacAddress = HttpMethods.UsnToMacAddress(usn);

                            if (m_Log != null)
                            {
                                m_Log.Debug(m_HostIpAddr, "CreateSearchInfoCallback() usn : " + usn, null);
                                m_Log.Debug(m_HostIpAddr, "CreateSearchInfoCallback() UsnToMacAddress(usn) : " + devNetInfo.MacAddress, null);
                            }

                            //hashtable of this search (v4 or v6)
                            Hashtable addressHash = rso.MREvent == m_MREventv6 ? m_AddressHashv6 : m_AddressHash;

                            // Duplicates are found by sender IP string. The first response from an
                            // address wins, and later ones neither replace it nor raise
                            // SearchCallback, even with another USN.
                            lock (addressHash.SyncRoot)
                            {
                                if (addressHash.ContainsKey(devNetInfo.IPAddress))
                                {
                                    if (rso.MREvent != null)
                                    {
                                        // The event is manual-reset, so setting it again on the
                                        // duplicate path changes nothing if it is already
                                        // signalled.
                                        rso.MREvent.Set();
                                    }

                                    return;
                                }
                                // The ContainsKey check and the Add share one lock, so two
                                // responses from one address handled at once cannot both be added.
                                addressHash.Add(devNetInfo.IPAddress, devNetInfo);
                            }

                            // SearchCallback runs on this I/O thread, outside the hash lock. The
                            // loop was already woken, so a slow handler holds up only this
                            // callback.
                            if (rso.ImmediatelyReport)
                            {
                                cEventArgs_Search csea = new cEventArgs_Search();

                                csea.deviceInfo = devNetInfo;

                                OnSearchCallback(csea);
                            }
                        }
                    }
                }
                catch (SocketException se)
                {
                    //wake the search thread for the next receive, whatever the error
                    if (rso.MREvent != null)
                    {
                        rso.MREvent.Set();
                    }

                    // MessageSize means the datagram was larger than the buffer, and that response
                    // is dropped without a log. Any other socket error is logged and rethrown, and
                    // the outer catch then logs it again instead of letting it escape.
                    if (se.ErrorCode != (int)SocketError.MessageSize)
                    {
                        if (m_Log != null)
                        {
                            m_Log.Fatal(m_HostIpAddr, "Upnp.CreateSearchInfoCallback() catch Exception", se);
                        }
                      
                        throw new SdkException("Upnp CreateSearchInfoCallback Error", se);
                    }
                }
            }
            catch (Exception e)
            {
                if (m_Log != null)
                {
                    m_Log.Fatal(m_HostIpAddr, "Upnp.CreateSearchInfoCallback() catch Exception", e);
                }                
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void CreateSearchInfoCallback(IAsyncResult ar) ", null);
                }                
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 実行ステータスを取得する
        /// 
        /// 実装手順
        /// 
        /// 1.  実行状態フラグが真の場合、trueを返却し上記の処理を終了する。
        /// 2.  それ以外の実行状態フラグが偽場合、falseを返却し上記の処理を終了する。
        /// </summary>
        /// \~English
        /// <summary>
        /// Get the execution status
        /// 
        /// Flows of the process
        /// 
        /// 1. Return true and end the process above if the execution status flag is true.
        /// 2. Return false and end the process above if the execution status flag is false.
        /// </summary>
        /// \~
        public bool IsSearchRunning()
        {
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "-> public bool IsSearchRunning()", null);
                m_Log.Debug(m_HostIpAddr, "Upnp.IsSearchRunning() [v4:" + m_ThreadFlg.ToString() + " v6:" + m_ThreadFlgv6.ToString() + "]", null);
                m_Log.Trace(m_HostIpAddr, "<- public bool IsSearchRunning()", null);
            }
            
            // True while either the v4 or the v6 search thread has not yet cleared its flag.
            if (!m_ThreadFlg && !m_ThreadFlgv6)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// \~Japanese<summary>SearchCallback</summary>
        /// \~English<summary>SearchCallback</summary>
        /// \~
        public event SEARCH_CALLBACK SearchCallback;

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 検索処理終了コールバック
        /// 
        /// 実装手順
        /// 
        /// 1. Logが設定されていればログを出力する。
        /// 2. SearchCallback が登録されていれば SearchCallback イベントを呼出す。
        /// 3. Logが設定されていればログを出力する。
        /// </summary>
        /// \~English
        /// <summary>
        /// Call back when a device is found.
        /// 
        /// Flows of the process
        /// 
        /// 1. If Log is set, output log.
        /// 2. If SearchCallback is registered, call the SearchCallback event.
        /// 3. If Log is set, output log.
        /// </summary>
        /// \~
        protected virtual void OnSearchCallback(cEventArgs_Search e)
        {
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "-> protected virtual void OnSearchCallback(cEventArgs_Search e)", null);
            }
                      
            // ?. reads the delegate once, so a handler removed on another thread between the check
            // and the call cannot cause a null call.
            SearchCallback?.Invoke(this, e);

            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "<- protected virtual void OnSearchCallback(cEventArgs_Search e)", null);
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 検索処理を実行します。
        /// 
        /// 実装手順
        /// 
        /// 1. ログ情報にパラメータを出力する。
        /// 2. TTL値 < 0 の場合、 Exception が発生する。
        /// 3. Timeout値 < 0 の場合、Exception が発生する。
        /// 4. immediatelyReport が true かつ SearchCallback が null の場合、Exception が発生する。
        /// 5. 検索実行中ならfalseを返却する。
        /// 6. 実行状態フラグを設定し、検索スレッドをスレッドプールで開始してtrueを返却する。
        /// 7. 例外が発生した場合、Fatal Levelのログを出力し、SdkException が発生する。
        /// 8. ログ情報に処理のTraceLevelのログを出力。
        /// </summary>
        /// \~English
        /// <summary>
        /// Execute the search
        /// 
        /// Flow of the process
        /// 
        /// 1. Output the parameters to the log information.
        /// 2. Exception occurs if TTL value < 0.
        /// 3. Exception occurs if Timeout value < 0.
        /// 4. Exception occurs if immediatelyReport is true and SearchCallback is null.
        /// 5. Return false if the search is already running.
        /// 6. Set the execution status flag, start the search thread on the thread pool and return true.
        /// 7. If an exception is caught, output Fatal Level log and SdkException occurs.
        /// 8. Output TraceLevel of the process to the log information.
        /// </summary>
        /// \~
        public bool Search(int ttl, int timeout, bool immediatelyReport)
        {
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "-> public bool Search(int ttl, int timeout, bool immediatelyReport)", null);
                m_Log.Debug(m_HostIpAddr, "Upnp.Search() ttl [" + ttl.ToString() + "]", null);
                m_Log.Debug(m_HostIpAddr, "Upnp.Search() timeout [" + timeout.ToString() + "]", null);
                m_Log.Debug(m_HostIpAddr, "Upnp.Search() immediatelyReport [" + immediatelyReport.ToString() + "]", null);
            }

            bool bRet = false;
            
            try
            {
                // ttl 0 is accepted and leaves the OS default TTL. A timeout of 0 is also
                // accepted: it gives MX 0 and a timer that fires almost at once.
                if (ttl < 0)
                {
                    SdkException e = new SdkException("Upnp.Search() Paramater Error: ttl");
                    if (m_Log != null)
                    {
                        m_Log.Fatal(m_HostIpAddr, "Upnp.Search() Paramater Error: ttl", e);
                    }
                    throw e;
                }

                if (timeout < 0)
                {
                    SdkException e = new SdkException("Upnp.Search() Paramater Error: timeout");
                    if (m_Log != null)
                    {
                        m_Log.Fatal(m_HostIpAddr, "Upnp.Search() Paramater Error: timeout", e);
                    }
                    throw e;
                }

                // Immediate reporting needs a handler at call time. A handler removed later is
                // simply not called.
                if (immediatelyReport && SearchCallback == null)
                {
                    SdkException e = new SdkException("Upnp.Search() Callback Event Missing");
                    if (m_Log != null)
                    {
                        m_Log.Fatal(m_HostIpAddr, "Upnp.Search() Callback Event Missing", e);
                    }
                    throw e;
                }

                try
                {
                    // Only the v4 flag is checked. A v6 search may run at the same time, each with
                    // its own flag, event, hash and list.
                    if (m_ThreadFlg)
                    {
                        return false;
                    }

                    // Set before queuing, so IsSearchRunning is true at once and a second Search
                    // returns false until the thread's finally clears the flag. The cancel flag is
                    // reset so a cancel aimed at an earlier search does not stop this one.
                    m_ThreadFlg = true;
                    m_CancelFlg = false;

                    UpnpSendStateObject sendStateObject = new UpnpSendStateObject();
                    sendStateObject.Ttl = ttl;
                    sendStateObject.Timeout = timeout;
                    sendStateObject.ImmediatelyReport = immediatelyReport;
                    
                    // ttl, timeout and immediatelyReport are fixed for this search. SearchTarget
                    // and HostIpAddr are read from the fields only when the thread starts.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(SearchThread), sendStateObject);

                    // The pause does not wait for the thread to start or bind. A SearchCancel made
                    // in between is caught by the thread's own cancel check.
                    Thread.Sleep(100);

                    bRet = true;
                }
                catch (Exception e)
                {
                    if (m_Log != null)
                    {
                        m_Log.Fatal(m_HostIpAddr, "Upnp.Search() catch Exception", e);
                    }                    
                    throw new SdkException("Upnp.Search() catch Exception",e);
                }

                return bRet;
            }
            catch (SdkException)
            {                
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null)
                {
                    m_Log.Fatal(m_HostIpAddr, "Upnp.Search() catch Exception", e);
                }                
                throw new SdkException("Upnp.Search() catch Exception", e);
            }
            finally
            {
                if (m_Log != null)
                {
                    m_Log.Trace(m_HostIpAddr, "<- public bool Search(int ttl, int timeout, bool immediatelyReport)", null);
                }
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 検索処理をキャンセルします。
        /// 
        /// 実装手順
        /// 
        /// Logが設定されていれば、TraceレベルのログをLogに出力。
        /// Search の実行をキャンセルし、m_CancelFlg と m_CancelFlgv6 にtrueを設定する。
        /// v4の検索実行中なら、スレッド実行イベント（v4）をシグナル状態にする。
        /// v6の検索実行中なら、スレッド実行イベント（v6）をシグナル状態にする。
        /// Logが設定されていれば、TraceレベルのログをLogに出力。
        /// </summary>
        /// \~English
        /// <summary>
        /// Cancel the search process.
        /// 
        /// Flow of the process
        /// 
        /// 1.  Cancel the execution of the search, and set true to CancelFlg and CancelFlgv6.
        /// 2.  If the v4 search is running, set thread execution event(v4) to signal state.
        /// 3.  If the v6 search is running, set thread execution event(v6) to signal state.
        /// </summary>
        /// \~
        public void SearchCancel()
        {
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "-> public void SearchCancel()", null);
            }
            
            //cancel flag
            m_CancelFlg = true;
            // One call cancels both searches. The next Search or SearchV6 clears its own flag
            // again.
            m_CancelFlgv6 = true;

            // Setting the event wakes the loop now instead of at its timeout. It is skipped for a
            // search that is not running.
            if (m_ThreadFlg)
            {
                m_MREvent.Set();
            }

            if (m_ThreadFlgv6)
            {
                m_MREventv6.Set();
            }

            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "<- public void SearchCancel()", null);
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 探索スレッドメソッドの非同期コールバックメソッド
        /// 
        /// 実装手順
        /// 
        /// Logが設定されていれば、TraceレベルのログをLogに出力。
        /// キャンセルフラグがtrueなら処理を抜け
        /// 探索キャンセルフラグがfalseの場合、探索処理を実行する。
        /// それ以外で処理に失敗した場合は、ログに出力し、タイマーとソケットを解放する。
        /// 実行状態フラグにfalseを格納し、実行状態フラグが正常終了したことを設定する。
        /// Logにログメッセージを出力。
        /// </summary>
        /// \~English
        /// <summary>
        /// Call back method of search thread method executed async.
        /// 
        /// Flow of the process
        /// 
        /// 1. If the cancellation flag is true, exit the process.
        /// 2. If the cancellation flag of search is false, search process is executed.
        /// 3. If the process fails, output it to the log and release the timer and the socket.
        /// 4. Store false to the execution status flag and set the execution status finished normally.
        /// 5. Output log messages to Log.
        /// </summary>
        /// \~
        protected virtual void SearchThread(object state)
        {
            // Runs on a pool thread, with the timeout counted in milliseconds from here. On
            // success m_DeviceInfoList is replaced by this search's results; on failure it keeps
            // its previous value.
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "-> protected virtual void SearchThread(object state)", null);
            }

            // for socket send lock
            object syncObject = new object();

            // released in the catch when the search fails
            TimeoutEvent timeoutEvent = null;
            Socket socket = null;
            SearchSendClass ssc = null;

            // PROCESS
            if (m_CancelFlg)
            {
                // This return is outside the try, so the finally never runs. The flag is cleared
                // here instead, so Search can start again.
                m_ThreadFlg = false;

                if (m_Log != null)
                {
                    m_Log.Debug(m_HostIpAddr, "Upnp.SearchThread() canceled", null);
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void SearchThread(object state)", null);
                }
                return;
            }

            try
            {
                UpnpSendStateObject usso = (UpnpSendStateObject)state;

                // The timer shares m_MREvent with the receive loop. When it fires, it sets
                // m_IsTimeout and wakes the wait.
                timeoutEvent = new TimeoutEvent(ref m_MREvent, usso.Timeout);

                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                //multicast TTL (0: the OS default)
                if (usso.Ttl > 0)
                {
                    socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, usso.Ttl);
                }

                EndPoint ep = new IPEndPoint(IPAddress.Parse(MULTICAST_ADDR), MULTICAST_PORT);

                // MX is in whole seconds: 5500 ms gives MX 5, and anything under 1000 ms gives 0.
                // timeout is already non-negative here, so Math.Abs changes nothing.
                int mxTime = Math.Abs(usso.Timeout / 1000);

                // Sending and receiving share this one socket, because SSDP responses are unicast
                // back to the port the M-SEARCH came from.
                ssc = new SearchSendClass(socket, ep, MULTICAST_ADDR, m_SearchTarget, mxTime, ref syncObject);

                if (m_Log != null)
                {
                    ssc.Log = m_Log;
                }

                if (m_HostIpAddr != null)
                {
                    ssc.HostIpAddr = m_HostIpAddr;
                }

                // The sender thread is created here but started only inside the loop, after the
                // first receive is posted. No response can then arrive while no receive is
                // pending.
                Thread th = new Thread(new ThreadStart(ssc.SearchSendMethod));

                // ep now serves as the bind address (any address, with the port chosen by the OS)
                // and as the slot each receive fills with the sender's address.
                ep = new IPEndPoint(IPAddress.Any, 0);

                // A fresh table for each search, so results never carry over from an earlier run.
                m_AddressHash = Hashtable.Synchronized(new Hashtable());

                bool bReady = true;

                // Bound before the first send, so the sender's source port is already the one
                // being read.
                socket.Bind(ep);

                ReceiveStateObject rso = null;

                do
                {
                    //取消とタイムアウトの通知を消さないよう、フラグを確かめる前にリセットする
                    m_MREvent.Reset();

                    if (m_CancelFlg || timeoutEvent.m_IsTimeout)
                    {
                        break;
                    }

                    // A new state object for each receive, because an earlier callback may still
                    // be reading its own buffer.
                    rso = new ReceiveStateObject();

                    rso.Socket = socket;
                    rso.m_tempRemoteEP = ep;
                    rso.ImmediatelyReport = usso.ImmediatelyReport;
                    rso.MREvent = m_MREvent;

                    Array.Clear(rso.Buffer, 0, rso.BufferSize);

                    socket.BeginReceiveFrom(rso.Buffer, 0, rso.BufferSize, SocketFlags.None, ref ep, new AsyncCallback(CreateSearchInfoCallback), rso);

                    if (bReady)
                    {
                        th.Start();
                        bReady = false;
                    }
                    
                    // Wakes on a response, the timer or a cancel. The loop condition then decides
                    // whether to post another receive.
                    m_MREvent.WaitOne();
                } while (!m_CancelFlg && !timeoutEvent.m_IsTimeout);

                // The timer is stopped before the socket is closed. After Dispose it no longer
                // sets the event.
                timeoutEvent.Dispose();

                timeoutEvent = null;

                if (socket != null)
                {                   
                    // IsBreak and Close happen under the lock the sender takes around its check
                    // and SendTo. The sender therefore either finishes a send before the close or
                    // sees IsBreak and returns; it never sends on the closed socket.
                    lock (syncObject)
                    {
                        ssc.IsBreak = true;

                        Thread.Sleep(100);

                        // Closing also ends the receive still pending from the last loop pass.
                        socket.Close();
                    }
                    
                    socket = null;
                }

                int nListIndex;

                // Copied under the hash lock because a late callback can still be adding. The
                // array follows Hashtable order, not arrival order. With no responses it is empty,
                // not null.
                lock (m_AddressHash.SyncRoot)
                {
                    nListIndex = 0;
                    m_DeviceInfoList = new DeviceNetDescription[m_AddressHash.Count];

                    foreach (string strKey in m_AddressHash.Keys)
                    {
                        m_DeviceInfoList[nListIndex] = (DeviceNetDescription)m_AddressHash[strKey];
                        nListIndex++;
                    }
                }
            }
            catch (Exception e)
            {
                if (m_Log != null)
                {
                    m_Log.Fatal(m_HostIpAddr, "Upnp.SearchThread() catch Exception", e);
                }

                // Releases whatever was created before the failure; any of the three may still be
                // null.
                CloseFailedSearch(timeoutEvent, socket, ssc, syncObject);
            }
            finally
            {
                // Always cleared, so Search can run again after success, failure or cancel. The
                // Reset leaves the event non-signalled for the next run.
                m_ThreadFlg = false;

                m_MREvent.Reset();

                if (m_Log != null)
                {
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void SearchThread(object state)", null);
                }
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 探索スレッドメソッドの非同期コールバックメソッド(V6)
        /// 
        /// 実装手順
        /// 
        /// Logが設定されていれば、TraceレベルのログをLogに出力。
        /// キャンセルフラグ(v6)がtrueなら処理を抜け
        /// 探索キャンセルフラグ(v6)がfalseの場合、探索処理を実行する。
        /// それ以外で処理に失敗した場合は、ログに出力し、タイマーとソケットを解放する。
        /// 実行状態フラグ(v6)にfalseを格納し、実行状態フラグが正常終了したことを設定する。
        /// Logにログメッセージを出力。
        /// </summary>
        /// \~English
        /// <summary>
        /// Call back method of search thread method executed async.
        /// 
        /// Flow of the process
        /// 
        /// 1. If the cancellation flag is true, exit the process.
        /// 2. If the cancellation flag of search is false, search process is executed.
        /// 3. If the process fails, output it to the log and release the timer and the socket.
        /// 4. Store false to the execution status flag and set the execution status finished normally.
        /// 5. Output log messages to Log.
        /// </summary>
        /// \~
        protected virtual void SearchThreadv6(object state)
        {
            if (m_Log != null)
            {
                // Same flow as SearchThread, but with the v6 flag, event, hash and list, and a
                // multicast group chosen from the state object.
                m_Log.Trace(m_HostIpAddr, "-> protected virtual void SearchThreadv6(object state)", null);
            }

            // for socket send lock
            object syncObject = new object();

            // released in the catch when the search fails
            TimeoutEvent timeoutEvent = null;
            Socket socket = null;
            SearchSendClass ssc = null;

            // PROCESS
            if (m_CancelFlgv6)
            {
                //thread flag
                m_ThreadFlgv6 = false;

                if (m_Log != null)
                {
                    m_Log.Debug(m_HostIpAddr, "Upnp.SearchThreadv6() canceled", null);
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void SearchThreadv6(object state)", null);
                }

                return;
            }

            try
            {
                UpnpSendStateObject usso = (UpnpSendStateObject)state;

                timeoutEvent = new TimeoutEvent(ref m_MREventv6, usso.Timeout);

                socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp);

                //multicast hop limit (0: the OS default)
                if (usso.Ttl > 0)
                {
                    socket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.MulticastTimeToLive, usso.Ttl);
                }

                EndPoint ep = null;

                string strMulticastAddr = null;

                // SearchV6 sets exactly one of these two flags. With neither, the method returns
                // inside the try, so the finally still clears m_ThreadFlgv6.
                if (usso.IPv6_LinkLocal)
                {
                    strMulticastAddr = MULTICAST_ADDR_V6_LINK;
                }
                else if (usso.IPv6_SiteLocal)
                {
                    strMulticastAddr = MULTICAST_ADDR_V6_SITE;
                }
                else
                {
                    if (m_Log != null)
                    {
                        m_Log.Debug(m_HostIpAddr, "Upnp.SearchThreadv6() usso.IPv6_LinkLocal or usso.IPv6_SiteLocal is invalid.", null);
                    }
                    return;
                }

                ep = new IPEndPoint(IPAddress.Parse(strMulticastAddr), MULTICAST_PORT);

                //mx time in seconds
                int mxTime = Math.Abs(usso.Timeout / 1000);

                ssc = new SearchSendClass(socket, ep, strMulticastAddr, m_SearchTarget, mxTime, ref syncObject);

                if (m_Log != null)
                {
                    ssc.Log = m_Log;
                }

                if (m_HostIpAddr != null)
                {
                    ssc.HostIpAddr = m_HostIpAddr;
                }

                Thread th = new Thread(new ThreadStart(ssc.SearchSendMethod));

                // Bound to the IPv6 any address with a port chosen by the OS. Sends and receives
                // share it, as in the v4 search.
                ep = new IPEndPoint(IPAddress.IPv6Any, 0);

                //initialize the hashtable
                m_AddressHashv6 = Hashtable.Synchronized(new Hashtable());

                //start point 
                bool bReady = true;

                socket.Bind(ep);

                ReceiveStateObject rso = null;

                do
                {
                    //取消とタイムアウトの通知を消さないよう、フラグを確かめる前にリセットする
                    m_MREventv6.Reset();

                    if (m_CancelFlgv6 || timeoutEvent.m_IsTimeout)
                    {
                        break;
                    }

                    rso = new ReceiveStateObject();

                    rso.Socket = socket;
                    rso.m_tempRemoteEP = ep;
                    rso.ImmediatelyReport = usso.ImmediatelyReport;
                    rso.MREvent = m_MREventv6;

                    Array.Clear(rso.Buffer, 0, rso.BufferSize);

                    socket.BeginReceiveFrom(rso.Buffer, 0, rso.BufferSize, SocketFlags.None, ref ep, new AsyncCallback(CreateSearchInfoCallback), rso);

                    if (bReady)
                    {
                        th.Start();
                        bReady = false;
                    }
                    m_MREventv6.WaitOne();
                } while (!m_CancelFlgv6 && !timeoutEvent.m_IsTimeout);
                timeoutEvent.Dispose();

                timeoutEvent = null;

                if (socket != null)
                {
                    lock (syncObject)
                    {
                        ssc.IsBreak = true;

                        Thread.Sleep(100);
                        socket.Close();
                    }
                    
                    socket = null;
                }

                int nListIndex;

                // Results go to m_DeviceInfoListv6 only. GetDeviceList joins them with the v4
                // list.
                lock ((m_AddressHashv6.SyncRoot))
                {
                    nListIndex = 0;
                    m_DeviceInfoListv6 = new DeviceNetDescription[m_AddressHashv6.Count];
                    foreach (string strKey in m_AddressHashv6.Keys)
                    {
                        m_DeviceInfoListv6[nListIndex] = (DeviceNetDescription)m_AddressHashv6[strKey];
                        nListIndex++;
                    }
                }
            }
            catch (Exception e)
            {
                if (m_Log != null)
                {
                    m_Log.Fatal(m_HostIpAddr, "Upnp.SearchThreadv6() catch Exception", e);
                }

                CloseFailedSearch(timeoutEvent, socket, ssc, syncObject);
            }
            finally
            {
                m_ThreadFlgv6 = false;

                m_MREventv6.Reset();

                if (m_Log != null)
                {
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void SearchThreadv6(object state)", null);
                }
            }
        }

        /// <summary>
        /// \~Japanese<summary>失敗した検索のタイマーを止め、送信を中断してソケットを閉じる</summary>
        /// \~English<summary>Stop the timer of a failed search, break its sending and close its socket</summary>
        /// \~
        private static void CloseFailedSearch(TimeoutEvent timeoutEvent, Socket socket, SearchSendClass ssc, object syncObject)
        {
            // The arguments are whatever the failed search had created, and nulls are skipped.
            // IsBreak is set and the socket closed under syncObject, the lock the sender holds
            // while sending, so the sender stops at its next check.
            if (timeoutEvent != null)
            {
                timeoutEvent.Dispose();
            }

            if (socket != null)
            {
                lock (syncObject)
                {
                    if (ssc != null)
                    {
                        ssc.IsBreak = true;
                    }

                    socket.Close();
                }
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 検索処理を実行します。V6版
        /// 
        /// 実装手順
        /// 
        /// 1. ログ情報にパラメータを出力する。
        /// 2. OSがIPv6をサポートしていない場合、Exception が発生する。
        /// 3. TTL値 < 0、Timeout値 < 0、または immediatelyReport が true かつ SearchCallback が null の場合、Exception が発生する。
        /// 4. 検索実行中ならfalseを返却する。
        /// 5. IsSiteLocal に応じてSiteローカルまたはLinkローカルのマルチキャストを選択し、検索スレッドをスレッドプールで開始してtrueを返却する。
        /// 6. 例外が発生した場合、Fatal Levelのログを出力し、SdkException が発生する。
        /// 7. ログ情報に処理のTraceLevelのログを出力。
        /// </summary>
        /// \~English
        /// <summary>
        /// Execute the search (For V6)
        /// 
        /// Flow of the process
        /// 
        /// 1. Output the parameters to the log information.
        /// 2. Exception occurs if the OS does not support IPv6.
        /// 3. Exception occurs if TTL value &lt; 0, Timeout value &lt; 0, or immediatelyReport is true and SearchCallback is null.
        /// 4. Return false if the v6 search is already running.
        /// 5. Select site local or link local multicast by IsSiteLocal, start the search thread on the thread pool and return true.
        /// 6. If an exception is caught, output Fatal Level log and SdkException occurs.
        /// 7. Output TraceLevel of the process to the log information.
        /// </summary>
        /// \~
        public bool SearchV6(int ttl, int timeout, bool immediatelyReport)
        {
            // Same rules as Search, but guarded only by the v6 flag. It throws SdkException before
            // any parameter check when the OS has no IPv6 support.
            if (m_Log != null)
            {
                m_Log.Trace(m_HostIpAddr, "-> public bool Search(int ttl, int timeout, bool immediatelyReport)", null);
                m_Log.Debug(m_HostIpAddr, "Upnp.Search() ttl [" + ttl.ToString() + "]", null);
                m_Log.Debug(m_HostIpAddr, "Upnp.Search() timeout [" + timeout.ToString() + "]", null);
                m_Log.Debug(m_HostIpAddr, "Upnp.Search() immediatelyReport [" + immediatelyReport.ToString() + "]", null);
            }

            bool bRet = false;

            //IF isSupported OSSupportsIPv6
            if (Socket.OSSupportsIPv6)
            {
                try
                {
                    //PARAMETER CHECK
                    if (ttl < 0)
                    {
                        SdkException e = new SdkException("Upnp.SearchV6() Paramater Error: ttl");
                        if (m_Log != null)
                        {
                            m_Log.Fatal(m_HostIpAddr, "Upnp.SearchV6() Paramater Error: ttl", e);
                        }
                        throw e;
                    }

                    if (timeout < 0)
                    {
                        SdkException e = new SdkException("Upnp.SearchV6() Paramater Error: timeout");
                        if (m_Log != null)
                        {
                            m_Log.Fatal(m_HostIpAddr, "Upnp.SearchV6() Paramater Error: timeout", e);
                        }
                        throw e;
                    }

                    if (immediatelyReport && SearchCallback == null)
                    {
                        SdkException e = new SdkException("Upnp.SearchV6() Callback Event Missing");
                        if (m_Log != null)
                        {
                            m_Log.Fatal(m_HostIpAddr, "Upnp.SearchV6() Callback Event Missing", e);
                        }
                        throw e;
                    }

                    //PROCESS
                    try
                    {
                        if (m_ThreadFlgv6)
                        {
                            return false;
                        }

                        m_ThreadFlgv6 = true;
                        m_CancelFlgv6 = false;

                        //send state object
                        UpnpSendStateObject sendStateObject = new UpnpSendStateObject();
                        sendStateObject.Ttl = ttl;
                        sendStateObject.Timeout = timeout;
                        sendStateObject.ImmediatelyReport = immediatelyReport;

                        //IPv6
                        if (m_IsSiteLocal)
                        {
                            sendStateObject.IPv6_LinkLocal = false;
                            sendStateObject.IPv6_SiteLocal = true;
                        }
                        else
                        { //notIsSiteLocal
                            sendStateObject.IPv6_LinkLocal = true;
                            sendStateObject.IPv6_SiteLocal = false;
                        }

                        ThreadPool.QueueUserWorkItem(new WaitCallback(SearchThreadv6), sendStateObject);

                        Thread.Sleep(100);

                        bRet = true;
                    }
                    catch (Exception e)
                    {
                        if (m_Log != null)
                        {
                            m_Log.Fatal(m_HostIpAddr, "Upnp.SearchV6() catch Exception", e);
                        }
                        throw new SdkException("Upnp.SearchV6() catch Exception", e);
                    }

                    return bRet;
                }
                catch (SdkException)
                {
                    //SdkException rethrow
                    throw;
                }
                catch (Exception e)
                {
                    if (m_Log != null)
                    {
                        m_Log.Fatal(m_HostIpAddr, "Upnp.SearchV6() catch Exception", e);
                    }
                    throw new SdkException("Upnp.SearchV6() catch Exception", e);
                }
                finally
                {
                    if (m_Log != null)
                    {
                        m_Log.Trace(m_HostIpAddr, "<- public bool SearchV6(int ttl, int timeout, bool immediatelyReport)", null);
                    }
                }
            }
            else
            {
                SdkException sse = new SdkException("Upnp.SearchV6() IPv6 is not supported.");
                if (m_Log != null)
                {
                    m_Log.Fatal(m_HostIpAddr, "Upnp.SearchV6() IPv6 is not supported.", sse);
                }
                throw sse;
            }
        }

        #endregion


        #region PROPERTY

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 検索した結果を取得します。
        /// 
        /// 実装手順
        /// 
        /// Logが設定されていれば、DebugレベルのログをLogに出力。
        /// 検索結果を格納している m_DeviceInfoList と m_DeviceInfoListv6 を合わせて返却する。
        /// </summary>
        /// \~English
        /// <summary>
        /// Acquire the result of search.
        /// 
        /// Flow of the process
        /// 
        /// If Log is set, output Debug level log to Log.
        /// Returns m_DeviceInfoList and m_DeviceInfoListv6 where Search results are stored, together. 
        /// </summary>
        /// \~
        public DeviceNetDescription[] GetDeviceList
        {
            get
            {
                if (m_Log != null)
                {
                    m_Log.Debug(m_HostIpAddr, "Upnp.GetDeviceList get " + (m_DeviceInfoList == null ? "null" : "[" + m_DeviceInfoList.ToString() + "]"), null);
                }
                // Each field is read once into a local, so a ClearDeviceList between the null
                // check and Concat cannot cause a null. With one list, that stored array itself is
                // returned; with neither, the result is null, not empty. With both, v4 entries
                // come first.
                DeviceNetDescription[] deviceInfoList = m_DeviceInfoList;
                DeviceNetDescription[] deviceInfoListv6 = m_DeviceInfoListv6;
                if (deviceInfoList == null || deviceInfoListv6 == null)
                {
                    return deviceInfoList ?? deviceInfoListv6;
                }
                return deviceInfoList.Concat(deviceInfoListv6).ToArray();
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 
        /// ホストIPアドレスを取得・設定する
        /// 
        /// 実装手順
        /// 
        /// Getter
        /// 
        /// 1. 現在のホストIPアドレスを返却する。
        /// 
        /// Setter
        /// 
        /// 1. 指定された値がIPアドレスとして解析できない場合、SdkException が発生する。
        /// 2. 指定されたホストIPアドレスを設定する。
        /// </summary>
        /// \~English
        /// <summary>
        /// Acquire and set host IP address
        /// 
        /// 
        /// Flow of the process
        /// 
        /// Getter
        /// 
        /// 1. Return the current host IP address.
        /// 
        /// Setter
        /// 
        /// 1. If the value cannot be parsed as an IP address, SdkException occurs.
        /// 2. Set the designated host IP address.
        /// </summary>
        /// \~
        public string HostIpAddr
        {
            get
            {
                return m_HostIpAddr;
            }
            set
            {
                try
                {
                    // Only checks that the value parses as an IP address. null is refused too,
                    // since Parse throws on it. A new value reaches only searches started
                    // afterwards.
                    IPAddress.Parse(value);
                }
                catch(Exception e)
                {
                    throw new SdkException("Upnp.HostIpAddr catch Exception", e);
                }
                
                m_HostIpAddr = value;
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 
        /// Siteローカルアドレスの使用可否を取得・設定する
        /// 
        /// 実装手順
        /// 
        /// Getter
        /// 
        /// 1. 内部的に保持している IsSiteLocal の状態を返却する。
        /// 
        /// Setter
        /// 
        /// 1. Search が処理中か IsSearchRunning メソッドで判定し、処理中である場合はログを出力し、Exception が発生する。
        /// 2. それ以外の場合、指定された値を設定する。
        /// </summary>
        /// \~English
        /// <summary>
        /// Acquire and set the possibility of use of site local address
        /// 
        /// 
        /// Flow of the process
        /// 
        /// Getter
        /// 
        /// 1. Return the IsSiteLocal status kept internally.
        /// 
        /// Setter
        /// 
        /// 1. Judge whether the search is processing or not by IsSearchRunning method,
        /// and output the log and generate Exception if it is processing.
        /// 2. Otherwise set the designated value.
        /// </summary>
        /// \~
        public bool IsSiteLocal
        {
            get
            {
                return m_IsSiteLocal;
            }
            set
            {
                // IsSearchRunning covers both the v4 and the v6 search, although only SearchV6
                // reads this value.
                if (IsSearchRunning())
                {
                    SdkException e = new SdkException("Upnp.IsSiteLocal Property Error. Search is running.");
                    if (m_Log != null)
                    {
                        m_Log.Fatal(m_HostIpAddr, "Upnp.IsSiteLocal Property Error. Search is running.", e);
                    }
                    throw e;
                }
                m_IsSiteLocal = value;
            }
        }

        /// <summary>
        /// \~Japanese
        /// <summary>
        /// 
        /// ネットワークログ情報を取得・設定する
        /// 
        /// 実装手順
        /// 
        /// Getter
        /// 
        /// 1. 現在のLogを返却する。
        /// 
        /// Setter
        /// 
        /// 1. 指定されたLoggingAbstract型の値をLogに格納する。
        /// </summary>
        /// \~English
        /// <summary>
        /// Acquire and set network log information
        /// 
        /// 
        /// Flow of the process
        /// 
        /// Getter
        /// 
        /// 1. Return the current Log.
        /// 
        /// Setter
        /// 
        /// 1. Store the designated LoggingAbstract value to Log.
        /// </summary>
        /// \~
        public LoggingAbstract Log
        {
            get
            {
                return m_Log;
            }
            set
            {
                m_Log = value;
            }
        }

        /// <summary>
        /// \~Japanese
        /// 
        /// <summary>
        /// サーチターゲットを取得・設定する
        /// 
        /// 実装手順
        /// 
        /// Getter
        /// 
        /// 1. Logが設定されていれば、DebugレベルのログをLogに出力。
        /// 2. m_SearchTarget を返却する。
        /// 
        /// Setter
        /// 
        /// 1. Logが設定されていれば、DebugレベルのログをLogに出力。
        /// 2. 値がnullならログを出力し、Exception が発生する。
        /// 3. m_SearchTarget に値を設定する。
        /// </summary>
        /// \~English
        /// <summary>
        /// Acquire and set search target
        ///
        /// Flow of the process
        /// 
        /// Getter
        /// 
        /// 1. If Log is set, output Debug level log to Log.
        /// 2. Return m_SearchTarget.
        /// Setter
        /// 
        /// 1. If Log is set, output Debug level log to Log.
        /// 2. If the value is null, output log and generate Exception.
        /// 3. Set the value to m_SearchTarget.
        /// </summary>
        /// \~
        public string SearchTarget
        {
            get
            {
                if (m_Log != null)
                {
                    m_Log.Debug(m_HostIpAddr, "Upnp.SearchTarget get " + (m_SearchTarget == null ? "null" : "[" + m_SearchTarget + "]"), null);
                }
                return m_SearchTarget;
            }
            set
            {
                if (m_Log != null)
                {
                    m_Log.Debug(m_HostIpAddr, "Upnp.SearchTarget set " + (value == null ? "null" : "[" + value + "]"), null);
                }

                // null is refused. Once a target is set, the default of alternating both built-in
                // targets comes back only with a new Upnp().
                if (value == null)
                {
                    SdkException e = new SdkException("Upnp.SearchTarget Property Error");
                    if (m_Log != null)
                    {
                        m_Log.Fatal(m_HostIpAddr, "Upnp.SearchTarget Property Error", e);
                    }
                    throw e;
                }
                m_SearchTarget = value;
            }
        }
        #endregion


        /// <summary>
        /// Sends the M-SEARCH requests on its own thread while the search thread receives on the
        /// same socket.
        /// </summary>
        private class SearchSendClass
        {
            #region Field

            /// <summary>
            /// \~Japanese<summary>ホストIPアドレスを格納する</summary>
            /// \~English<summary>Store host IP address </summary>
            /// \~
            private string m_HostIpAddr;

            /// <summary>
            /// \~Japanese<summary>SEND処理の中断フラグ</summary>
            /// \~English<summary>Interruption flag of send process</summary>
            /// \~
            private bool m_IsBreak;

            /// <summary>
            /// \~Japanese<summary>ログ情報ネットワークログへのインスタンスを取得する</summary>
            /// \~English<summary>Acquire an instance of log information network log</summary>
            /// \~
            private LoggingAbstract m_Log;

            /// <summary>
            /// \~Japanese<summary>マルチキャストアドレスを格納する変数を宣言する</summary>
            /// \~English<summary>Declare variables for storing multicast addresses</summary>
            /// \~
            private string m_MulticastAddr;

            /// <summary>
            /// \~Japanese<summary>送信タイムアウト時間を格納する</summary>
            /// \~English<summary>Store sending time out</summary>
            /// \~
            private int m_MxTime;

            /// <summary>
            /// \~Japanese<summary>リモートエンドポイントへの情報を格納するインスタンスを取得する</summary>
            /// \~English<summary>Acquire an instance for storing an information of remote endpoint</summary>
            /// \~
            private EndPoint m_RemoteEP;

            /// <summary>
            /// \~Japanese<summary>デバイス検索ターゲットを格納する[OpenAPI-1-0等]</summary>
            /// \~English<summary>Store device search target [OpenAPI-1-0, etc.]</summary>
            /// \~
            private string m_SearchTarget;

            /// <summary>
            /// \~Japanese<summary>ソケットへのインスタンスを取得する</summary>
            /// \~English<summary>Acquire an instance of socket</summary>
            /// \~
            private Socket m_sendSock;

            /// <summary>
            /// \~Japanese<summary>同期処理オブジェクトを設定する</summary>
            /// \~English<summary>Set synchronize processing object</summary>
            /// \~
            private object m_SyncObject;
            #endregion

            #region CONSTRUCTOR
            
            /// <summary>
            /// \~Japanese
            /// <summary>
            /// SearchSendClassクラスのコンストラクタです
            /// 
            /// 実装手順
            /// 
            /// 1. 指定された値を渡ってきたsocetをインスタンスに格納する
            /// 2. 指定された値を渡ってきた enpointをインスタンス RemoteEP に値を格納する。
            /// 3. 指定された値を渡ってきた searchTarget を SearchTarget に格納する。
            /// 4. 指定された値を渡ってきた mxTime を MxTimeに格納する
            /// 5. 指定された値を渡ってきた multicastAddress を m_MulticastAddr　に格納する
            /// 6. ログをnull設定する。
            /// 7. m_IsBreakのflagをfalseに設定する。
            /// 8. 指定された値を渡ってきた syncObject を m_SyncObject に格納する
            /// </summary>
            /// \~English
            /// <summary>
            /// This is constructor of SearchSendClass class.
            /// 
            /// Flow of the process
            /// 
            /// 1. Store the received designated value to the instance socket.
            /// 2. Store the received designated value to RemoteEP of endpoint.
            /// 3. Store the received designated value to searchTarget of SearchTarget.
            /// 4. Store the received designated value to mxTime to MxTime.
            /// 5. Store the received designated value to multicastAddress to m_MulticastAddr.
            /// 6. Set log to null.
            /// 7. Set m_IsBreak flag to false.
            /// 8. Store the received designated value to syncObject to m_SyncObject.
            /// </summary>
            /// \~
            public SearchSendClass(Socket socket, EndPoint endPoint, string multicastAddress,string searchTarget, int mxTime, ref object syncObject)
            {
                m_sendSock = socket;
                m_RemoteEP = endPoint;
                m_SearchTarget = searchTarget;
                // mxTime is in seconds and goes into the MX header unchanged.
                m_MxTime = mxTime;
                m_MulticastAddr = multicastAddress;
                m_Log = null;
                m_IsBreak = false;
                // The search thread's lock object is stored by reference, so both sides lock the
                // same instance.
                m_SyncObject = syncObject;
            }

            #endregion


            #region PUBLIC_METHODS
            
            /// <summary>
            /// \~Japanese<summary>デバイス探索パケット送信</summary>
            /// \~English<summary>Send device discovery packet</summary>
            /// \~
            public void SearchSendMethod()
            {
                // A set target is sent 3 times, 3 s apart, taking about 9 s. With no target, the
                // default request and an OpenAPI-3-0 request alternate: 6 datagrams 3 s apart,
                // about 18 s. Setting IsBreak ends sending at the next check.
                string searchTarget = null;

                if (m_SearchTarget != null)
                {
                    searchTarget = m_SearchTarget;
                }
                else
                {
                    searchTarget = SEARCH_TARGET;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("M-SEARCH * HTTP/1.1\r\nHOST: ");
                sb.Append(m_MulticastAddr);
                sb.Append(":");
                sb.Append(MULTICAST_PORT);
                sb.Append("\r\nMAN: \"ssdp:discover\"\r\nMX: ");
                sb.Append(m_MxTime);
                sb.Append("\r\nST: ");
                sb.Append(searchTarget);
                sb.Append("\r\n\r\n");

                string strData_Send_origin = sb.ToString();

                try
                {
                    // m_SearchTarget is tested rather than searchTarget, which is never null here.
                    if (m_SearchTarget != null)
                    {
                        byte[] senddata = Encoding.ASCII.GetBytes(strData_Send_origin);

                        for (int i = 0; i < 3; i++)
                        {
                            lock (m_SyncObject)
                            {
                                //中断済みならソケットは閉じられているため、ロック内で確かめる
                                if (m_IsBreak)
                                {
                                    return;
                                }

                                m_sendSock.SendTo(senddata, m_RemoteEP);
                            }

                            // The sleep is outside the lock, so closing the socket waits at most
                            // for one SendTo, not for the 3 s pause.
                            Thread.Sleep(3000);
                        }
                    }
                    else
                    {
                        // OpenAPI-3-0
                        string strData_Send_OpenAPI_3_0 = "M-SEARCH * HTTP/1.1\r\nHOST: " + m_MulticastAddr + ":" + MULTICAST_PORT + "\r\nMAN: \"ssdp:discover\"\r\nMX: " + m_MxTime + "\r\nST: http://www.dradevio.com/service/OpenAPI-3-0\r\n\r\n";

                        byte[] senddata = Encoding.ASCII.GetBytes(strData_Send_origin);
                        byte[] senddata_OpenAPI_3_0 = Encoding.ASCII.GetBytes(strData_Send_OpenAPI_3_0);

                        for (int i = 0; i < 3; i++)
                        {
                            lock (m_SyncObject)
                            {
                                // Checked again under the lock before each of the two sends,
                                // because a break can arrive during either pause.
                                if (m_IsBreak)
                                {
                                    return;
                                }

                                m_sendSock.SendTo(senddata, m_RemoteEP);
                            }

                            Thread.Sleep(3000);

                            lock (m_SyncObject)
                            {
                                if (m_IsBreak)
                                {
                                    return;
                                }

                                m_sendSock.SendTo(senddata_OpenAPI_3_0, m_RemoteEP);
                            }

                            Thread.Sleep(3000);
                        }
                    }
                }
                catch (SocketException se)
                {
                    // A SocketException ends all further sends. It is only logged, and the search
                    // thread keeps receiving until its timeout or a cancel.
                    if (m_Log != null)
                    {
                        m_Log.Operational(m_HostIpAddr, null, se);
                        m_Log.Fatal(m_HostIpAddr, "SearchSendClass.SearchSendMethod() catch Exception", se);
                    }
                }
            }

            #endregion

            #region PROPERTY
            
            /// <summary>
            /// \~Japanese<summary>ホストIPアドレスを取得・設定する</summary>
            /// \~English<summary>Acquire and set host IP address</summary>
            /// \~
            public string HostIpAddr
            {
                get
                {
                    return m_HostIpAddr;
                }
                set
                {
                    try
                    {
                        // In this class the address is used only in log calls.
                        IPAddress.Parse(value);
                    }
                    catch (Exception e)
                    {
                        throw new SdkException("Upnp.HostIpAddr catch Exception", e);
                    }

                    m_HostIpAddr = value;
                }
            }

            /// <summary>
            /// \~Japanese<summary>ブレークフラグの設定</summary>
            /// \~English<summary>Set break flag</summary>
            /// \~
            public bool IsBreak
            {
                // Write-only. The search thread sets it under m_SyncObject, and the sender reads
                // it under the same lock.
                set
                {
                    m_IsBreak = value;
                }
            }

            /// <summary>
            /// \~Japanese<summary>ネットワークログ情報を取得・設定する</summary>
            /// \~English<summary>Acquire and set network log information</summary>
            /// \~
            public LoggingAbstract Log
            {
                get
                {
                    return m_Log;
                }
                set
                {
                    m_Log = value;
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// \~Japanese<summary>デバイス検索イベントデータを定義するクラスです。</summary>
    /// \~English<summary>This is a class for defining device search event data.</summary>
    /// \~
    public class cEventArgs_Search : System.EventArgs
    {
        /// <summary>
        /// \~Japanese<summary>デバイス情報を格納するインスタンスを取得します</summary>
        /// \~English<summary>Acquire an instance for storing device information</summary>
        /// \~
        public DeviceNetDescription deviceInfo;
    }

}
