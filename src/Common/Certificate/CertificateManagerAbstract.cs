/*
 * Holds a server certificate in two stages. A static field, shared by every instance, receives the
 * certificate captured during connection setup. A derived class's SetCertificate then copies it
 * into the per-instance field that the Certificate property returns. Lock and Unlock wrap one
 * static monitor, so callers can make that capture and copy run one at a time across all
 * instances.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace DRADEVIO.OpenAPISDK.Common.Certificate
{
    /// <summary>
    /// 証明書管理クラスのアブストラクトクラスです。<br/>
    /// </summary>
    /// <remarks>
    /// サーバ証明書の検証を行います。
    /// </remarks>
    public abstract class CertificateManagerAbstract
    {
        #region メンバ変数

        /// <summary>
        /// 受信したサーバ証明書。
        /// </summary>
        protected static X509Certificate m_Certificate;

        /// <summary>
        /// サーバ証明書用のメンバ変数。
        /// </summary>
        protected X509Certificate m_MyCertificate;

        #endregion

        #region コンストラクタ

        /// <summary> 
        /// コンストラクタ
        /// </summary>
        protected CertificateManagerAbstract()
        {
        }

        #endregion

        #region オブジェクトインスタンス

        /// <summary>
        /// オブジェクト管理の為のインスタンス。
        /// </summary>
        private static object m_SyncObject = new object();

        #endregion

        #region 認証

        /// <summary>
        /// ロックする。
        /// </summary>
        [ReliabilityContract(Consistency.MayCorruptInstance, Cer.MayFail)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Lock()
        {
            // Enters a monitor on a static object, so the lock is shared by all instances and not
            // only this one. Unlock must later run on the same thread, and each Lock needs exactly
            // one matching Unlock.
            Monitor.Enter(m_SyncObject);
        }

        /// <summary>
        /// ロック解除する。
        /// </summary>
        [ReliabilityContract(Consistency.MayCorruptInstance, Cer.MayFail)]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Unlock()
        {
            // Monitor.Exit throws SynchronizationLockException if the calling thread does not hold
            // the monitor taken in Lock.
            Monitor.Exit(m_SyncObject);
        }

        /// <summary>
        /// 認証情報をセットする
        /// </summary>
        public abstract void SetCertificate();
        #endregion

        #region プロパティ
        /// <summary>
        /// 保持している証明書を取得する。
        /// </summary>
        public X509Certificate Certificate
        {
            get
            {
                // Returns null until SetCertificate has copied a captured certificate into this
                // instance. Later captures do not change it until SetCertificate runs again.
                return m_MyCertificate;
            }
        }
        #endregion
    }
}
