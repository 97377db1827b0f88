/*
 * Specializes the SSDP listener for IPv6. It reuses the base receive callback, pending lists and
 * one-second timer unchanged, and replaces only the thread that creates the socket and the method
 * that starts it. ReceiveThread binds an IPv6 UDP socket to port 1900 and joins either the
 * link-scope or the site-scope group chosen through IsSiteLocal, on the interface given by IfNo
 * when it is non-zero. The new Recieve refuses to start when the operating system lacks IPv6
 * support. Both properties are read when the thread starts, so set them before calling Recieve.
 */
using System;
using System.Collections;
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
	/// <summary>
	/// AdvertiseByeByeV6
	/// IPv6対応
	///  Socket処理メンバメソッド追加処理（IPv6サポート用）追加
	/// </summary>
	public class AdvertiseByeByeV6 : AdvertiseByeBye
	{
		#region Constant

		/// <summary>
		/// マルチキャストアドレス/待受ポート番号
		/// </summary>
		private string MULTICAST_ADDR = "[ff02::c]";
		/// <summary>
		/// IsSiteLocal copies one of these into MULTICAST_ADDR; IPv6Normalize strips the brackets
		/// before parsing.
		/// </summary>
		private const string MULTICAST_ADDR_V6_LINK = "[ff02::c]";
		private const string MULTICAST_ADDR_V6_SITE = "[ff05::c]";
		/// <summary>
		/// Hides the base class's private constant with the same port value.
		/// </summary>
		private const int MULTICAST_PORT = 1900;

		#endregion

		#region Member
		/// <summary>
		/// Interface index for the group join; 0 joins without naming an interface.
		/// </summary>
		private int m_IfNo;
		/// <summary>
		/// Only records the last value set; the effect is held in MULTICAST_ADDR.
		/// </summary>
		private bool m_IsSiteLocal;
		#endregion

		/// <summary>
		/// Accepts a bracketed or bare IPv6 literal; for example "[ff05::c]" becomes "ff05::c"
		/// before parsing. Brackets are stripped only when both are present, and a FormatException
		/// is logged and rethrown as SdkException.
		/// </summary>
		private IPAddress IPv6Normalize(string strAddress)
        {
			IPAddress objIPAddress = null;
			string objIPString = strAddress;

			//'['と']'で囲われた文字列はIPv6アドレスの形式を満たしていないために除去
			if( ( '[' == objIPString[0] ) && ( ']' == objIPString[ objIPString.Length - 1 ] ) )
			{
				objIPString = objIPString.Substring( 1, objIPString.Length - 2 );
			}

			//IPアドレスのparse
			try
			{
				objIPAddress = IPAddress.Parse( objIPString );
			}
			catch(System.FormatException ex )
			{
				if( null != m_Log )
				{
					 m_Log.Fatal( m_HostIpAddr, "AdvertiseByeByeV6 IPv6Normalize Exception", ex );
				}
				throw new SdkException( "AdvertiseByeByeV6 IPv6Normalize Exception", ex );
			}

            return objIPAddress;
        }

        //受信スレッド IPv6用
        protected override void ReceiveThread(object state)
        {
            if (null != m_Log)
            {
                m_Log.Trace(m_HostIpAddr, "-> protected virtual void ReceiveThread(object state)");
            }
            System.Timers.Timer objTim = null;
            Socket sock = null;
            try
            {
                if (m_CancelFlg)
                {
                    if (null != m_Log)
                    {
                        m_Log.Info(m_HostIpAddr, "Cancel");
                    }
                }
                else
                {
                    EndPoint tempRemoteEP = new IPEndPoint(IPAddress.IPv6Any, 0);
                    EndPoint localEP = new IPEndPoint(IPAddress.IPv6Any, AdvertiseByeByeV6.MULTICAST_PORT); 
                    IPv6MulticastOption multicast = null;
					// With IfNo 0 the option carries no interface index; any other value is passed
					// as the interface index.
					if( 0 == m_IfNo )
					{
                    	multicast = new IPv6MulticastOption( IPv6Normalize( MULTICAST_ADDR ) );
					}
					else
					{
                    	multicast = new IPv6MulticastOption( IPv6Normalize( MULTICAST_ADDR ), m_IfNo );
					}

                    //ソケット作成
                    sock = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp);
                    // As in the IPv4 thread, ReuseAddress must be set before Bind, and the group
                    // is joined after binding.
                    sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

					//バインド
                    sock.Bind(localEP);
                    sock.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.AddMembership, multicast); 

                    //非同期受信用データ作成
                    ReceiveStateObject so = new ReceiveStateObject();
                    so.Socket = sock;
                    so.m_tempRemoteEP = tempRemoteEP;
                    so.MREvent = m_MREvent;

                    // Created before the timer starts, so the inherited timer handler finds them
                    // non-null.
                    m_AdvertiseList = new ArrayList();
                    m_ByeByeList = new ArrayList();

                    objTim = new System.Timers.Timer(1000);
                    objTim.Elapsed += new ElapsedEventHandler(OnRecieveListCheckEvent);
                    objTim.Enabled = true;
                    GC.KeepAlive(objTim);
                    
                    //受信処理
                    if (!m_CancelFlg)
                    {
                        while (true)
                        {
                            m_MREvent.Reset();
                            //リセット前に来た取消の通知はリセットで消えるため、フラグで確かめる
                            if (m_CancelFlg)
                            {
                                break;
                            }
                            Array.Clear(so.Buffer, 0, so.BufferSize);
                            // Receives complete in the inherited
                            // CreateAdvertiseByeByeInfoCallback, so NT filtering, duplicate checks
                            // and event timing are the same as for IPv4.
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
            catch (Exception ex)
            {
                // Only a Fatal entry is logged here; the finally still closes the timer and socket
                // and clears m_ThreadFlg.
                if (null != m_Log)
                {
                    m_Log.Fatal(m_HostIpAddr, "AdvertiseByeBye.ReceiveThreadv6() catch Exception", ex);
                }
            }
            finally
            {
                if (null != objTim)
                {
                    objTim.Close();
                    objTim = null;
                }
                m_Mut.WaitOne();
                m_AdvertiseList = null;
                m_ByeByeList = null;
                m_Mut.ReleaseMutex();
                if (null != sock)
                {
                    sock.Close();
                    sock = null;
                }
                m_ThreadFlg = false;
                m_MREvent.Reset();
                if (null != m_Log)
                {
                    m_Log.Trace(m_HostIpAddr, "<- protected virtual void ReceiveThreadv6(object state)");
                }
            }
        }

        //advertise/byebye受信処理を開始する
        //受信可否状態を返す 可:true 不可:false
        //メソッドの呼出し前にAdvertiseCallbackEventイベントを設定する必要あり。
        public new bool Recieve()
        {
            // Declared with new, so a caller holding an AdvertiseByeBye reference runs the base
            // Recieve, which still queues this class's overriding ReceiveThread. Unlike the base
            // version, this one does not check for an event subscriber.
            if (null != m_Log)
            {
                m_Log.Trace(m_HostIpAddr, "-> public bool Recieve()");
            }
            try
            {
                //送受信中は処理を受付けない
                if (m_ThreadFlg)
                {
                    //送受信中
                    return false;
                }
                // The running flag is set before the OS check, so the unsupported branch must
                // reset it; otherwise every later call would return false.
                m_ThreadFlg = true;
                //スレッド初期化
                m_CancelFlg = false;
                if (true == Socket.OSSupportsIPv6)
                {
                    //スレッドプールに格納する。処理が行われていない場合は実行される。
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ReceiveThread));
                    if (null != m_Log)
                    {
                        m_Log.Debug(m_HostIpAddr, "-> Advertise/byebye ReceiveThreadv6 start");
                    }
                }
                else
                {
                    //IPv6がサポートされていないOS（スレッドを起動しないため実行中フラグを戻す）
                    m_ThreadFlg = false;
                    SdkException sdkEx = new SdkException("AdvertiseByeByeV6.Recieve() IPv6 is not supported.");
                    if (null != m_Log)
                    {
                        m_Log.Fatal(m_HostIpAddr, "AdvertiseByeByeV6.Recieve() IPv6 is not supported.", sdkEx);
                    }
                    // Rethrown unchanged by the SdkException catch below.
                    throw sdkEx;
                }
                return true;
            }
            catch (SdkException)
            {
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

		/// <summary>
		/// IFの指定
		/// </summary>
		public int IfNo
		{
			// Read when the receive thread starts, so a change affects only the next Recieve.
			get{ return m_IfNo; }
			set{ m_IfNo = value; }
		}

		/// <summary>
		/// IsSiteLocalの指定
		/// </summary>
		public bool IsSiteLocal
		{
			get{ return m_IsSiteLocal; }
			set
			{
				// True selects the site-scope address and false the link-scope one; before any
				// set, MULTICAST_ADDR already holds the link-scope value.
				m_IsSiteLocal = value;
				if( false == m_IsSiteLocal )
				{
					//場所が限定される範囲のIPv6マルチキャストアドレス
					//（ルータを超えない範囲だと思われる・・・ ff02::1 ffol::2も同様）
					MULTICAST_ADDR = MULTICAST_ADDR_V6_LINK;
				}
				else
				{
					//場所が限定されない範囲のIPv6マルチキャストアドレス（ルータが連携すればLinkを超えた範囲でも通信できそう）
					MULTICAST_ADDR = MULTICAST_ADDR_V6_SITE;
				}
			}
		}

		/// <summary>
		/// MulticastAddressの指定
		/// </summary>
		public string MulticastAddress
		{
			// Returns the bracketed form as it is stored, not the parsed address.
			get{ return MULTICAST_ADDR; }
		}
    }
}
