/*
 * Logout request model holding an API version block and an operator block. It has a deep Clone, a
 * member-wise Equals, and typed XML conversion that delegates to DataModelsBase. Clone and Equals
 * both treat each child as optional: null is copied as null, and two nulls compare equal.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtLogoutNS
{
    /// <summary>
    /// ユーザ認証ログアウト要求
    /// </summary>
    public class AppReqExtLogout : DataModelsBase
    {
        #region Fields(2)

        /// <summary>
        /// アクセス対象の機能に対するAPIバージョン。
        /// </summary>
        private FunctionVersion m_FunctionVersion;

        /// <summary>
        /// 操作者情報。
        /// </summary>
        private OperatorInfo m_OperatorInfo;

        #endregion Fields

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public AppReqExtLogout Clone()
        {
            // Each non-null child is copied through its own Clone, so the copy shares no child
            // objects with this instance. Null children stay null in the new object.
            AppReqExtLogout clone = new AppReqExtLogout();
            if (m_FunctionVersion != null)
            {
                clone.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_OperatorInfo != null)
            {
                clone.OperatorInfo = m_OperatorInfo.Clone();
            }
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(AppReqExtLogout obj)
        {
            // This is an overload taking AppReqExtLogout, so object.Equals(object) and GetHashCode
            // keep their default reference behaviour.
            if (obj == null)
            {
                return false;
            }

            // Exactly one side being null is a mismatch. For example, if this has a
            // FunctionVersion and obj has none, the result is false before any deeper comparison.
            if (m_FunctionVersion == null && obj.FunctionVersion != null ||
                m_FunctionVersion != null && obj.FunctionVersion == null)
            {
                return false;
            }

            // When both sides are present, the child's own Equals decides. Checking stops at the
            // first difference.
            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }

            if (m_OperatorInfo == null && obj.OperatorInfo != null ||
                m_OperatorInfo != null && obj.OperatorInfo == null)
            {
                return false;
            }

            if (m_OperatorInfo != null && obj.OperatorInfo != null && !obj.OperatorInfo.Equals(m_OperatorInfo))
            {
                return false;
            }

            // Reached only when each child is null on both sides or equal on both sides.
            return true;
        }

        /// <summary>
        /// XMLデータの文字列をオブジェクトに変換します。
        /// </summary>
        /// <param name="s">XMLデータの文字列</param>
        /// <returns><see cref="AppReqExtLogout"/>Appplatformリソース拡張API用ユーザ認証ログアウト要求のデータクラスへ変換したオブジェクト</returns>
        public new AppReqExtLogout XmlDeserialize(string s)
        {
            // The base deserializes into GetType(), which is AppReqExtLogout here, so the cast
            // holds. new hides the protected base member and exposes it publicly.
            return (AppReqExtLogout)base.XmlDeserialize(s);
        }

        /// <summary>
        /// XMLデータシリアライザです。
        /// </summary>
        /// <returns>シリアライズした文字列</returns>
        public new string XmlSerialize()
        {
            return base.XmlSerialize();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// アクセス対象の機能に対するAPIバージョン
        /// </summary>
        public FunctionVersion FunctionVersion
        {
            get
            {
                return m_FunctionVersion;
            }
            set
            {
                // Stores the given reference without copying, so later changes to the passed
                // object show through this property.
                m_FunctionVersion = value;
            }
        }

        /// <summary>
        /// 操作者情報
        /// </summary>
        public OperatorInfo OperatorInfo
        {
            get
            {
                return m_OperatorInfo;
            }
            set
            {
                m_OperatorInfo = value;
            }
        }
        #endregion
    }
}
