/*
 * Holds a message received from a device as an XmlDocument, together with an optional attachment
 * stream; DevResponse derives from it to carry a handler's reply back to the device.
 */
using System;
using System.IO;
using System.Xml;

namespace DRADEVIO.OpenAPISDK.BaseLayer.AppRequest
{
    /// <summary>
    /// データ保持層 内部層
    /// AppRequest(アプリケーションリクエストパラメータ管理)パッケージ<br/>
    /// 機器から受信したOpenAPIメッセージと添付ファイルを保持するクラス。<br/>
    /// </summary>
    public class AppResponse
    {
        /// <summary>
        /// 受信したOpenAPIメッセージ
        /// </summary>
        public XmlDocument OpenAPIMessage
        {
            get { return m_OpenAPIMessage; }
            set { m_OpenAPIMessage = value; }
        }

        /// <summary>
        /// 受信したOpenAPIメッセージの文字列。メッセージがない場合はnull。
        /// </summary>
        public string OpenAPIMessageString
        {
            // OuterXml serializes the whole document on each read, so the string is rebuilt every
            // time and reflects later edits to OpenAPIMessage.
            get { return m_OpenAPIMessage == null ? null : m_OpenAPIMessage.OuterXml; }
        }

        /// <summary>
        /// 受信した添付ファイルのストリーム。添付ファイルがない場合はnull。
        /// </summary>
        public Stream AttachStream
        {
            get { return m_AttachStream; }
            set { m_AttachStream = value; }
        }

        private XmlDocument m_OpenAPIMessage;

        private Stream m_AttachStream;
    }
}
