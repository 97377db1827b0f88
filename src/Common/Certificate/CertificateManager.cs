using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace DRADEVIO.OpenAPISDK.Common.Certificate
{
    /// <summary>
    /// 証明書管理クラスです。<br/>
    /// </summary>
    /// <remarks>
    /// サーバ証明書の取得と保持を行います。
    /// </remarks>
    public class CertificateManager : CertificateManagerAbstract
    {
        /// <summary>
        /// クラスのデフォルトコンストラクタ()
        /// サーバ証明書のコールバックの登録を行います。
        /// </summary>
        public CertificateManager()
        {
            //サーバ証明書の検証用のデリゲートを登録。
            //受信したサーバ証明書を保持し、無条件にtrueを返す。
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(RemoteCertificateValidationCallback);
        }

        /// <summary>
        /// サーバ証明書 検証用デリゲート。
        /// </summary>
        /// <param name="sender">
        /// 送信側オブジェクト。
        /// </param>
        /// <param name="certificate">
        /// サーバ証明書。
        /// </param>
        /// <param name="chain">
        /// 証明書チェーン。
        /// </param>
        /// <param name="sslPolicyErrors">
        /// SslPolicyErrors（SSLのセキュリティーポリシーエラー。System.Net.Security）。
        /// </param>
        /// <returns>
        /// Bool型（常に true）。
        /// </returns>
        private static bool RemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // 認証情報の取得。
            m_Certificate = new X509Certificate2(certificate);

            // m_Certificate is static, so every instance sees the certificate from the most recent
            // callback, whichever connection raised it.
            return true;
        }
        /// <summary>
        /// 認証情報をセットする
        /// </summary>
        public override void SetCertificate()
        {
            // m_Certificate stays null until the callback has run at least once; before that, this
            // call leaves m_MyCertificate unchanged.
            if (null != m_Certificate)
            {
                // A new X509Certificate2 object is built so this instance keeps its own object
                // even after a later callback replaces the shared static field.
                m_MyCertificate = new X509Certificate2(m_Certificate);
            }
        }
    }
}
