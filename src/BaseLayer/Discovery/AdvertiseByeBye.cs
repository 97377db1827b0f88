/*
 * Listens for SSDP NOTIFY datagrams on UDP port 1900 through the IPv4 multicast group, keeps only
 * those whose NT header contains the configured service ID, and reports alive and byebye
 * announcements through two events. Recieve marks the object as running and queues ReceiveThread
 * on the thread pool. That thread binds the socket, starts a one-second timer and loops, posting
 * one asynchronous receive at a time and waiting on m_MREvent until
 * CreateAdvertiseByeByeInfoCallback signals it. The callback turns each matching datagram into a
 * pending entry in m_AdvertiseList or m_ByeByeList under m_Mut, and the timer handler later raises
 * the event for entries older than the wait time and removes them. RecieveCancel sets the cancel
 * flag and the event, so the loop exits and its cleanup closes the timer and socket and clears the
 * lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Timers;
using System.Net.Sockets;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.Common.Util;
using DRADEVIO.OpenAPISDK.Common.SdkException;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{
	public class AdvertiseByeBye
	{
		#region Constant

		/// <summary>
		/// advertise/byebye NTS値
		/// </summary>
		private const string ADVERTISE_NTS = "ssdp:alive";
		/// <summary>
		/// These are compared with StartsWith against the NTS header value, so any NTS that begins
		/// with one of these strings is treated as alive or byebye.
		/// </summary>
		private const string BYEBYE_NTS = "ssdp:byebye";


		/// <summary>
		/// 多重ブロードキャスト(マルチキャスト)アドレス
		/// </summary>
		private const string MULTICAST_ADDR = "239.255.255.250";
		/// <summary>
		/// The receiver binds IPAddress.Any on this port and joins this group; ReuseAddress is set
		/// before binding so the port can be shared with other listeners on the same host.
		/// </summary>
		private const int MULTICAST_PORT = 1900;

		/// <summary>
		/// 検索対象サービスID
		/// </summary>
		private const string SERVICE_ID = "http://www.dradevio.com/service/";

		#endregion

		#region Member
		/// <summary>
		/// An entry must be strictly older than this many milliseconds before the timer raises its
		/// event; the constructor and CallBackWaiteTime reject values under 1000.
		/// </summary>
		private int m_CallBackWaitTime;
		/// <summary>
		/// True from the moment Recieve accepts a start until ReceiveThread's cleanup finishes;
		/// Recieve refuses a second start while it is set.
		/// </summary>
		protected bool m_ThreadFlg;
		/// <summary>
		/// Checked by the receive loop after each wake-up and by the receive callback; once it is
		/// true the loop breaks and the callback only signals the event.
		/// </summary>
		protected bool m_CancelFlg;
		/// <summary>
		/// Matched as a substring of each datagram's NT header value, so a longer NT that contains
		/// it still matches.
		/// </summary>
		private string m_CheckServiceID;
        protected LoggingAbstract m_Log;
        //受信送信同期用
        protected Mutex m_Mut;
        /// <summary>
        /// Shared with the ReceiveStateObject. The loop resets it before each receive and blocks on
        /// it, and the callback or RecieveCancel sets it to release the loop.
        /// </summary>
        protected ManualResetEvent m_MREvent;
        /// <summary>
        /// Used only as the first argument of log calls; the socket never binds to it.
        /// </summary>
        protected string m_HostIpAddr;

        /// <summary>
        /// Pending alive entries, kept unique by IP address. ReceiveThread creates the list and
        /// sets it back to null in its cleanup, so it exists only while a receive thread runs;
        /// reads and writes go through m_Mut.
        /// </summary>
        protected ArrayList m_AdvertiseList;
        /// <summary>
        /// Pending byebye entries, kept unique by MAC address, with the same lifetime and locking
        /// as m_AdvertiseList.
        /// </summary>
        protected ArrayList m_ByeByeList;
        /// <summary>
        /// AdvertiseByeByeのイベント型
        /// </summary>
        public event ADVERTISE_CALLBACK AdvertiseCallback;
        public event BYEBYE_CALLBACK ByeByeCallback;

        /// <summary>
        /// Stored boxed in the ArrayLists; ArrayList.Remove finds an entry by value equality of its
        /// three fields, which is how the timer handler removes the entry it has just reported.
        /// </summary>
        private struct RecieveList
        {
            public DeviceNetDescription deviceInfo;
            public string DeviceDescriptionURI;
            /// <summary>
            /// Local time the first datagram for this device was accepted. Later duplicates are
            /// dropped rather than refreshing it, so the event timing counts from the first
            /// datagram.
            /// </summary>
            public DateTime dt;
        }
		#endregion

		#region Constractor
		/// <summary>
		/// 各メンバ変数の初期化 
		/// </summary>
		public AdvertiseByeBye()
		{
			// The logger is still null here, so the host address lookup below runs without
			// logging; assign Log afterwards to enable it.
			m_Log = null;
			m_CheckServiceID = SERVICE_ID;
			m_CallBackWaitTime = 2000;
			m_ThreadFlg = false;
			m_CancelFlg = false;
            m_AdvertiseList = null;
            m_ByeByeList = null;
            m_Mut = new Mutex();
		    m_MREvent = new ManualResetEvent(false);
            // Resolved once at construction; the HostIpAddr setter can replace it later.
            m_HostIpAddr = DnsUtil.GetOwnIPAddress(null, m_Log);

        }

        public AdvertiseByeBye(string checkServiceID, int callbackWaitTime)
            :this()
		{
		    // Chained through this(), so the defaults, the mutex and the event already exist when
		    // these checks run.
		    if(null == checkServiceID)
		    {
		        throw new SdkException("AdvertiseByeBye Parameter Error: checkServiceID");
		    }
		    m_CheckServiceID = checkServiceID;
		    // Same lower bound as the CallBackWaiteTime setter: for example 999 throws and 1000 is
		    // accepted.
		    if(callbackWaitTime < 1000)
		    {
                throw new SdkException("AdvertiseByeBye Parameter Error: callbackWaitTime");
		    }
		    m_CallBackWaitTime = callbackWaitTime;
		}
		#endregion

        #region Method
        //非同期受信のコールバック
        protected virtual void CreateAdvertiseByeByeInfoCallback(IAsyncResult ar)
        {
            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "-> protected virtual void CreateAdvertiseByeByeInfoCallback(IAsyncResult ar) ");
            }
            try
            {
                // The state is the ReceiveStateObject built in ReceiveThread, and its MREvent is
                // the same object as m_MREvent.
                ReceiveStateObject so = (ReceiveStateObject)ar.AsyncState;
                Thread.Sleep(10);
                // Once cancelled, the datagram is not read at all; the callback only wakes the
                // loop so it can see the flag and exit.
                if (m_CancelFlg)
                {
                    if (null != so.MREvent)
                    {
                        if ((IntPtr)(-1) != so.MREvent.Handle)
                        {
                            so.MREvent.Set();
                        }
                    }
                    if (null != m_Log)
                    {
                        m_Log.Trace(m_HostIpAddr, "Cancel");
                    }
                }
                else
                {
                    if (null != so.Socket)
                    {
                        Thread.Sleep(10);
                        if ((IntPtr)(-1) != so.Socket.Handle)
                        {
                            try
                            {
                                //ゼロバイトのデータグラムはトランスポート接続にエラーを引き起こすため
                                //複数受付とする
                                if (0 < so.Socket.EndReceiveFrom(ar, ref so.m_tempRemoteEP))
                                {
                                    //暫定対応：受信内容が文字列IPv4としているので、バイナリーデータ受信した場合に異常動作の可能性あり
                                    string buffDataString = Encoding.ASCII.GetString(so.Buffer);

                                    // The whole buffer is decoded, not just the received byte
                                    // count, so the text ends with the NUL characters left by the
                                    // loop's Array.Clear.
                                    if (0 < buffDataString.Length)
                                    {
                                        //★対象サービスID検出処理
                                        string NT = HttpMethods.GetTagValue("NT", buffDataString);
                                        // A datagram with no NT header, or whose NT lacks the
                                        // service ID, falls through to the final event Set; it is
                                        // dropped but still lets the loop post the next receive.
                                        if (null != NT && -1 < NT.IndexOf(m_CheckServiceID))
                                        {
                                            // The IP address comes from the sender endpoint that
                                            // EndReceiveFrom filled in, and the MAC address is
                                            // taken from the USN header.
                                            DeviceNetDescription dev = new DeviceNetDescription();  
                                            //★send devices IPaddr
                                            dev.IPAddress = ((IPEndPoint)so.m_tempRemoteEP).Address.ToString();
                                            //★MACaddr
                                            dev.MacAddress = HttpMethods.UsnToMacAddress(HttpMethods.GetTagValue("USN", buffDataString));
                                            //★advertize or byebye
                                            string NTS = HttpMethods.GetTagValue("NTS", buffDataString);
                                            
                                            // A datagram without an NTS header is dropped. An
                                            // alive message is queued only when AdvertiseCallback
                                            // has a subscriber, and a byebye only when
                                            // ByeByeCallback has one.
                                            if (null != NTS)
                                            {
                                                //advertize
                                                if (null != AdvertiseCallback && NTS.StartsWith(ADVERTISE_NTS))
                                                {
                                                    //★DeviceNetDescription check（タイマーが同じリストから削除するためミューテックス内で行う）
                                                    m_Mut.WaitOne();
                                                    try
                                                    {
                                                        foreach (RecieveList entry in m_AdvertiseList)
                                                        {
                                                            // A device already pending under the same IP address
                                                            // is ignored, so repeated alive messages inside the
                                                            // wait window produce one event. Returning inside
                                                            // the try still runs the finally that releases
                                                            // m_Mut.
                                                            if(entry.deviceInfo.IPAddress == dev.IPAddress)
                                                            {
                                                                if (null != so.MREvent)
                                                                {
                                                                    so.MREvent.Set();
                                                                }
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        m_Mut.ReleaseMutex();
                                                    }
                                                    RecieveList rcv = new RecieveList();
                                                    rcv.deviceInfo = dev;
                                                    rcv.dt = DateTime.Now;
                                                    // The LOCATION header becomes the
                                                    // DeviceDescriptionURI that is passed to the
                                                    // advertise event.
                                                    rcv.DeviceDescriptionURI = HttpMethods.GetTagValue("LOCATION", buffDataString);

                                                    m_Mut.WaitOne();
                                                    //list 追加
                                                    m_AdvertiseList.Add(rcv);
                                                    if(null != m_Log)
                                                    {
                                                        m_Log.Info(m_HostIpAddr, "Add Advertise list [" + dev.IPAddress + "]");
                                                    }
                                                    m_Mut.ReleaseMutex();
                                                }
                                                //byebye
                                                if (null != ByeByeCallback && NTS.StartsWith(BYEBYE_NTS))
                                                {
                                                    //★DeviceNetDescription check（タイマーが同じリストから削除するためミューテックス内で行う）
                                                    m_Mut.WaitOne();
                                                    try
                                                    {
                                                        foreach (RecieveList entry in m_ByeByeList)
                                                        {
                                                            // Byebye duplicates are matched on MAC address
                                                            // rather than IP address, so a device is reported
                                                            // once per window even if it sends from another
                                                            // address.
                                                            if (entry.deviceInfo.MacAddress == dev.MacAddress)
                                                            {
                                                                if (null != so.MREvent)
                                                                {
                                                                    so.MREvent.Set();
                                                                }
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        m_Mut.ReleaseMutex();
                                                    }
                                                    // DeviceDescriptionURI is never assigned for byebye
                                                    // entries, so the byebye event receives it as null.
                                                    RecieveList rcv = new RecieveList();
                                                    rcv.deviceInfo = dev;
                                                    rcv.dt = DateTime.Now;

                                                    m_Mut.WaitOne();
                                                    //list 追加
                                                    m_ByeByeList.Add(rcv);
                                                    if (null != m_Log)
                                                    {
                                                        m_Log.Info(m_HostIpAddr, "Add Byebye list [" + dev.IPAddress + "]");
                                                    }
                                                    m_Mut.ReleaseMutex();
                                                }
                                            }
                                        }

                                    }                                    
                                }
                            }
                            catch (SocketException se)
                            {
                                // MessageSize means the datagram was larger than the buffer. It is
                                // not logged, but the event is still set so that reception
                                // continues.
                                if ((int)SocketError.MessageSize != se.ErrorCode && null != m_Log)
                                {
                                    m_Log.Operational(m_HostIpAddr, null, se);
                                }
                                if (null != so.MREvent)
                                {
                                    so.MREvent.Set();
                                }
                                return;
                            }
                        }
                    }
                    // Reached after a datagram has been handled or dropped; setting the event
                    // wakes ReceiveThread so it posts the next receive.
                    if (null != so.MREvent)
                    {
                        if ((IntPtr)(-1) != so.MREvent.Handle)
                        {
                            so.MREvent.Set();
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                // Any other failure, for example a list that cleanup has already set to null, is
                // logged, and m_MREvent is set directly so the loop does not stay blocked.
                if (null != m_Log)
                {
                    m_Log.Operational(m_HostIpAddr, null, ex);
                }
                //処理に失敗しても次の受信を待ち受ける
                m_MREvent.Set();
            }
            finally
            {
                if (null != m_Log)
                {
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void CreateAdvertiseByeByeInfoCallback(IAsyncResult ar) ");
                }
            }
        }
        //受信スレッド実行中チェック
        public bool IsRecieveRunning()
        {
            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "-> public bool IsRecieveRunning()");
                 m_Log.Debug(m_HostIpAddr, "AdvertiseByeBye.IsRecieveRunning get [" + m_ThreadFlg.ToString() + "]");
                 m_Log.Trace(m_HostIpAddr, "<- public bool IsRecieveRunning()");
            }
            return m_ThreadFlg;
        }
        //コールバックイベント存在確認
        protected bool isSetCallback()
        {
            // Recieve calls this first and throws if neither event has a subscriber.
            if(null == AdvertiseCallback && null == ByeByeCallback)
            {
                return false;
            }
            return true;
        }
        //advertize受信コールバック処理を実行する
        protected virtual void OnAdvertiseCallback(cEventArgs_Advertise e)
        {
            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "-> protected virtual void OnAdvertiseCallback(cEventArgs_Advertise e)");
            }
            // This is called from the timer handler while m_Mut is held, so a subscriber runs on a
            // timer thread and blocks new list entries until it returns.
            if(null != AdvertiseCallback)
            {
                AdvertiseCallback(this, e);
            }
            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "<- protected virtual void OnAdvertiseCallback(cEventArgs_Advertise e)");
            }
        }
        //byebye受信コールバック処理を実行する
        protected virtual void OnByeByeCallback(cEventArgs_ByeBye e)
        {
            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "-> protected virtual void OnByeByeCallback(cEventArgs_ByeBye e)");
            }
            // Runs under the same conditions as OnAdvertiseCallback: on a timer thread with m_Mut
            // held.
            if (null != ByeByeCallback)
            {
                ByeByeCallback(this, e);
            }
            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "<- protected virtual void OnByeByeCallback(cEventArgs_ByeBye e)");
            }
        }
        //リスト経過時間をチェックする処理
        protected virtual void OnRecieveListCheckEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The mutex is held for the whole scan, including the event handlers, so the
                // receive callback cannot add entries meanwhile; the finally releases it.
                m_Mut.WaitOne();

                if (null != m_Log)
                {
                    m_Log.Trace(m_HostIpAddr, "-> protected virtual void OnRecieveListCheckEvent(object sender, System.Timers.ElapsedEventArgs e)");
                }

                int countBefore;
                int checkTime = 0;

                //advertize
                if (0 < m_AdvertiseList.Count)
                {
                    // Each pass reports and removes at most one expired entry, and the loop
                    // repeats until a pass removes nothing. Example: 3 entries, 2 of them expired.
                    // Pass 1 brings the count from 3 to 2, pass 2 from 2 to 1, and pass 3 finds
                    // nothing, so the count stays at 1 and the loop exits.
                    do
                    {
                        countBefore = m_AdvertiseList.Count;
                        foreach (RecieveList rcv in m_AdvertiseList)
                        {
                            // Age in whole milliseconds. With the 2000 ms default and the 1000 ms
                            // timer, an entry added at any point between ticks is reported on the
                            // third tick after it, between 2 and 3 seconds after it was added.
                            checkTime = (int)DateTime.Now.Subtract(rcv.dt).TotalMilliseconds;
                            if (checkTime > m_CallBackWaitTime)
                            {
                                //イベント実行
                                cEventArgs_Advertise arg = new cEventArgs_Advertise();
                                arg.deviceInfo = rcv.deviceInfo;
                                arg.DeviceDescriptionURI = rcv.DeviceDescriptionURI;
                                OnAdvertiseCallback(arg);
                                //---
                                m_AdvertiseList.Remove(rcv);
                                // The foreach must stop after Remove because changing an ArrayList
                                // invalidates its enumerator; the do-while then restarts the scan.
                                break;
                            }
                        }
                    } while (countBefore != m_AdvertiseList.Count);
                }
                //---------
                //byebye
                if (0 < m_ByeByeList.Count)
                {
                    // Same removal scheme as the advertise list, raising ByeByeCallback instead.
                    do
                    {
                        countBefore = m_ByeByeList.Count;
                        foreach (RecieveList rcv in m_ByeByeList)
                        {
                            checkTime = (int)DateTime.Now.Subtract(rcv.dt).TotalMilliseconds;
                            if (checkTime > m_CallBackWaitTime)
                            {
                                //イベント実行
                                cEventArgs_ByeBye arg = new cEventArgs_ByeBye();
                                arg.deviceInfo = rcv.deviceInfo;
                                arg.DeviceDescriptionURI = rcv.DeviceDescriptionURI;
                                OnByeByeCallback(arg);
                                //---
                                m_ByeByeList.Remove(rcv);
                                break;
                            }
                        }
                    } while (countBefore != m_ByeByeList.Count);
                }
            }
            catch (Exception ex)
            {
                if (null != m_Log)
                {
                    m_Log.Operational(m_HostIpAddr, null, ex);
                    m_Log.Fatal(m_HostIpAddr, "AdvertiseByeBye.OnRecieveListCheckEvent() catch Exception", ex);
                }
            }
            finally
            {
                if (null != m_Log)
                {
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void OnRecieveListCheckEvent(object sender, System.Timers.ElapsedEventArgs e)");
                }
                m_Mut.ReleaseMutex();
            }
        }
        //受信スレッド
        protected virtual void ReceiveThread(object state)
        {
            if (null != m_Log)
            {
                m_Log.Trace(m_HostIpAddr, "-> protected virtual void ReceiveThread(object state)");
            }
            System.Timers.Timer objTim = null;
            Socket sock = null;
            try
            {
                // A cancel that arrives between Recieve and the thread starting skips all socket
                // setup; the finally still clears m_ThreadFlg.
                if (m_CancelFlg)
                {
                    if (null != m_Log)
                    {
                        m_Log.Info(m_HostIpAddr, "Cancel");
                    }
                }
                else
                {
                    // Only a template for the sender address; EndReceiveFrom writes the actual
                    // sender into the state object's copy.
                    EndPoint tempRemoteEP = new IPEndPoint(IPAddress.Any, 0);
                    IPAddress any = IPAddress.Any;
                    EndPoint localEP = new IPEndPoint(any, AdvertiseByeBye.MULTICAST_PORT); 
                    MulticastOption multicast = new MulticastOption(IPAddress.Parse(MULTICAST_ADDR), any);
                    if (null == localEP)
                    {
                        if (null != m_Log)
                        {
                            m_Log.Info(m_HostIpAddr, "Host IP Address unkown [" + m_HostIpAddr + "]");
                        }
                    }
                    else
                    {
                        //ソケット作成
                        sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        // ReuseAddress must be set before Bind to take effect. Membership is added
                        // after Bind and joins on the default interface, because the interface
                        // argument is IPAddress.Any.
                        sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                        sock.Bind(localEP);
                        sock.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, multicast); 
                        //非同期受信用データ作成
                        ReceiveStateObject so = new ReceiveStateObject();
                        so.Socket = sock;
                        so.m_tempRemoteEP = tempRemoteEP;
                        so.MREvent = m_MREvent;

                        // The lists are created before the timer starts, so the first tick finds
                        // them non-null.
                        m_AdvertiseList = new ArrayList();
                        m_ByeByeList = new ArrayList();
 
                        // The Elapsed handler runs on pool threads and can overlap the receive
                        // callback, which is why both take m_Mut around the lists.
                        objTim = new System.Timers.Timer(1000);
                        objTim.Elapsed += new ElapsedEventHandler(OnRecieveListCheckEvent);
                        objTim.Enabled = true;
                        GC.KeepAlive(objTim);
                        
                        //受信処理
                        if (!m_CancelFlg)
                        {
                            while (true)
                            {
                                // Resetting before posting the receive keeps a Set left over from
                                // the previous datagram from satisfying the next wait.
                                m_MREvent.Reset();
                                //リセット前に来た取消の通知はリセットで消えるため、フラグで確かめる
                                if (m_CancelFlg)
                                {
                                    break;
                                }
                                // Clearing matters because the callback decodes the entire buffer;
                                // without it, the tail of a longer earlier datagram would be
                                // parsed along with the new one.
                                Array.Clear(so.Buffer, 0, so.BufferSize);
                                // Only one receive is outstanding at a time; the next one is
                                // posted after the callback or RecieveCancel sets the event.
                                sock.BeginReceiveFrom(so.Buffer, 0, so.BufferSize, SocketFlags.None, ref tempRemoteEP, new AsyncCallback(CreateAdvertiseByeByeInfoCallback), so);
                                if (m_MREvent.WaitOne())
                                {
                                    //Sleep
                                    Thread.Sleep(10);
                                    if (m_CancelFlg)
                                    {
                                        //待ち受け終了
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (null != m_Log)
                {
                    m_Log.Operational(m_HostIpAddr, null, ex);
                    m_Log.Fatal(m_HostIpAddr, "AdvertiseByeBye.ReceiveThread() catch Exception", ex);
                }
            }
            finally
            {
                if (null != objTim)
                {
                    objTim.Close();
                    objTim = null; 
                }
                // The lists are cleared under the mutex, so a timer handler that is still running
                // finishes with them first.
                m_Mut.WaitOne();
                m_AdvertiseList = null;
                m_ByeByeList = null;

                m_Mut.ReleaseMutex();                
                if (null != sock)
                {
                    sock.Close();
                    sock = null;
                }
                // Cleared only after the timer and socket are closed, so Recieve can start a new
                // thread once cleanup is done; the event reset leaves the event unsignalled for
                // that next run.
                m_ThreadFlg = false;
                m_MREvent.Reset();
                if (null != m_Log)
                {
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void ReceiveThread(object state)");
                }
            }
        }
        //advertise/byebye受信処理を開始する
        //受信可否状態を返す 可:true 不可:false
        //メソッドの呼出し前にAdvertiseCallbackEventイベントを設定する必要あり。
        public bool Recieve()
        {
            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "-> public bool Recieve()");
            }
            try
            {
                //イベントチェック
                if(!isSetCallback())
                {
                    throw new SdkException("AdvertiseByeBye Recieve Callback Event Missing");
                }
                //送受信中は処理を受付けない
                if(m_ThreadFlg)
                {
                    // A call while a thread is running returns false rather than throwing. Both
                    // flags are set before queuing, so a second call returns false at once and a
                    // cancel left from an earlier run is cleared.
                    return false;
                }
                //スレッド初期化
                m_ThreadFlg = true;
                //スレッド処理キャンセルフラグ初期化
                m_CancelFlg = false;

                //スレッドプールに格納する。処理が行われていない場合は実行される。	
                ThreadPool.QueueUserWorkItem(new WaitCallback(ReceiveThread));
                if (null != m_Log)
                {
                    m_Log.Debug(m_HostIpAddr, "-> Advertise/byebye ReceiveThread start");
                }
                // True means the thread was queued, not that the socket bound; bind errors are
                // only logged inside ReceiveThread, and they end the thread.
                return true;
            }
            catch (SdkException)
            {
                // An SdkException passes through unchanged; any other exception is logged and
                // wrapped.
                throw;
            }
            catch (Exception ex)
            {
                if (null != m_Log)
                {
                    m_Log.Fatal(m_HostIpAddr, "AdvertiseByeBye.Recieve() catch Exception", ex);
                }
                throw new SdkException("AdvertiseByeBye Recieve Error", ex);
            }
            finally
            {
                if (null != m_Log)
                {
                     m_Log.Trace(m_HostIpAddr, "<- public bool Recieve()");
                }
            }
        }
        //advertize/byebye受信処理を終了する
        public void RecieveCancel()
        {
            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "-> public void RecieveCancel()");
            }

            // The flag is set even when nothing is running, and Recieve clears it on the next
            // start. The event is set only while a thread exists, so the loop's blocked WaitOne
            // returns and the loop sees the flag.
            m_CancelFlg = true;
            if(m_ThreadFlg)
            {
			    m_MREvent.Set();
            }

            if (null != m_Log)
            {
                 m_Log.Trace(m_HostIpAddr, "<- public void RecieveCancel()");
            }
        }
        #endregion



        #region Property

        public int CallBackWaiteTime
        {
            set 
            {
                if (null != m_Log)
                {
                    m_Log.Debug(m_HostIpAddr, "AdvertiseByeBye.CallBackWaiteTime set [" + value.ToString() + "]");
                }
                // The new value applies from the next timer tick, including to entries that are
                // already pending.
                if (1000 > value)
                {
                    throw new SdkException("AdvertiseByeBye Property Error: CallBackWaiteTime");
                }
                m_CallBackWaitTime = value;
            }
            get 
            {
                if (null != m_Log)
                {
                    m_Log.Debug(m_HostIpAddr, "AdvertiseByeBye.CallBackWaiteTime get [" + m_CallBackWaitTime.ToString() + "]");
                }
                return m_CallBackWaitTime; 
            }
        }

        public string CheckServiceID
        {
            set
            {
                if (null != m_Log)
                {
                    m_Log.Debug(m_HostIpAddr, "AdvertiseByeBye.CheckServiceID set " + (null == value ? "null" : "[" + value + "]"));
                }
                // Null is rejected; the new value applies to the next datagram received.
                if (null == value)
                {
                    throw new SdkException("AdvertiseByeBye Property Error: CheckServiceID");
                }
                m_CheckServiceID = value;
            }
            get 
            {
                if (null != m_Log)
                {
                    m_Log.Debug(m_HostIpAddr, "AdvertiseByeBye.CheckServiceID get " + (null == m_CheckServiceID ? "null" : "[" + m_CheckServiceID + "]"));
                }
                return m_CheckServiceID; 
            }
        }
        public string HostIpAddr
        {
            get { return m_HostIpAddr; }
            set
            {
                try
                {
                    // Parse is used only to validate the value, and the original string is what
                    // gets stored; any parse failure, including null, becomes an SdkException.
                    IPAddress.Parse(value);
                }
                catch (Exception ex)
                {
                    throw new SdkException("HostIpAddr set error", ex);
                }
                m_HostIpAddr = value;
            }
        }


        public LoggingAbstract Log
        {
            get { return m_Log; }
            // Null turns off all logging, since every method checks for a logger before writing.
            set { m_Log = value; }
        }
        #endregion
	}
}
