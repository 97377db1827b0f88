/*
 * Holds two version strings, core and device-specific. Clone copies both, and Equals compares
 * both, treating null as a distinct value that matches only null.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.DeviceCommunicationSettingNS
{
    /// <summary>
    /// OpenAPIの実装バージョン情報を定義したクラスです。<br />
    /// </summary>
    /// <remarks>
    /// 本クラスは<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.OpenApiSequence.GetOpenApiVersionOpenAPIFusedHttpReqRes(string)">DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.OpenApiSequence.GetOpenApiVersionOpenAPIFusedHttpReqRes</see>メソッドの取得情報(openApiVersion要素の子要素)として使用できます。<br />
    /// </remarks>
    public class ImplementVersion
    {
        #region メンバ変数
        /// <summary>
        /// デバイスコアバージョン
        /// </summary>
        private string m_Core;

        /// <summary>
        /// デバイス個別実装バージョン
        /// </summary>
        private string m_DeviceCustomize;
        #endregion

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public ImplementVersion Clone()
        {
            // Both strings are copied by reference, which is enough because strings cannot be
            // changed in place.
            ImplementVersion clone = new ImplementVersion();
            clone.Core = m_Core;
            clone.DeviceCustomize = m_DeviceCustomize;
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(ImplementVersion obj)
        {
            // Overload for ImplementVersion only; object.Equals(object) is unchanged.
            if (obj == null)
            {
                return false;
            }

            // Core null on one side only returns false. For example, Core "1.0" against Core null
            // is a mismatch.
            if (m_Core == null && obj.Core != null ||
                m_Core != null && obj.Core == null)
            {
                return false;
            }

            // Ordinal, case-sensitive comparison: "1.0" and "1.00" are different.
            if (m_Core != null && obj.Core != null && !obj.Core.Equals(m_Core))
            {
                return false;
            }

            // DeviceCustomize is checked only after Core matched, using the same null rule.
            if (m_DeviceCustomize == null && obj.DeviceCustomize != null ||
                m_DeviceCustomize != null && obj.DeviceCustomize == null)
            {
                return false;
            }

            if (m_DeviceCustomize != null && obj.DeviceCustomize != null && !obj.DeviceCustomize.Equals(m_DeviceCustomize))
            {
                return false;
            }

            // Both strings were null on both sides or exactly equal.
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// デバイスコアバージョン
        /// </summary>
        public string Core
        {
            get
            {
                return m_Core;
            }
            set
            {
                m_Core = value;
            }
        }

        /// <summary>
        /// デバイス個別実装バージョン
        /// </summary>
        public string DeviceCustomize
        {
            get
            {
                return m_DeviceCustomize;
            }
            set
            {
                m_DeviceCustomize = value;
            }
        }
        #endregion
    }
}
