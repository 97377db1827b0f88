/*
 * Bridges device advertise and bye-bye notifications from the base discovery layer to SDK events.
 * One IPv4 listener and one IPv6 listener are built and both route into the same two handlers.
 * Each handler turns the base event data into an SDK event argument and raises the matching public
 * event. StartReceiveEventControl starts exactly one listener, chosen by IsIPv6, and
 * StopReceiveEventControl cancels both.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.BaseLayer.Discovery;
using DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.SearchDeviceInfoNS;

using System.Net.Sockets;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary
{
    internal class AdvertiseByeBye
    {
        #region メンバ変数
        /// <summary>
        /// Set in the constructor, so it is non-null for the object's whole life.
        /// </summary>
        private AdvertiseByeByeV6 m_AdvertiseByeByeV6 = null;
        /// <summary>
        /// Chooses the listener in StartReceiveEventControl; it must be set before that call to
        /// have effect.
        /// </summary>
        private bool m_IsIPv6 = false;
        /// <summary>
        /// Passed only to the IPv6 listener; it has no effect when IsIPv6 is false.
        /// </summary>
        private bool m_IsSiteLocal = false;

        public bool IsIPv6
        {
            get { return m_IsIPv6; }
            set { m_IsIPv6 = value; }
        }

        public bool IsSiteLocal
        {
            get { return m_IsSiteLocal; }
            set { m_IsSiteLocal = value; }
        }
        #endregion

        #region パブリック定義
        /// <summary>
        /// アドバタイズ受信イベント。
        /// </summary>
        public event AdvertiseEventHandler EventAdvertise;
        /// <summary>
        /// バイバイ受信イベント。
        /// </summary>
        public event ByeByeEventHandler EventByeBye;
        #endregion

        #region プライベート定義
        /// <summary>
        /// IPv4 listener from the base discovery layer, created with the object.
        /// </summary>
        private DRADEVIO.OpenAPISDK.BaseLayer.Discovery.AdvertiseByeBye m_AdvertiseByeBye = new DRADEVIO.OpenAPISDK.BaseLayer.Discovery.AdvertiseByeBye();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public AdvertiseByeBye()
        {
            // コンストラクト処理。
            m_AdvertiseByeBye.AdvertiseCallback += new ADVERTISE_CALLBACK(OnAdvertiseCallback);
            m_AdvertiseByeBye.ByeByeCallback += new BYEBYE_CALLBACK(OnByeByeCallback);
            // Both listeners are wired to the same handlers, so the public events fire the same
            // way whichever listener is running.
            m_AdvertiseByeByeV6 = new AdvertiseByeByeV6();
            m_AdvertiseByeByeV6.AdvertiseCallback += new ADVERTISE_CALLBACK(OnAdvertiseCallback);
            m_AdvertiseByeByeV6.ByeByeCallback += new BYEBYE_CALLBACK(OnByeByeCallback);
        }
        #endregion

        #region 受信処理（コールバック処理）
        /// <summary>
        /// アドバタイズ受信処理。
        /// </summary>
        /// <param name="sender">
        /// イベント発生元
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        /// <remarks>
        /// アドバタイズを受信した場合に、処理が呼ばれる。その後、受信した内容を自分で受け取れる
        /// 形に変換して、ユーザー用となるAdvertiseEventHandlerのイベント処理を呼び出す。
        /// </remarks>
        int OnAdvertiseCallback(object sender, cEventArgs_Advertise e)
        {
            // Copies only the IP and MAC addresses and the description URI from the base event
            // into a new SDK argument.
            AdvertiseEventArgs eventData = new AdvertiseEventArgs();
            eventData.SearchDeviceInfo = new SearchDeviceInfo();
            eventData.SearchDeviceInfo.IPAddress = e.deviceInfo.IPAddress;
            eventData.SearchDeviceInfo.MacAddress = e.deviceInfo.MacAddress;
            eventData.DeviceDescriptionURI = e.DeviceDescriptionURI;

            // Raised without a null check, so a handler must be attached to EventAdvertise before
            // receiving starts.
            EventAdvertise(this, eventData);

            // Returns 1 to the base layer in every case, whatever the subscribers did.
            return 1;
        }

        /// <summary>
        /// バイバイ受信処理。
        /// </summary>
        /// <param name="sender">
        /// イベント発生元
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        /// <remarks>
        /// バイバイを受信した場合に、処理が呼ばれる。その後、受信した内容を自分で受け取れる
        /// 形に変換して、ユーザー用となるByeByeEventHandlerのイベント処理を呼び出す。
        /// </remarks>
        int OnByeByeCallback(object sender, cEventArgs_ByeBye e)
        {
            ByeByeEventArgs eventData = new ByeByeEventArgs();
            eventData.SearchDeviceInfo = new SearchDeviceInfo();
            eventData.SearchDeviceInfo.IPAddress = e.deviceInfo.IPAddress;
            eventData.SearchDeviceInfo.MacAddress = e.deviceInfo.MacAddress;

            // As with advertise, EventByeBye is raised directly, so it needs a subscriber before
            // any bye-bye arrives.
            EventByeBye(this, eventData);

            return 1;
        }
        #endregion
        #region パブリックメソッド
        /// <summary>
        /// 受信処理開始
        /// </summary>
        /// <remarks>
        /// 受信処理を待機する。
        /// </remarks>
        public void StartReceiveEventControl()
        {
            // Only one listener runs per call: the IPv6 one when IsIPv6 is true, otherwise the
            // IPv4 one.
            if (IsIPv6)
            {
                // Throws SDKLibraryException before anything starts if the OS reports no IPv6
                // support.
                if (!Socket.OSSupportsIPv6)
                {
                    throw new SDKLibraryException("IPv6 is not supported. ");
                }
                // The site-local flag is copied into the listener right before it starts, so a
                // later change needs a restart.
                m_AdvertiseByeByeV6.IsSiteLocal = IsSiteLocal;
                m_AdvertiseByeByeV6.Recieve();
            }
            else
            {
                m_AdvertiseByeBye.Recieve();
            }
        }

        /// <summary>
        /// 受信処理停止
        /// </summary>
        /// <remarks>
        /// 受信処理を停止する。
        /// </remarks>
        public void StopReceiveEventControl()
        {
            // Both listeners are cancelled regardless of which one was started.
            if (m_AdvertiseByeBye != null)
            {
                m_AdvertiseByeBye.RecieveCancel();
            }
            if (m_AdvertiseByeByeV6 != null)
            {
                m_AdvertiseByeByeV6.RecieveCancel();
            }
        }
        #endregion
    }
}
