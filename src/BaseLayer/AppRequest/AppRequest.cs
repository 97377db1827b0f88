/*
 * Holds the connection settings for one device (address, port, SSL flag, proxy, credentials, API
 * version and timeout) and sends OpenAPI calls to it as SOAP over HTTP POST to the device's
 * /OpenAPI path. The Request overloads form a funnel. String messages are parsed into XmlDocument,
 * the file-path overloads open or create attachment files, and all of them end in the
 * XmlDocument-plus-Stream overload. That overload builds the envelope with CreateSoapMessage,
 * wraps it in MIME when a stream is attached, sends it, and parses the reply through HttpMessage
 * into an AppResponse. RequestWithHugeAttach is a separate single-attempt path that moves replies
 * larger than 1048576 bytes into a temporary file. An HTTP 500 reply is parsed like a normal
 * reply, and other failures are logged when a logger is set and rethrown as SdkException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
using DRADEVIO.OpenAPISDK.BaseLayer.OpenAPISoap;
using DRADEVIO.OpenAPISDK.Common.SdkException;
using SdkException = DRADEVIO.OpenAPISDK.Common.SdkException;
using DRADEVIO.OpenAPISDK.Common.Util;
using DRADEVIO.OpenAPISDK.Common.Logging;

namespace DRADEVIO.OpenAPISDK.BaseLayer.AppRequest
{
    /// <summary>
    /// データ保持層 内部層
    /// AppRequest(アプリケーションリクエストパラメータ管理)パッケージ<br/>
    /// アプリケーションのリクエストパラメータ及び通信で使用するデータを管理するクラス。<br/>
    /// </summary>
    public class AppRequest
    {
        #region プロパティ

        /// <summary>
        /// 機器IPアドレス。IPv4形式にのみ対応。
        /// </summary>
        public string DevIpAddr
        {
            get
            {
                // Each property accessor follows this pattern. It writes a Debug entry only when a
                // logger is attached, using the current device address as the log context, and
                // then returns or stores the value unchanged.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.devIpAddr get " + (m_DevIpAddr == null ? "null" : "[" + m_DevIpAddr + "]")); }
                return m_DevIpAddr;
            }
            set
            {
                // The context argument is read before the assignment below, so the log entry for a
                // change is tagged with the previous device address, not the new one.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.devIpAddr set " + (value == null ? "null" : "[" + value + "]")); }
                // No format check is made here. The value is first interpreted when a request URL
                // is built through IPv6Normalize, where a null address makes IPAddress.Parse
                // throw; the request method then logs that error and rethrows it as SdkException.
                m_DevIpAddr = value;
            }
        }

        /// <summary>
        /// 機器ポート番号
        /// </summary>
        public int DevPortNo
        {
            get
            {
                // The port is placed after the colon in the request URL with no range check. The
                // parameterless setup stores 0, and the public constructors overwrite it with the
                // caller's value.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.devPortNo get [" + m_DevPortNo.ToString() + "]"); }
                return m_DevPortNo;
            }
            set
            {
                // The new value is used by the next request only, because the URL is rebuilt from
                // this field on every call.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.devPortNo set [" + value.ToString() + "]"); }
                m_DevPortNo = value;
            }
        }

        /// <summary>
        /// ホストIPアドレス
        /// ※自動取得
        /// 自動取得できない場合は手動で指定する。通常は自動で取得できない場合はSDKの初期化に失敗する。
        /// ※オンデマンド印刷アプリケーションのみ対応。
        /// </summary>
        public string HostIpAddr
        {
            get
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.HostIpAddr get " + (m_HostIpAddr == null ? "null" : "[" + m_HostIpAddr + "]")); }
                // This class reads the value only to derive the MIME content ID via
                // SdkMime.CreateContentID. This happens in the overloads that may attach a stream,
                // and only when one is actually attached.
                return m_HostIpAddr;
            }
            set
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.HostIpAddr set " + (value == null ? "null" : "[" + value + "]")); }
                // Setting this replaces the value that the constructor obtained automatically, and
                // it affects only content IDs created after the change.
                m_HostIpAddr = value;
            }
        }

        /// <summary>
        /// HTTPヘッダ情報
        /// </summary>
        public WebHeaderCollection HTTPHeader
        {
            get
            {
                // Returns the header collection of the most recent request object; it is assigned
                // just before that request's body is written. It stays null until the first send,
                // has no setter, and is replaced by each later call on this instance.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.HTTPHeader get " + (m_HTTPHeader == null ? "null" : "[" + m_HTTPHeader.ToString() + "]")); }
                return m_HTTPHeader;
            }
        }

        /// <summary>
        /// ログコントローラクラス
        /// </summary>
        public LoggingAbstract Log
        {
            get { return m_Log; }
            // When null, every logging call in this class is skipped. The constructor leaves it
            // null, so a logger must be assigned through this property after construction to get
            // any output.
            set { m_Log = value; }
        }

        /// <summary>
        /// OpenAPIパスワード
        /// </summary>
        public string OpenAPIPassword
        {
            get
            {
                // Only null or a masked placeholder is written by this accessor, never the
                // password value itself, unlike the user name accessor below.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.openAPIPassword get " + (m_OpenAPIPassword == null ? "null" : "[****]")); }
                return m_OpenAPIPassword;
            }
            set
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.openAPIPassword set " + (value == null ? "null" : "[****]")); }
                // CreateSoapMessage copies the value into the SOAP envelope on every request, so a
                // change applies from the next call.
                m_OpenAPIPassword = value;
            }
        }

        /// <summary>
        /// OpenAPIユーザー名
        /// </summary>
        public string OpenAPIUserName
        {
            get
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.openAPIUserName get " + (m_OpenAPIUserName == null ? "null" : "[" + m_OpenAPIUserName + "]")); }
                // The user name is written to the debug log verbatim.
                return m_OpenAPIUserName;
            }
            set
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.openAPIUserName set " + (value == null ? "null" : "[" + value + "]")); }
                // Like the password, it is read again for each envelope, so there is no cached
                // copy to refresh.
                m_OpenAPIUserName = value;
            }
        }

        /// <summary>
        /// OpenAPIのバージョン
        /// </summary>
        public ExVersion OpenAPIVersion
        {
            get
            {
                // The version is used in two places per request. CreateSoapMessage stores it in
                // the envelope, and when no FunctionVersion is given its Major and Minor parts
                // build the SOAPAction header.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.openAPIVersion get " + (m_OpenAPIVersion == null ? "null" : "[" + m_OpenAPIVersion + "]")); }
                return m_OpenAPIVersion;
            }
            set
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.openAPIVersion set " + (value == null ? "null" : "[" + value + "]")); }
                // If it is null and a call passes no FunctionVersion, dereferencing it for the
                // SOAPAction throws. The request method then logs and rethrows that error as
                // SdkException.
                m_OpenAPIVersion = value;
            }
        }

        /// <summary>
        /// プロキシーサーバーIPアドレス。IPv4形式にのみ対応。
        /// </summary>
        public string ProxyIpAddr
        {
            get
            {
                // A null or empty value means a direct connection: the request's Proxy is set to
                // null. Any other value is joined with the port into a WebProxy address.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.proxyIpAddr get " + (m_ProxyIpAddr == null ? "null" : "[" + m_ProxyIpAddr + "]")); }
                return m_ProxyIpAddr;
            }
            set
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.proxyIpAddr set " + (value == null ? "null" : "[" + value + "]")); }
                // Unlike the device address, the proxy address gets no IPv6 bracket handling. It
                // is concatenated as given with ':' and the port.
                m_ProxyIpAddr = value;
            }
        }


        /// <summary>
        /// プロキシーサーバーポート番号
        /// </summary>
        public int ProxyPortNo
        {
            get
            {
                // This value is read only when ProxyIpAddr is non-empty; otherwise it is ignored.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.proxyPortNo get [" + m_ProxyPortNo.ToString() + "]"); }
                return m_ProxyPortNo;
            }
            set
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.proxyPortNo set [" + value.ToString() + "]"); }
                // No range check is made; the number is simply appended after the colon of the
                // proxy address.
                m_ProxyPortNo = value;
            }
        }

        /// <summary>
        /// タイムアウト時間。リクエスト送信後、レスポンス受信確認までのタイムアウト時間を設定する。
        /// </summary>
        public int Timeout
        {
            get
            {
                // The value is in milliseconds because it is assigned directly to
                // HttpWebRequest.Timeout. That timeout covers obtaining the request stream and the
                // response, not the later reads of the response body.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.Timeout get [" + m_Timeout.ToString() + "]"); }
                return m_Timeout;
            }
            set
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.Timeout set [" + value.ToString() + "]"); }
                // The new value applies to request objects created afterwards, since every send
                // builds a fresh HttpWebRequest.
                m_Timeout = value;
            }
        }

        /// <summary>
        /// SSL使用フラグ。trueが設定されている場合、httpsでの通信が行われる。
        /// </summary>
        public bool UseSSL
        {
            get
            {
                // The flag only switches the URL scheme from http to https. The port is not
                // changed, so DevPortNo must match the chosen scheme.
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.useSSL get [" + m_UseSSL.ToString() + "]"); }
                return m_UseSSL;
            }
            set
            {
                if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "AppRequest.useSSL set [" + value.ToString() + "]"); }
                // Certificate checks during https requests are decided by the callback installed
                // in the constructor, which accepts every server certificate.
                m_UseSSL = value;
            }
        }
        #endregion // プロパティ

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// 引数無しインスタンスを生成すると、タイムアウト値に5秒が入る。<br/>
        /// 管理者のPCのIPアドレスが自動取得される。
        /// </summary>
        private AppRequest()
        {
            // Every field is set explicitly. The public constructors chain to this one and then
            // overwrite the device and credential fields, so the proxy stays empty (direct
            // connection) unless the eight-argument constructor or the proxy properties are used.
            m_Timeout = 5000;
            m_Log = null;
            // m_Log is still null at this point, because the logger can only be assigned through
            // the Log property after construction. The lookup therefore runs without this
            // instance's logger.
            m_HostIpAddr = DnsUtil.GetOwnIPAddress(null, m_Log);     // 自PCのIPアドレスが自動取得される。
            m_DevIpAddr = null;
            m_DevPortNo = 0;
            m_UseSSL = false;
            m_OpenAPIUserName = null;
            m_OpenAPIPassword = null;
            m_OpenAPIVersion = null;
            m_ProxyIpAddr = null;
            m_ProxyPortNo = 0;

            // ServicePointManager is static, so this replaces the callback for every
            // HttpWebRequest in the process. Each new instance rebinds it to its own
            // RemoteCertificateValidationCallback, which returns true, so any server certificate
            // is accepted for all HTTPS requests, not only those to this device.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(RemoteCertificateValidationCallback);
        }

        /// <summary>
        /// コンストラクタ
        /// 機器情報なども設定する場合の初期化処理。
        /// </summary>
        /// <param name="devIpAddr">機器IPアドレス</param>
        /// <param name="devPortNo">機器ポート番号</param>
        /// <param name="useSSL">SSL使用フラグ</param>
        /// <param name="openAPIUserName">OpenAPIユーザー名</param>
        /// <param name="openAPIPassword">OpenAPIパスワード</param>
        /// <param name="openAPIVersion">OpenAPIのバージョン</param>
        public AppRequest(string devIpAddr, int devPortNo, bool useSSL, string openAPIUserName, string openAPIPassword, ExVersion openAPIVersion)
            : this()
        {
            // This runs after the parameterless constructor, so the timeout, host address and
            // certificate callback are already set. The arguments are stored without validation;
            // null or malformed values surface only when a request is sent.
            m_DevIpAddr = devIpAddr;
            m_DevPortNo = devPortNo;
            m_UseSSL = useSSL;
            m_OpenAPIUserName = openAPIUserName;
            m_OpenAPIPassword = openAPIPassword;
            m_OpenAPIVersion = openAPIVersion;
        }


        /// <summary>
        /// コンストラクタ
        /// 機器情報などとプロキシーサーバー情報も設定する場合の初期化処理。
        /// </summary>
        /// <param name="devIpAddr">機器IPアドレス</param>
        /// <param name="devPortNo">機器ポート番号</param>
        /// <param name="useSSL">SSL使用フラグ</param>
        /// <param name="openAPIUserName">OpenAPIユーザー名</param>
        /// <param name="openAPIPassword">OpenAPIパスワード</param>
        /// <param name="openAPIVersion">OpenAPIのバージョン</param>
        /// <param name="proxyIpAddr">プロキシーサーバーIPアドレス</param>
        /// <param name="proxyPortNo">プロキシーサーバーポート番号</param>
        public AppRequest(string devIpAddr, int devPortNo, bool useSSL, string openAPIUserName, string openAPIPassword, ExVersion openAPIVersion, string proxyIpAddr, int proxyPortNo)
            : this(devIpAddr, devPortNo, useSSL, openAPIUserName, openAPIPassword, openAPIVersion)
        {
            // This chains through the six-argument constructor. A null or empty proxyIpAddr still
            // means a direct connection at send time, so passing one here is the same as using the
            // shorter constructor.
            m_ProxyIpAddr = proxyIpAddr;
            m_ProxyPortNo = proxyPortNo;
        }

        /// <summary>
        /// OpenAPIのメッセージ情報から、OpenAPI通信で使用するSOAPメッセージを作成する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <returns>XmlDocument型のsoapメッセージ</returns>
        private XmlDocument CreateSoapMessage(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, FunctionVersion functionVersion)
        {
            // Copies the instance's API version and credentials, together with the per-call
            // message name, IDs, parameter document and FunctionVersion, into a new
            // OpenAPISoapEnvelope. It then lets the envelope build its XML and returns that
            // document; callers use only its OuterXml.
            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "-> private XmlDocument CreateSoapMessage( string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion)"); }

            // ログ取得
            if (m_Log != null)
            {
                m_Log.Debug(m_DevIpAddr, "AppRequest.CreateSoapMessage() openAPIMsgName " + (openAPIMsgName == null ? "null" : "[" + openAPIMsgName + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.CreateSoapMessage() openAPIApplicationID [" + openAPIApplicationID + "]");
                m_Log.Debug(m_DevIpAddr, "AppRequest.CreateSoapMessage() openAPIManagementID [" + openAPIManagementID + "]");
                m_Log.Debug(m_DevIpAddr, "AppRequest.CreateSoapMessage() openAPIMessage " + (openAPIMessage == null ? "null" : "[" + openAPIMessage.OuterXml + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.CreateSoapMessage() functionVersion " + (functionVersion == null ? "null" : "[" + functionVersion.ToStringFull() + "]"));
            }

            // OpenAPIのSOAPを生成する。
            OpenAPISoapEnvelope openAPIMessageEnvelope = new OpenAPISoapEnvelope();
            openAPIMessageEnvelope.OpenAPIVer = m_OpenAPIVersion;
            openAPIMessageEnvelope.OpenAPIName = openAPIMsgName;
            openAPIMessageEnvelope.UserName = this.m_OpenAPIUserName;
            openAPIMessageEnvelope.Password = this.m_OpenAPIPassword;
            openAPIMessageEnvelope.ApplicationID = openAPIApplicationID;
            openAPIMessageEnvelope.AppManagementID = openAPIManagementID;
            openAPIMessageEnvelope.Parameters = openAPIMessage;
            openAPIMessageEnvelope.FunctionVersion = functionVersion;
            // The envelope is built from the values assigned above, so this call must follow all
            // of them and come before GetXmlSoapMessage reads the result.
            openAPIMessageEnvelope.MakeXmlEnvelope();

            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- private XmlDocument CreateSoapMessage( string openAPIMsgName, int openAPIApplicationID,\tint openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion)"); }
            return openAPIMessageEnvelope.GetXmlSoapMessage();
        }

        /// <summary>
        /// IPv6のnormalize化(IPv4は何もしない)
        /// </summary>
        /// <param name="ipOrHostName">IPアドレスorホスト名</param>
        private string IPv6Normalize(string ipOrHostName)
        {
            // Classifies the input by trying IPAddress.Parse. Text that fails with FormatException
            // is treated as a host name and returned as is. An IPv4 address is also returned
            // unchanged. An IPv6 literal is wrapped in square brackets so that ':' and the port
            // can be appended to form a valid URL authority.
            String result = null;
            bool parseFlg = false;
            System.Net.IPAddress ip = null;
            try
            {
                // A null argument makes Parse throw ArgumentNullException. It is not caught here,
                // so it reaches the request method's generic handler, which wraps it in
                // SdkException.
                ip = System.Net.IPAddress.Parse(ipOrHostName);
            }
            catch (System.FormatException)
            {
                // IPではなくホスト名と判断
                result = ipOrHostName;
                // parseFlg marks the host-name case. It stays false whenever Parse succeeded,
                // which guarantees that ip is non-null in the block below.
                parseFlg = true;
            }

            // ホスト名以外をパースできた場合
            if (!parseFlg)
            {
                // IPv6であれば[]を付けて返却する
                if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    // 既に[]が付いていたらそのまま返却する
                    if (ipOrHostName[0] == '[' && ipOrHostName[ipOrHostName.Length - 1] == ']')
                    {
                        // A value that already starts with '[' and ends with ']' comes back
                        // unchanged, so a literal the caller bracketed is not wrapped a second
                        // time.
                        return ipOrHostName;
                    }
                    else
                    {
                        return "[" + ipOrHostName + "]";
                    }
                }
                else if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    // IPv4はそのまま返却する
                    result = ipOrHostName;
                }
            }

            // For host names and IPv4 addresses, result is the input string itself.
            return result;
        }

        /// <summary>
        /// HTTPS通信用のリモート証明書の検証を行うコールバックメソッド
        /// チェックを行わず、すべて許可する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        private bool RemoteCertificateValidationCallback(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // The certificate, chain and sslPolicyErrors are ignored and the connection is
            // allowed. Because the constructor installs this method globally, it decides
            // certificate acceptance for every HttpWebRequest in the process.
            return true;
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <returns>openAPIのレスポンスメッセージ。string。</returns>
        public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage)
        {
            // This is the simplest string form: no FunctionVersion and no attachment file. It
            // forwards to the seven-argument string overload with attachFilePath null and
            // attachFlg false, so the reply comes back as the response message string.
            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "-> public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage)"); }
            try
            {
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, null, null, false);
            }
            catch (SdkException.SdkException)
            {
                // An SdkException is rethrown unchanged, because the lower overloads have already
                // logged and wrapped it. Only other exception types are logged as Fatal and
                // wrapped here, which avoids nesting one SdkException inside another.
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <returns>openAPIのレスポンスメッセージ。XmlDocument型。</returns>
        public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage)
        {
            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "-> public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage)"); }
            try
            {
                // The XmlDocument counterpart of the overload above. It forwards to the
                // seven-argument XmlDocument overload without a FunctionVersion or attachment
                // file, so the return value is the parsed response document.
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, null, null, false);
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <returns>openAPIのレスポンスメッセージ。string。</returns>
        public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, FunctionVersion functionVersion)
        {
            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "-> public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, functionVersion functionVersion)"); }
            try
            {
                // A non-null functionVersion makes the core overload use the external SOAPAction
                // form instead of the version-numbered one, and CreateSoapMessage also places it
                // in the envelope.
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, functionVersion, null, false);
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, functionVersion functionVersion)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <returns>openAPIのレスポンスメッセージ。XmlDocument型。</returns>
        public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, FunctionVersion functionVersion)
        {
            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "-> public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion)"); }
            try
            {
                // This is the same as the string overload above, but the message is already an
                // XmlDocument, so no parsing happens before the file-handling overload.
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, functionVersion, null, false);
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <returns>openAPIのレスポンスメッセージ。</returns>
        public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, FunctionVersion functionVersion, Stream stream)
        {
            if (m_Log != null)
            {
                m_Log.Trace(m_DevIpAddr, "-> public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, functionVersion functionVersion, Stream stream)");
                // The raw text is logged before parsing, so a message that fails to parse still
                // appears in the debug log.
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIMessage " + (openAPIMessage == null ? "null" : "[" + openAPIMessage + "]"));
            }

            XmlDocument xmlOpenAPIMessage = new XmlDocument();
            // PreserveWhitespace keeps the message's whitespace nodes, so its formatting reaches
            // the SOAP body unchanged.
            xmlOpenAPIMessage.PreserveWhitespace = true;
            try
            {
                xmlOpenAPIMessage.LoadXml(openAPIMessage);

                // A new content ID is derived from HostIpAddr for this call. The core overload
                // adds a MIME attachment only if stream is also non-null.
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, xmlOpenAPIMessage, functionVersion, stream, SdkMime.CreateContentID(m_HostIpAddr));
            }
            catch (XmlException e)
            {
                // Only parse errors of the input text reach this branch. Errors from the send
                // itself arrive already wrapped as SdkException and take the next branch.
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() openAPIMessage is xml format error. [" + openAPIMessage + "]", e); }
                throw new SdkException.SdkException("openAPIMessage is xml format error. [" + openAPIMessage + "]", e);
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, functionVersion functionVersion, Stream stream)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <returns>openAPIのレスポンスメッセージ。string。</returns>
        public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, string attachFilePath, bool attachFlg)
        {
            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "-> public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, string attachFilePath, bool attachFlg)"); }
            try
            {
                // This forwards with FunctionVersion null, so the version-numbered SOAPAction is
                // used. The seven-argument overload decides from attachFlg whether attachFilePath
                // is read or written.
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, null, attachFilePath, attachFlg);
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, string attachFilePath, bool attachFlg)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <returns>openAPIのレスポンスメッセージ。MIME形式の場合、添付ファイルが格納される。</returns>
        public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, FunctionVersion functionVersion, Stream stream)
        {
            if (m_Log != null)
            {
                m_Log.Trace(m_DevIpAddr, "-> public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion, Stream stream)");
                // The message is logged from OuterXml, so a null document shows as null rather
                // than throwing at this point.
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIMessage " + (openAPIMessage == null ? "null" : "[" + openAPIMessage.OuterXml + "]"));
            }

            try
            {
                // A content ID is always generated, but an attachment is sent only when stream is
                // non-null. With a null stream, the body stays plain text/xml.
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, functionVersion, stream, SdkMime.CreateContentID(m_HostIpAddr));
            }
            catch (XmlException e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() openAPIMessage is xml format error. [" + openAPIMessage + "]", e); }
                throw new SdkException.SdkException("openAPIMessage is xml format error. [" + openAPIMessage + "]", e);
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion, Stream stream)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <returns>openAPIのレスポンスメッセージ。XmlDocument型。</returns>
        public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, string attachFilePath, bool attachFlg)
        {
            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "-> public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, string attachFilePath, bool attachFlg)"); }
            try
            {
                // This forwards with FunctionVersion null to the XmlDocument file-handling
                // overload. That overload returns the parsed response document and may read or
                // write attachFilePath depending on attachFlg.
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, null, attachFilePath, attachFlg);
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, string attachFilePath, bool attachFlg)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <param name="stream">添付ファイルの入力データ</param>
        /// <param name="contentID">添付ファイル名</param>
        /// <returns>openAPIのレスポンスメッセージ。MIME形式の場合、添付ファイルが格納される。</returns>
        public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, FunctionVersion functionVersion, Stream stream, string contentID)
        {
            if (m_Log != null)
            {
                m_Log.Trace(m_DevIpAddr, "-> public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, functionVersion functionVersion, Stream stream, string contentID)");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIMessage " + (openAPIMessage == null ? "null" : "[" + openAPIMessage + "]"));
            }

            XmlDocument xmlOpenAPIMessage = new XmlDocument();
            // Whitespace is preserved for the same reason as in the stream overload above: the
            // parsed document is embedded in the SOAP body as it is.
            xmlOpenAPIMessage.PreserveWhitespace = true;
            try
            {
                xmlOpenAPIMessage.LoadXml(openAPIMessage);
                // Unlike the stream overload above, the caller supplies contentID. If it is null
                // or empty, the core overload sends plain XML even when a stream is given.
                return Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, xmlOpenAPIMessage, functionVersion, stream, contentID);
            }
            catch (XmlException e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() openAPIMessage is xml format error. [" + openAPIMessage + "]", e); }
                throw new SdkException.SdkException("openAPIMessage is xml format error. [" + openAPIMessage + "]", e);
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, functionVersion functionVersion, Stream stream, string contentID)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <returns>openAPIのレスポンスメッセージ。string。</returns>
        public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, FunctionVersion functionVersion, string attachFilePath, bool attachFlg)
        {
            // attachFlg decides the direction of attachFilePath. When true, the file is read and
            // uploaded as a MIME attachment. When false with a non-empty path, any attachment in
            // the reply is written to that file. A null or empty path disables both.
            if (m_Log != null)
            {
                m_Log.Trace(m_DevIpAddr, "-> public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, functionVersion functionVersion, string attachFilePath, bool attachFlg)");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() attachFilePath " + (attachFilePath == null ? "null" : "[" + attachFilePath + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() attachFlg [" + attachFlg.ToString() + "]");
            }

            String retVal = null;
            FileStream inputFileStream = null;
            FileStream outputFileStream = null;
            AppResponse response = null;

            try
            {
                // In upload mode, a missing file is reported as SdkException before anything is
                // sent. Any failure while opening it, such as missing read permission, is wrapped
                // the same way.
                if (attachFlg == true && attachFilePath != null && attachFilePath.Length > 0)
                {
                    // 添付ファイルの存在チェック
                    if (!File.Exists(attachFilePath))
                    {
                        SdkException.SdkException e = new SdkException.SdkException("AppRequest.Request() Input Attachment file not found. [" + attachFilePath + "]");
                        if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() Input Attachment file not found. [" + attachFilePath + "]", e); }
                        throw e;
                    }
                    try
                    {
                        // The stream opened here is owned by this method and closed in the finally
                        // block, whether or not the send succeeds.
                        inputFileStream = new FileStream(attachFilePath, FileMode.Open, FileAccess.Read);
                        if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Input Attachment file opened. [" + attachFilePath + "]"); }
                    }
                    catch (Exception e)
                    {
                        if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() Input Attachment file cannot open. [" + attachFilePath + "]", e); }
                        throw new SdkException.SdkException("AppRequest.Request() Input Attachment file cannot open. [" + attachFilePath + "]", e);
                    }
                }

                // inputFileStream is null unless an upload file was opened. Without one, the core
                // overload sends plain XML even though a content ID is passed.
                response = Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, functionVersion, inputFileStream, SdkMime.CreateContentID(m_HostIpAddr));

                if (response != null)
                {
                    // The return value is the string form of the parsed reply. It is taken before
                    // any attachment is copied, so a later copy failure still leaves the streams
                    // closed by the finally block.
                    retVal = response.OpenAPIMessageString;

                    if (attachFlg == false && attachFilePath != null && attachFilePath.Length > 0)
                    {
                        if (response.AttachStream != null)
                        {
                            // FileMode.Create truncates an existing file. The reply attachment is
                            // copied in 1024-byte blocks until Read returns 0. If the reply has no
                            // attachment, only a warning is logged and the target file is neither
                            // created nor changed.
                            outputFileStream = new FileStream(attachFilePath, FileMode.Create, FileAccess.Write);
                            if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Output Attachment file opend. [" + attachFilePath + "]"); }
                            byte[] buff = new byte[1024];
                            int readLen = 0;
                            while ((readLen = response.AttachStream.Read(buff, 0, 1024)) > 0)
                            {
                                outputFileStream.Write(buff, 0, readLen);
                            }
                        }
                        else
                        {
                            if (m_Log != null) { m_Log.Warn(m_DevIpAddr, "Response stream is null"); }
                        }
                    }
                    return retVal;
                }
                else
                {
                    if (m_Log != null) { m_Log.Warn(m_DevIpAddr, "Response is null"); }
                    // retVal is still null in this branch, so the caller receives null rather than
                    // an exception.
                    return retVal;
                }
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                // File and stream errors not already converted are logged and wrapped here, with
                // the inner exception kept as the cause.
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                // Cleanup runs on success and on failure. The reply's attachment stream is closed
                // first, then the output file, then the input file; any stream that was never
                // opened is still null and is skipped.
                if (response != null && response.AttachStream != null)
                {
                    response.AttachStream.Close();
                    if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Response stream closed."); }
                }
                if (outputFileStream != null)
                {
                    outputFileStream.Close();
                    if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Output Attachment file closed. [" + attachFilePath + "]"); }
                }
                if (inputFileStream != null)
                {
                    inputFileStream.Close();
                    if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Input Attachment file closed. [" + attachFilePath + "]"); }
                }
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public string Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, functionVersion functionVersion, string attachFilePath, bool attachFlg)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <param name="stream">添付ファイルの入力データ</param>
        /// <param name="contentID">添付ファイル名</param>
        /// <returns>openAPIのレスポンスメッセージ。MIME形式の場合、添付ファイルが格納される。</returns>
        public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, FunctionVersion functionVersion, Stream stream, string contentID)
        {
            // Every other Request overload ends here, the core send path. It validates the inputs
            // and builds the SOAP text once. Each pass of the loop then creates a new
            // HttpWebRequest, sets the proxy, content type, SOAPAction and length, writes the
            // bytes, and reads the whole reply into memory before handing it to HttpMessage.
            if (m_Log != null)
            {
                m_Log.Trace(m_DevIpAddr, "-> public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion, Stream stream, string contentID)");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIMsgName " + (openAPIMsgName == null ? "null" : "[" + openAPIMsgName + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIApplicationID [" + openAPIApplicationID + "]");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIManagementID [" + openAPIManagementID + "]");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIMessage " + (openAPIMessage == null ? "null" : "[" + openAPIMessage.OuterXml + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() functionVersion " + (functionVersion == null ? "null" : "[" + functionVersion.ToStringFull() + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() stream " + (stream == null ? "null" : "[not null]"));
            }

            SdkException.SdkException e;
            // An empty message name is rejected before anything is built, because the name is
            // needed for the SOAPAction header and the envelope.
            if (String.IsNullOrEmpty(openAPIMsgName))
            {
                e = new SdkException.SdkException("AppRequest.Request() openAPIMsgName is empty");
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() openAPIMsgName is empty", e); }
                throw e;
            }

            // A document with no content has an empty OuterXml and is rejected the same way as a
            // null one.
            if (openAPIMessage == null || String.IsNullOrEmpty(openAPIMessage.OuterXml))
            {
                e = new SdkException.SdkException("AppRequest.Request() openAPIMessage is empty");
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() openAPIMessage is empty", e); }
                throw e;
            }

            // retVal is created up front. Either the success path or the HTTP 500 path fills it,
            // and both set OpenAPIMessage and AttachStream from the parsed body.
            AppResponse retVal = new AppResponse();

            // The MIME helper is only used when both a stream and a content ID are present, to
            // wrap the SOAP text into a multipart body.
            SdkMime sdkMime = new SdkMime(m_DevIpAddr, m_Log);

            string resultBody = String.Empty;           // WebResponseからの応答代入用
            byte[] resultBodyByte = null;               // WebResponseからの応答代入用

            try
            {
                // openAPIのsoapを生成する。
                String soapXml = CreateSoapMessage(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, functionVersion).OuterXml;

                //
                // 添付ファイルがある場合はMimeを作成する。
                //
                if (stream != null && !String.IsNullOrEmpty(contentID))
                {
                    // Both conditions must hold. With a stream but no content ID, the stream is
                    // ignored and plain XML is sent. The same pair of checks chooses the
                    // Content-Type inside the loop, so the body format and header always agree.
                    soapXml = sdkMime.GetSoapBobyWithMime(soapXml, contentID, stream);
                }

                // The body is encoded once, outside the loop, and its byte count becomes
                // Content-Length, so the header and the written bytes match. A later change to
                // soapXml would not affect what is sent.
                byte[] soapXmlBytes = Encoding.UTF8.GetBytes(soapXml);

                // The path is fixed as /OpenAPI; only scheme, host and port vary. IPv6Normalize
                // brackets IPv6 literals so that the colon before the port stays unambiguous.
                String urlString = "http://" + IPv6Normalize(m_DevIpAddr) + ":" + m_DevPortNo + "/OpenAPI";
                if (m_UseSSL)
                {
                    urlString = "https://" + IPv6Normalize(m_DevIpAddr) + ":" + m_DevPortNo + "/OpenAPI";
                }

                // 送信時リトライ回数は KEEP_ALIVE_FAILER_RETRY_COUNT 回
                for (int retryCount = 0; retryCount <= KEEP_ALIVE_FAILER_RETRY_COUNT; ++retryCount)
                {
                    // Each pass builds a fresh HttpWebRequest, because a request object cannot be
                    // sent twice. A pass ends with a return on success, a break after parsing an
                    // HTTP 500 reply, or a thrown exception.
                    try
                    {
                        HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(urlString);
                        // With KeepAlive off, each call uses its own connection, which is closed
                        // after the reply.
                        webReq.KeepAlive = false;
                        webReq.Timeout = m_Timeout;
                        webReq.Method = "POST";

                        // プロキシの設定
                        if (m_ProxyIpAddr != null && m_ProxyIpAddr.Length > 0)
                        {
                            String strUri = m_ProxyIpAddr + ":" + m_ProxyPortNo;
                            webReq.Proxy = new WebProxy(strUri);

                            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " set to proxy was " + m_ProxyIpAddr + ":" + m_ProxyPortNo); }
                        }
                        else
                        {
                            // Proxy is set to null rather than left at its default, so any system
                            // default proxy is bypassed and the device is contacted directly.
                            webReq.Proxy = null;

                            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " set to proxy was direct connection"); }
                        }

                        //
                        // 添付ファイルがある場合はmimeヘッダを付加する。
                        // 
                        if (stream != null && !String.IsNullOrEmpty(contentID))
                        {
                            // The multipart content type is derived from the same content ID that
                            // the MIME helper used for the body. MIME-Version is sent only with a
                            // multipart body.
                            webReq.ContentType = SdkMime.CreateContentType(contentID);
                            webReq.Headers.Set("MIME-Version", "1.0");
                        }
                        else
                        {
                            // A plain SOAP body is sent as UTF-8 text/xml, matching the
                            // Encoding.UTF8 bytes prepared before the loop.
                            webReq.ContentType = "text/xml; charset=\"utf-8\"";
                        }

                        String soapActionName = String.Empty;

                        if (functionVersion == null)
                        {
                            // Without FunctionVersion, the action encodes the API version and the
                            // message name: version 2.1 with message AppReqX ends in
                            // OpenAPI-2-1#AppReqX. The whole value is wrapped in double quotes, as
                            // the SOAP 1.1 SOAPAction header requires.
                            soapActionName = String.Format("\"http://www.dradevio.com/service/OpenAPI-{0}-{1}#{2}\"", m_OpenAPIVersion.Major, m_OpenAPIVersion.Minor, openAPIMsgName);
                            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " soap action is internal"); }
                        }
                        else
                        {
                            // With a FunctionVersion, the action carries only the message name
                            // under the ExtOpenAPI path, and the instance's API version is not
                            // read for the header.
                            soapActionName = String.Format("\"http://www.dradevio.com/service/ExtOpenAPI#{0}\"", openAPIMsgName);
                            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " soap action is external"); }
                        }

                        webReq.Headers.Set("SOAPAction", soapActionName);

                        // Content-Length and all headers must be set before GetRequestStream is
                        // called, because HttpWebRequest does not accept header changes once the
                        // request stream has been obtained.
                        webReq.ContentLength = soapXmlBytes.Length;

                        // The shared HTTPHeader value now refers to this request's header
                        // collection. After the call it shows the headers sent last; any later
                        // call on this instance replaces it.
                        m_HTTPHeader = webReq.Headers;

                        // send
                        if (m_Log != null) { m_Log.OpenAPIMessage(m_DevIpAddr, "AppReq", openAPIMsgName, m_HTTPHeader, LoggingAbstract.XML_DECLARATION + soapXml); }

                        try
                        {
                            // Disposing the request stream completes the upload before GetResponse
                            // is called.
                            using (Stream reqStream = webReq.GetRequestStream())
                            {
                                reqStream.Write(soapXmlBytes, 0, soapXmlBytes.Length);
                                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " Request send"); }
                            }

                            //
                            // ここまで来たら接続はできた。応答を受け取る。
                            //
                            using (HttpWebResponse webRes = (HttpWebResponse)webReq.GetResponse())
                            {
                                String mimeBoundary = String.Empty;

                                // The boundary is found by searching the upper-cased Content-Type
                                // for "; BOUNDARY=" (11 characters) and taking the original-case
                                // text after it, up to the next ';'. For example,
                                // "multipart/related; boundary=XYZ; type=text/xml" yields XYZ. The
                                // match needs exactly one space after the semicolon. If the marker
                                // is absent, as in a plain text/xml reply, mimeBoundary stays
                                // empty.
                                int iBoundaryPos = webRes.ContentType.ToUpper().IndexOf("; BOUNDARY=");
                                if (-1 < iBoundaryPos)
                                {
                                    mimeBoundary = webRes.ContentType.Substring(iBoundaryPos + 11);
                                    int iNextSemicolonPos = mimeBoundary.IndexOf(";");
                                    if (-1 < iNextSemicolonPos)
                                    {
                                        mimeBoundary = mimeBoundary.Substring(0, iNextSemicolonPos);
                                    }
                                }

                                List<byte> readedByte = new List<byte>();
                                using (BinaryReader resBuff = new BinaryReader(webRes.GetResponseStream()))
                                {
                                    // Byte型でResponseのStreamを受け取る。
                                    while (true)
                                    {
                                        // ReadBytes(1500) returns fewer bytes near the end and an
                                        // empty array at end of stream. The empty chunk adds
                                        // nothing to the list and ends the loop, so the whole body
                                        // ends up in readedByte.
                                        resultBodyByte = resBuff.ReadBytes(1500);
                                        readedByte.AddRange(resultBodyByte);
                                        if (resultBodyByte.Length < 1) break;
                                    }

                                    resultBodyByte = readedByte.ToArray();
                                    // The body is decoded as UTF-8 for the text view. Both the
                                    // text and the raw bytes go to ParseBody with the boundary,
                                    // which is empty for a non-multipart reply.
                                    resultBody = Encoding.UTF8.GetString(resultBodyByte);
                                    if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " Response receive [" + resultBody + "]"); }

                                    HttpMessage httpMessage = new HttpMessage();
                                    httpMessage.ParseBody(resultBody, resultBodyByte, mimeBoundary);

                                    // A new document is created for each reply, so nothing from an
                                    // earlier call on this instance carries over.
                                    retVal.OpenAPIMessage = new XmlDocument();
                                    retVal.OpenAPIMessage.PreserveWhitespace = true;
                                    // The OpenAPI parameter part is loaded with whitespace
                                    // preserved. Malformed XML here throws XmlException, which the
                                    // outer handler wraps in SdkException.
                                    retVal.OpenAPIMessage.LoadXml(httpMessage.GetOpenAPIParameter());
                                    // AttachStream is whatever HttpMessage exposes, and it can be
                                    // null when the reply has no attachment. The caller owns it;
                                    // the file-path overloads close it in their finally blocks.
                                    retVal.AttachStream = httpMessage.AttachmentStream;
                                }
                            }
                            if (m_Log != null)
                            {
                                // The response name is derived only for the log. A leading AppReq,
                                // DevReq or IgcReq becomes AppRes, DevRes or IgcRes, so AppReqGetX
                                // is logged as AppResGetX; any other prefix logs the literal
                                // placeholder. Replace changes every occurrence of the prefix
                                // text, not just the first.
                                string responseOpenApiMsgName = "unkown";
                                if (openAPIMsgName.IndexOf("AppReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("AppReq", "AppRes");
                                }
                                else if (openAPIMsgName.IndexOf("DevReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("DevReq", "DevRes");
                                }
                                else if (openAPIMsgName.IndexOf("IgcReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("IgcReq", "IgcRes");
                                }

                                m_Log.OpenAPIMessage(m_DevIpAddr, "AppRes receive", responseOpenApiMsgName, null, LoggingAbstract.XML_DECLARATION + resultBody);
                            }

                            // On success the parsed response is returned from inside the loop. The
                            // inner finally only writes a trace line, and the using blocks above
                            // have already closed the response.
                            return retVal;
                        }
                        finally
                        {
                            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "AppRequest Request() finally block."); }
                        }
                    }
                    catch (WebException we)
                    {
                        // WebException::status が WebExceptionStatus::ProtocalError なら ServerErrorカード内包の可能性あり
                        if (we.Status != WebExceptionStatus.ProtocolError)
                        {
                            // Timeouts, refused connections, name-resolution failures and TLS
                            // failures arrive with a status other than ProtocolError. They become
                            // SdkException without any response body being read.
                            if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", we); }
                            throw new SdkException.SdkException("AppRequest.Request() catch Exception", we);
                        }
                        // For ProtocolError, the framework supplies the error response. Any HTTP
                        // status other than 500, such as 401 or 404, is treated as a failure and
                        // wrapped.
                        if (((HttpWebResponse)we.Response).StatusCode != HttpStatusCode.InternalServerError)
                        {
                            if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", we); }
                            throw new SdkException.SdkException("AppRequest.Request() catch Exception", we);
                        }

                        // An HTTP 500 reply is not an error for the caller. Its body is parsed
                        // exactly like a successful reply, and the resulting AppResponse is
                        // returned after the break below.
                        if (m_Log != null) { m_Log.Warn(m_DevIpAddr, "InternalServerError at AppRequest.Request()"); }

                        // The using block disposes the error response once its body has been read.
                        using (HttpWebResponse webRes = (HttpWebResponse)we.Response)
                        {
                            String mimeBoundary = String.Empty;

                            // This uses the same boundary extraction as the success path, applied
                            // to the error response's Content-Type.
                            int iBoundaryPos = webRes.ContentType.ToUpper().IndexOf("; BOUNDARY=");
                            if (-1 < iBoundaryPos)
                            {
                                mimeBoundary = webRes.ContentType.Substring(iBoundaryPos + 11);
                                int iNextSemicolonPos = mimeBoundary.IndexOf(";");
                                if (-1 < iNextSemicolonPos)
                                {
                                    mimeBoundary = mimeBoundary.Substring(0, iNextSemicolonPos);
                                }
                            }

                            List<byte> readedByte = new List<byte>();
                            using (BinaryReader resBuff = new BinaryReader(webRes.GetResponseStream()))
                            {
                                // Byte型でResponseのStreamを受け取る。
                                while (true)
                                {
                                    // This uses the same chunked read as the success path:
                                    // 1500-byte reads until an empty array marks end of stream.
                                    resultBodyByte = resBuff.ReadBytes(1500);
                                    readedByte.AddRange(resultBodyByte);
                                    if (resultBodyByte.Length < 1) break;
                                }

                                resultBodyByte = readedByte.ToArray();
                                resultBody = Encoding.UTF8.GetString(resultBodyByte);
                                if (m_Log != null)
                                {
                                    m_Log.Trace(m_DevIpAddr, " Response receive [" + resultBody + "]");
                                }

                                HttpMessage httpMessage = new HttpMessage();
                                httpMessage.ParseBody(resultBody, resultBodyByte, mimeBoundary);

                                retVal.OpenAPIMessage = new XmlDocument();
                                retVal.OpenAPIMessage.PreserveWhitespace = true;
                                // A 500 body that does not yield a well-formed OpenAPI parameter
                                // throws here and is wrapped by the outer handler, so the caller
                                // sees SdkException rather than a partial response.
                                retVal.OpenAPIMessage.LoadXml(httpMessage.GetOpenAPIParameter());
                                retVal.AttachStream = httpMessage.AttachmentStream;
                            }
                        }

                        if (m_Log != null)
                        {
                            string responseOpenApiMsgName = "unkown";
                            if (openAPIMsgName.IndexOf("AppReq") == 0)
                            {
                                responseOpenApiMsgName = openAPIMsgName.Replace("AppReq", "AppRes");
                            }
                            else if (openAPIMsgName.IndexOf("DevReq") == 0)
                            {
                                responseOpenApiMsgName = openAPIMsgName.Replace("DevReq", "DevRes");
                            }
                            else if (openAPIMsgName.IndexOf("IgcReq") == 0)
                            {
                                responseOpenApiMsgName = openAPIMsgName.Replace("IgcReq", "IgcRes");
                            }

                            m_Log.OpenAPIMessage(m_DevIpAddr, "AppRes receive", responseOpenApiMsgName, null, LoggingAbstract.XML_DECLARATION + resultBody);
                        }

                        // The break leaves the loop and reaches the return below, with retVal
                        // filled from the 500 body.
                        break;
                    }
                }
                // This is reached only through the break in the HTTP 500 path; every other path
                // returns or throws inside the loop.
                return retVal;
            }
            catch (SdkException.SdkException)
            {
                // Validation errors and the web failures converted above are already SdkException
                // and pass through unchanged.
                throw;
            }
            catch (Exception ex)
            {
                // Anything else is logged and wrapped, for example malformed reply XML, stream
                // errors, a null device address, or a missing API version when no FunctionVersion
                // is given.
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", ex); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", ex);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion, Stream stream, string contentID)"); }
            }
        }

        /// <summary>
        /// OpenAPIのメッセージを指定し、OpenAPI通信を実行する。
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <returns>openAPIのレスポンスメッセージ。XmlDocument型。</returns>
        public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, FunctionVersion functionVersion, string attachFilePath, bool attachFlg)
        {
            if (m_Log != null)
            {
                // This has the same attachment-file handling as the string variant above, but it
                // returns AppResponse.OpenAPIMessage, the parsed XmlDocument, instead of its
                // string form.
                m_Log.Trace(m_DevIpAddr, "-> public XmlDocument AppRequest.Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion, string attachFilePath, bool attachFlg)");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() attachFilePath " + (attachFilePath == null ? "null" : "[" + attachFilePath + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() attachFlg [" + attachFlg.ToString() + "]");
            }

            XmlDocument retVal = null;
            FileStream inputFileStream = null;
            FileStream outputFileStream = null;
            AppResponse response = null;

            try
            {
                // As in the string variant, an upload happens only when attachFlg is true and the
                // path is non-empty. The existence check runs before the open so the two failures
                // get separate messages.
                if (attachFlg == true && attachFilePath != null && attachFilePath.Length > 0)
                {
                    // 添付ファイルの存在チェック
                    if (!File.Exists(attachFilePath))
                    {
                        SdkException.SdkException e = new SdkException.SdkException("AppRequest.Request() Input Attachment file not found. [" + attachFilePath + "]");
                        if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() Input Attachment file not found. [" + attachFilePath + "]", e); }
                        throw e;
                    }
                    try
                    {
                        // This stream is owned by this method and closed in the finally block
                        // after the send, whatever the outcome.
                        inputFileStream = new FileStream(attachFilePath, FileMode.Open, FileAccess.Read);
                        if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Input Attachment file opened. [" + attachFilePath + "]"); }
                    }
                    catch (Exception e)
                    {
                        if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() Input Attachment file cannot open. [" + attachFilePath + "]", e); }
                        throw new SdkException.SdkException("AppRequest.Request() Input Attachment file cannot open. [" + attachFilePath + "]", e);
                    }
                }

                // With no upload file, inputFileStream is null and the core overload sends plain
                // XML despite the generated content ID.
                response = Request(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessage, functionVersion, inputFileStream, SdkMime.CreateContentID(m_HostIpAddr));

                if (response != null)
                {
                    // The document is already fully loaded in memory, so it stays usable after the
                    // reply's attachment stream is closed in the finally block.
                    retVal = response.OpenAPIMessage;
                    if (attachFlg == false && attachFilePath != null && attachFilePath.Length > 0)
                    {
                        if (response.AttachStream != null)
                        {
                            // This is the same copy as in the string variant: FileMode.Create
                            // truncates, and data is copied in 1024-byte blocks until Read returns
                            // 0. A reply without an attachment only logs a warning and leaves the
                            // file untouched.
                            outputFileStream = new FileStream(attachFilePath, FileMode.Create, FileAccess.Write);
                            if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Output Attachment file opend. [" + attachFilePath + "]"); }
                            byte[] buff = new byte[1024];
                            int readLen = 0;
                            while ((readLen = response.AttachStream.Read(buff, 0, 1024)) > 0)
                            {
                                outputFileStream.Write(buff, 0, readLen);
                            }
                        }
                        else
                        {
                            if (m_Log != null) { m_Log.Warn(m_DevIpAddr, "Response stream is null"); }
                        }
                    }
                    return retVal;
                }
                else
                {
                    if (m_Log != null) { m_Log.Warn(m_DevIpAddr, "Response is null"); }
                    // retVal is still null here, so the caller gets null instead of an exception.
                    return retVal;
                }
            }
            catch (SdkException.SdkException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", e); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", e);
            }
            finally
            {
                // Cleanup order is the reply's attachment stream, then the output file, then the
                // input file. Null entries are streams that were never opened and are skipped.
                if (response != null && response.AttachStream != null)
                {
                    response.AttachStream.Close();
                    if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Response stream closed."); }
                }
                if (outputFileStream != null)
                {
                    outputFileStream.Close();
                    if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Output Attachment file closed. [" + attachFilePath + "]"); }
                }
                if (inputFileStream != null)
                {
                    inputFileStream.Close();
                    if (m_Log != null) { m_Log.Debug(m_DevIpAddr, "Input Attachment file closed. [" + attachFilePath + "]"); }
                }
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public XmlDocument Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion, string attachFilePath, bool attachFlg)"); }
            }
        }

        /// <summary>
        /// openAPIメッセージのnameを指定しOpenAPI通信を実行する。<br/>
        /// attachファイルは別指定とする処理を追加。<br/>
        /// attachファイル指定が大きい場合通信は一時ファイルとの共用処理に変わる<br/>
        /// </summary>
        /// <param name="openAPIMsgName">OpenAPIのメッセージ名</param>
        /// <param name="openAPIApplicationID">HTTPヘッダに格納するapplicationID</param>
        /// <param name="openAPIManagementID">HTTPヘッダに格納するmanagementID</param>
        /// <param name="openAPIMessage">OpenAPIのメッセージ</param>
        /// <param name="functionVersion">FunctionVersion</param>
        /// <param name="tempFilePathName">添付ファイルの保存先となる一時ファイル</param>
        /// <returns>openAPIのレスポンスメッセージ。MIME形式の場合、添付ファイルが格納される。</returns>
        public AppResponse RequestWithHugeAttach(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, string openAPIMessage, FunctionVersion functionVersion, string tempFilePathName)
        {
            // This variant is for replies that may carry a large attachment. It sends plain
            // text/xml only, with no upload attachment, and makes a single attempt. While reading
            // the reply it switches from memory to tempFilePathName once more than 1048576 bytes
            // have arrived. tempFilePathName then receives either the whole raw reply (large case)
            // or just the attachment (small MIME case).
            if (m_Log != null)
            {
                m_Log.Trace(m_DevIpAddr, "-> public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion, Stream stream, string contentID)");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIMsgName " + (openAPIMsgName == null ? "null" : "[" + openAPIMsgName + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIApplicationID [" + openAPIApplicationID + "]");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIManagementID [" + openAPIManagementID + "]");
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() openAPIMessage " + (openAPIMessage == null ? "null" : "[" + openAPIMessage + "]"));
                m_Log.Debug(m_DevIpAddr, "AppRequest.Request() functionVersion " + (functionVersion == null ? "null" : "[" + functionVersion.ToStringFull() + "]"));
            }

            SdkException.SdkException e;
            // This repeats the core overload's check, because this method builds and sends the
            // request itself instead of calling it.
            if (String.IsNullOrEmpty(openAPIMsgName))
            {
                e = new SdkException.SdkException("AppRequest.Request() openAPIMsgName is empty");
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() openAPIMsgName is empty", e); }
                throw e;
            }

            // The message is validated as a string, before parsing, so null or empty text is
            // rejected with the same message as in the core overload.
            if (String.IsNullOrEmpty(openAPIMessage))
            {
                e = new SdkException.SdkException("AppRequest.Request() openAPIMessage is empty");
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() openAPIMessage is empty", e); }
                throw e;
            }

            AppResponse retVal = new AppResponse();

            SdkMime sdkMime = new SdkMime(m_DevIpAddr, m_Log);

            string resultBody = String.Empty;           // WebResponseからの応答代入用
            byte[] resultBodyByte = null;               // WebResponseからの応答代入用

            try
            {
                XmlDocument openAPIMessageXml = new XmlDocument();
                openAPIMessageXml.PreserveWhitespace = true;
                try
                {
                    // Parse errors are wrapped here with this method's own log text. Without this
                    // catch, the outer generic handler would wrap them with a less specific
                    // message.
                    openAPIMessageXml.LoadXml(openAPIMessage);
                }
                catch (XmlException e1)
                {
                    if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.RequestWithHugeAttach() openAPIMessage is xml format error. [" + openAPIMessage + "]", e1); }
                    throw new SdkException.SdkException("openAPIMessage is xml format error. [" + openAPIMessage + "]", e1);
                }

                // openAPIのsoapを生成する。
                String soapXml = CreateSoapMessage(openAPIMsgName, openAPIApplicationID, openAPIManagementID, openAPIMessageXml, functionVersion).OuterXml;

                byte[] soapXmlBytes;

                // The URL is built exactly as in the core overload: http or https by UseSSL, with
                // the bracketed IPv6 host, the port and the fixed /OpenAPI path.
                String urlString = "http://" + IPv6Normalize(m_DevIpAddr) + ":" + m_DevPortNo + "/OpenAPI";
                if (m_UseSSL)
                {
                    urlString = "https://" + IPv6Normalize(m_DevIpAddr) + ":" + m_DevPortNo + "/OpenAPI";
                }

                // Unlike the core overload, there is no retry loop and no MIME body; the request
                // is always plain UTF-8 text/xml.
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(urlString);
                webReq.KeepAlive = false;
                webReq.Timeout = m_Timeout;
                webReq.Method = "POST";

                // プロキシの設定
                if (m_ProxyIpAddr != null && m_ProxyIpAddr.Length > 0)
                {
                    String strUri = m_ProxyIpAddr + ":" + m_ProxyPortNo;
                    webReq.Proxy = new WebProxy(strUri);

                    if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " set to proxy was " + m_ProxyIpAddr + ":" + m_ProxyPortNo); }
                }
                else
                {
                    // As in the core overload, a null proxy bypasses any system default and
                    // connects to the device directly.
                    webReq.Proxy = null;

                    if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " set to proxy was direct connection"); }
                }

                webReq.ContentType = "text/xml; charset=\"utf-8\"";

                String soapActionName = String.Empty;

                if (functionVersion == null)
                {
                    // This uses the same SOAPAction rule as the core overload, so a null API
                    // version throws here when no FunctionVersion is given.
                    soapActionName = String.Format("\"http://www.dradevio.com/service/OpenAPI-{0}-{1}#{2}\"", m_OpenAPIVersion.Major, m_OpenAPIVersion.Minor, openAPIMsgName);
                    if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " soap action is internal"); }
                }
                else
                {
                    soapActionName = String.Format("\"http://www.dradevio.com/service/ExtOpenAPI#{0}\"", openAPIMsgName);
                    if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " soap action is external"); }
                }

                webReq.Headers.Set("SOAPAction", soapActionName);

                // The encoding comes after the headers are prepared but before ContentLength is
                // set and the stream is requested, which is the order HttpWebRequest needs.
                soapXmlBytes = Encoding.UTF8.GetBytes(soapXml);

                webReq.ContentLength = soapXmlBytes.Length;

                // As in the core overload, the shared HTTPHeader value is replaced by this
                // request's headers.
                m_HTTPHeader = webReq.Headers;

                if (m_Log != null) { m_Log.OpenAPIMessage(m_DevIpAddr, "AppReq", openAPIMsgName, m_HTTPHeader, LoggingAbstract.XML_DECLARATION + soapXml); }

                try
                {
                    // リクエストを送信する。
                    using (Stream reqStream = webReq.GetRequestStream())
                    {
                        // 第2引数のサイズ分送信される模様
                        reqStream.Write(soapXmlBytes, 0, soapXmlBytes.Length);
                        if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " Request send"); }
                    }

                    //
                    // ここまで来たら接続はできた。応答を受け取る。
                    //
                    using (HttpWebResponse webRes = (HttpWebResponse)webReq.GetResponse())
                    {
                        String mimeBoundary = String.Empty;

                        // This uses the same boundary extraction as the core overload: the text
                        // after "; BOUNDARY=" up to the next ';', or empty for a non-multipart
                        // reply.
                        int iBoundaryPos = webRes.ContentType.ToUpper().IndexOf("; BOUNDARY=");
                        if (-1 < iBoundaryPos)
                        {
                            mimeBoundary = webRes.ContentType.Substring(iBoundaryPos + 11);
                            int iNextSemicolonPos = mimeBoundary.IndexOf(";");
                            if (-1 < iNextSemicolonPos)
                            {
                                mimeBoundary = mimeBoundary.Substring(0, iNextSemicolonPos);
                            }
                        }

                        Boolean transFlg = false;
                        List<byte> readedByte = new List<byte>();
                        using (BinaryReader resBuff = new BinaryReader(webRes.GetResponseStream()))
                        {
                            while (true)
                            {
                                // Chunks of 1500 bytes are collected in memory first, so small
                                // replies never touch the temporary file.
                                resultBodyByte = resBuff.ReadBytes(1500);
                                readedByte.AddRange(resultBodyByte);
                                // The threshold is checked after each chunk. With full chunks, the
                                // list first exceeds 1048576 bytes after 700 chunks: 699 × 1500 =
                                // 1,048,500 is not over, but 700 × 1500 = 1,050,000 is. From then
                                // on nothing more is kept in memory.
                                if (readedByte.Count > 1048576)
                                {
                                    // 1MB 以上は、一時ファイルに撒く
                                    transFlg = true;

                                    // 添付ファイルの上書き保存
                                    using (BinaryWriter writer = new BinaryWriter(new FileStream(tempFilePathName, FileMode.Create, FileAccess.Write)))
                                    {
                                        // これまで読み込んだファイル内容を一時ファイルに書き込み
                                        writer.Write(readedByte.ToArray());
                                        // 残りも一時ファイルに書き込み
                                        while (true)
                                        {
                                            // The bytes already buffered are written first, and
                                            // the rest is streamed straight to the file in
                                            // 4352-byte reads until an empty read. The file
                                            // therefore holds the whole body in order, and
                                            // FileMode.Create has replaced any earlier content.
                                            resultBodyByte = resBuff.ReadBytes(4352);
                                            writer.Write(resultBodyByte);
                                            if (resultBodyByte.Length < 1) break;
                                        }
                                    }
                                    // This leaves the outer loop; the reader has already reached
                                    // end of stream.
                                    break;
                                }
                                if (resultBodyByte.Length < 1) break;
                            }
                        }
                        // In the large case, readedByte holds only the first part of the body, so
                        // resultBody is just that prefix. The path of the temporary file is passed
                        // to ParseBody alongside it.
                        resultBodyByte = readedByte.ToArray();
                        resultBody = Encoding.UTF8.GetString(resultBodyByte);

                        if (transFlg)
                        {
                            // 添付ファイルの呼び出し処理に変更
                            HttpMessage httpMessage = new HttpMessage();
                            // This ParseBody overload takes the temporary file path instead of the
                            // byte array, so the full reply is read from disk.
                            httpMessage.ParseBody(resultBody, tempFilePathName, mimeBoundary);

                            // インポート用のOpenAPIオブジェクトへ設定
                            resultBody = httpMessage.GetSoapBody();
                            retVal.OpenAPIMessage = new XmlDocument();
                            retVal.OpenAPIMessage.PreserveWhitespace = true;
                            retVal.OpenAPIMessage.LoadXml(httpMessage.GetOpenAPIParameter());
                            // In the large case, the caller receives the parsed message plus
                            // HttpMessage's attachment stream and is responsible for closing it.
                            retVal.AttachStream = httpMessage.AttachmentStream;

                            // 添付ファイルのログは残さない
                            if (m_Log != null)
                            {
                                string responseOpenApiMsgName = "unkown";
                                if (openAPIMsgName.IndexOf("AppReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("AppReq", "AppRes");
                                }
                                else if (openAPIMsgName.IndexOf("DevReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("DevReq", "DevRes");
                                }
                                else if (openAPIMsgName.IndexOf("IgcReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("IgcReq", "IgcRes");
                                }

                                m_Log.OpenAPIMessage(m_DevIpAddr, "AppRes receive", responseOpenApiMsgName, null, httpMessage.GetOpenAPIParameter());
                            }

                            return retVal;
                        }
                        else
                        {
                            // 通常処理
                            if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " Response receive [" + resultBody + "]"); }

                            HttpMessage httpMessage = new HttpMessage();
                            // In the small case, the reply is parsed from the in-memory bytes
                            // exactly as in the core overload.
                            httpMessage.ParseBody(resultBody, resultBodyByte, mimeBoundary);

                            retVal.OpenAPIMessage = new XmlDocument();
                            retVal.OpenAPIMessage.PreserveWhitespace = true;
                            retVal.OpenAPIMessage.LoadXml(httpMessage.GetOpenAPIParameter());
                            // Here the attachment is copied out to tempFilePathName and
                            // AttachStream is left unset, so the caller reads the attachment from
                            // the file rather than from the AppResponse. Disposing the
                            // BinaryReader also closes HttpMessage's stream.
                            if (httpMessage.AttachmentStream != null)
                            {
                                // MIMEの場合、添付ファイルの上書き保存
                                using (BinaryReader resBuff = new BinaryReader(httpMessage.AttachmentStream))
                                {
                                    readedByte = new List<byte>();
                                    using (BinaryWriter writer = new BinaryWriter(new FileStream(tempFilePathName, FileMode.Create, FileAccess.Write)))
                                    {
                                        while (true)
                                        {
                                            // This uses the same 4352-byte copy loop as the large
                                            // case, ending on an empty read; FileMode.Create
                                            // truncates a file left over from an earlier call.
                                            resultBodyByte = resBuff.ReadBytes(4352);
                                            writer.Write(resultBodyByte);
                                            if (resultBodyByte.Length < 1) break;
                                        }
                                    }
                                }
                            }

                            if (m_Log != null)
                            {
                                string responseOpenApiMsgName = "unkown";
                                if (openAPIMsgName.IndexOf("AppReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("AppReq", "AppRes");
                                }
                                else if (openAPIMsgName.IndexOf("DevReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("DevReq", "DevRes");
                                }
                                else if (openAPIMsgName.IndexOf("IgcReq") == 0)
                                {
                                    responseOpenApiMsgName = openAPIMsgName.Replace("IgcReq", "IgcRes");
                                }

                                // Only the parameter text is logged, not the raw body, so
                                // attachment bytes stay out of the message log in this path too.
                                m_Log.OpenAPIMessage(m_DevIpAddr, "AppRes receive", responseOpenApiMsgName, null, httpMessage.GetOpenAPIParameter());
                            }

                            return retVal;
                        }
                    }
                }
                finally
                {
                    if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "AppRequest Request() finally block."); }
                }
            }
            catch (WebException we)
            {
                // WebException::status が WebExceptionStatus::ProtocalError なら ServerErrorカード内包の可能性あり
                if (m_Log != null) { m_Log.Warn(m_DevIpAddr, "AppRequest.Request() WebException catched. Message :" + we.Message); }
                // Unlike the core overload, every WebException is first logged as a warning with
                // its message and stack trace, before its status decides what happens.
                if (m_Log != null) { m_Log.Warn(m_DevIpAddr, "AppRequest.Request() WebException catched. StackTrace :" + we.StackTrace); }

                // Only ProtocolError with status 500 is handled as a reply. Any other status, or
                // any failure that is not a protocol error, becomes SdkException below.
                if (we.Status == WebExceptionStatus.ProtocolError)
                {
                    if (((HttpWebResponse)we.Response).StatusCode == HttpStatusCode.InternalServerError)
                    {
                        if (m_Log != null) { m_Log.Warn(m_DevIpAddr, "InternalServerError at AppRequest.Request()"); }

                        // The 500 body goes through the same memory-then-temp-file logic as the
                        // success path, so a large error reply also goes to tempFilePathName.
                        using (HttpWebResponse webRes = (HttpWebResponse)(we.Response))
                        {
                            String mimeBoundary = String.Empty;

                            int iBoundaryPos = webRes.ContentType.ToUpper().IndexOf("; BOUNDARY=");
                            if (-1 < iBoundaryPos)
                            {
                                mimeBoundary = webRes.ContentType.Substring(iBoundaryPos + 11);
                                int iNextSemicolonPos = mimeBoundary.IndexOf(";");
                                if (-1 < iNextSemicolonPos)
                                {
                                    mimeBoundary = mimeBoundary.Substring(0, iNextSemicolonPos);
                                }
                            }

                            Boolean transFlg = false;
                            List<byte> readedByte = new List<byte>();
                            using (BinaryReader resBuff = new BinaryReader(webRes.GetResponseStream()))
                            {
                                while (true)
                                {
                                    resultBodyByte = resBuff.ReadBytes(1500);
                                    readedByte.AddRange(resultBodyByte);
                                    // This is the same 1048576-byte threshold as on the success
                                    // path: about 700 full 1500-byte chunks before the switch to
                                    // the file.
                                    if (readedByte.Count > 1048576)
                                    {
                                        // 1MB 以上は、一時ファイルに撒く
                                        transFlg = true;

                                        // 添付ファイルの上書き保存
                                        using (BinaryWriter writer = new BinaryWriter(new FileStream(tempFilePathName, FileMode.Create, FileAccess.Write)))
                                        {
                                            // これまで読み込んだファイル内容を一時ファイルに書き込み
                                            writer.Write(readedByte.ToArray());
                                            // 残りも一時ファイルに書き込み
                                            while (true)
                                            {
                                                // The buffered prefix is already in the file at this
                                                // point, so these reads append the rest of the 500
                                                // body until an empty read.
                                                resultBodyByte = resBuff.ReadBytes(4352);
                                                writer.Write(resultBodyByte);
                                                if (resultBodyByte.Length < 1) break;
                                            }
                                        }
                                        break;
                                    }
                                    if (resultBodyByte.Length < 1) break;
                                }
                            }

                            // As on the success path, in the large case this is only the in-memory
                            // prefix, and the complete body is in the temporary file.
                            resultBodyByte = readedByte.ToArray();
                            resultBody = Encoding.UTF8.GetString(resultBodyByte);

                            if (transFlg)
                            {
                                // 添付ファイルの呼び出し処理に変更
                                HttpMessage httpMessage = new HttpMessage();
                                // A large 500 reply is parsed from the temporary file rather than
                                // from memory.
                                httpMessage.ParseBody(resultBody, tempFilePathName, mimeBoundary);

                                // インポート用のOpenAPIオブジェクトへ設定
                                resultBody = httpMessage.GetSoapBody();
                                retVal.OpenAPIMessage = new XmlDocument();
                                retVal.OpenAPIMessage.PreserveWhitespace = true;
                                retVal.OpenAPIMessage.LoadXml(httpMessage.GetOpenAPIParameter());
                                // The caller receives the attachment stream of the 500 reply and
                                // must close it, the same as for a large successful reply.
                                retVal.AttachStream = httpMessage.AttachmentStream;

                                // 添付ファイルのログは残さない
                                if (m_Log != null)
                                {
                                    string responseOpenApiMsgName = "unkown";
                                    if (openAPIMsgName.IndexOf("AppReq") == 0)
                                    {
                                        responseOpenApiMsgName = openAPIMsgName.Replace("AppReq", "AppRes");
                                    }
                                    else if (openAPIMsgName.IndexOf("DevReq") == 0)
                                    {
                                        responseOpenApiMsgName = openAPIMsgName.Replace("DevReq", "DevRes");
                                    }
                                    else if (openAPIMsgName.IndexOf("IgcReq") == 0)
                                    {
                                        responseOpenApiMsgName = openAPIMsgName.Replace("IgcReq", "IgcRes");
                                    }

                                    m_Log.OpenAPIMessage(m_DevIpAddr, "AppRes receive", responseOpenApiMsgName, null, httpMessage.GetOpenAPIParameter());
                                }

                                return retVal;
                            }
                            else
                            {
                                // 通常処理
                                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, " Response receive [" + resultBody + "]"); }

                                HttpMessage httpMessage = new HttpMessage();
                                // A small 500 reply is parsed from memory, and any attachment is
                                // copied into the temporary file below.
                                httpMessage.ParseBody(resultBody, resultBodyByte, mimeBoundary);

                                retVal.OpenAPIMessage = new XmlDocument();
                                retVal.OpenAPIMessage.PreserveWhitespace = true;
                                retVal.OpenAPIMessage.LoadXml(httpMessage.GetOpenAPIParameter());
                                if (httpMessage.AttachmentStream != null)
                                {
                                    // MIMEの場合、添付ファイルの上書き保存
                                    using (BinaryReader resBuff = new BinaryReader(httpMessage.AttachmentStream))
                                    {
                                        readedByte = new List<byte>();
                                        using (BinaryWriter writer = new BinaryWriter(new FileStream(tempFilePathName, FileMode.Create, FileAccess.Write)))
                                        {
                                            while (true)
                                            {
                                                // This uses the same 4352-byte copy as the success
                                                // path; AttachStream stays unset, so the attachment
                                                // is available only in the file.
                                                resultBodyByte = resBuff.ReadBytes(4352);
                                                writer.Write(resultBodyByte);
                                                if (resultBodyByte.Length < 1) break;
                                            }
                                        }
                                    }
                                }

                                if (m_Log != null)
                                {
                                    string responseOpenApiMsgName = "unkown";
                                    if (openAPIMsgName.IndexOf("AppReq") == 0)
                                    {
                                        responseOpenApiMsgName = openAPIMsgName.Replace("AppReq", "AppRes");
                                    }
                                    else if (openAPIMsgName.IndexOf("DevReq") == 0)
                                    {
                                        responseOpenApiMsgName = openAPIMsgName.Replace("DevReq", "DevRes");
                                    }
                                    else if (openAPIMsgName.IndexOf("IgcReq") == 0)
                                    {
                                        responseOpenApiMsgName = openAPIMsgName.Replace("IgcReq", "IgcRes");
                                    }

                                    // Only the parameter text of the 500 reply is logged, keeping
                                    // attachment bytes out of the log.
                                    m_Log.OpenAPIMessage(m_DevIpAddr, "AppRes receive", responseOpenApiMsgName, null, httpMessage.GetOpenAPIParameter());
                                }

                                return retVal;
                            }
                        }
                    }
                    else
                    {
                        // A protocol error with any status other than 500, such as 401 or 404, is
                        // wrapped without its body being read.
                        if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", we); }
                        throw new SdkException.SdkException("AppRequest.Request() catch Exception", we);
                    }
                }
                else
                {
                    // Failures that are not protocol errors, such as timeouts, refused connections
                    // or TLS errors, are wrapped the same way.
                    if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", we); }
                    throw new SdkException.SdkException("AppRequest.Request() catch Exception", we);
                }
            }
            catch (SdkException.SdkException)
            {
                // An SdkException from validation or from parsing the request text passes through
                // unchanged.
                throw;
            }
            catch (Exception ex)
            {
                // Anything else is logged and wrapped, for example errors creating or writing
                // tempFilePathName, malformed reply XML, or a null device address.
                if (m_Log != null) { m_Log.Fatal(m_DevIpAddr, "AppRequest.Request() catch Exception", ex); }
                throw new SdkException.SdkException("AppRequest.Request() catch Exception", ex);
            }
            finally
            {
                if (m_Log != null) { m_Log.Trace(m_DevIpAddr, "<- public AppResponse Request(string openAPIMsgName, int openAPIApplicationID, int openAPIManagementID, XmlDocument openAPIMessage, functionVersion functionVersion, Stream stream, string contentID)"); }
            }
        }

        #endregion // メソッド

        #region member変数

        /// <summary>timeout値(Default 5秒)</summary>
        private int m_Timeout;
        /// <summary>ログコントローラ</summary>
        private LoggingAbstract m_Log;

        /// <summary>機器IPアドレス</summary>
        private String m_DevIpAddr;
        /// <summary>機器ポート番号</summary>
        private int m_DevPortNo;
        /// <summary>ホストIPアドレス</summary>
        private String m_HostIpAddr;
        /// <summary>HTTPヘッダ情報</summary>
        private WebHeaderCollection m_HTTPHeader;
        /// <summary>OpenAPI使用時のパスワード</summary>
        private String m_OpenAPIPassword;
        /// <summary>OpenAPI使用時のユーザー名</summary>
        private String m_OpenAPIUserName;
        /// <summary>OpenAPI使用時のバージョン</summary>
        private ExVersion m_OpenAPIVersion;
        /// <summary>SSL使用フラグ</summary>
        private bool m_UseSSL;
        /// <summary>プロキシアドレス</summary>
        private String m_ProxyIpAddr;
        /// <summary>プロキシポート番号</summary>
        private int m_ProxyPortNo;

        /// <summary>送信時のリトライ回数</summary>
        protected const int KEEP_ALIVE_FAILER_RETRY_COUNT = 1;

        #endregion // member変数
    }

}
