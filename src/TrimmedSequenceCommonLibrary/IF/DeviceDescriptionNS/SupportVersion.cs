/*
 * Bundles three version blocks for a device description: API, protection information, and WSDL.
 * Clone deep-copies whichever blocks are present. Equals walks them in a fixed order and stops at
 * the first difference, treating null as a value that matches only null.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// OpenAPIのデバイス説明のサポートバージョン情報を定義したクラスです。<br />
    /// </summary>
    /// <remarks>
    /// 本クラスは<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.DeviceDescriptionSequence.GetDeviceDescriptionOpenAPIFusedHttpReqRes(string)">DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionSequence.GetDeviceDescriptionOpenAPIFusedHttpReqRes</see>メソッドの取得情報(sService要素の子要素)として使用できます。<br />
    /// </remarks>
    public class SupportVersion
    {
        #region メンバ変数

        /// <summary>
        /// OpenAPIのプロトコルにおけるバージョン情報
        /// </summary>
        private OpenApiVersion m_OpenApiVersion;

        /// <summary>
        /// 保持情報を保護する機能のプロトコルにおけるバージョン情報
        /// </summary>
        private ProtectionInfoVersion m_ProtectionInfoVersion;

        /// <summary>
        /// UPnPフレームワークのプロトコル規格等にける機能についてのバージョン情報
        /// </summary>
        private WsdlVersion m_WsdlVersion;
        #endregion

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public SupportVersion Clone()
        {
            // All three blocks start null in the clone.
            SupportVersion clone = new SupportVersion();
            // The API block is cloned through OpenApiVersion.Clone, which itself deep-copies its
            // two parts.
            if (m_OpenApiVersion != null)
            {
                clone.OpenApiVersion = m_OpenApiVersion.Clone();
            }
            if (m_WsdlVersion != null)
            {
                clone.WsdlVersion = m_WsdlVersion.Clone();
            }
            // The protection block is copied only when present, so a missing block stays missing
            // in the clone.
            if (m_ProtectionInfoVersion != null)
            {
                clone.ProtectionInfoVersion = m_ProtectionInfoVersion.Clone();
            }
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(SupportVersion obj)
        {
            // Typed overload; object.Equals(object) still compares references.
            if (obj == null)
            {
                return false;
            }

            // Check order is OpenApiVersion, WsdlVersion, then ProtectionInfoVersion.
            if (m_OpenApiVersion == null && obj.OpenApiVersion != null ||
                m_OpenApiVersion != null && obj.OpenApiVersion == null)
            {
                return false;
            }

            // For the API block this goes on to OpenApiVersion.Equals, which compares the protocol
            // and implementation parts.
            if (m_OpenApiVersion != null && obj.OpenApiVersion != null && !obj.OpenApiVersion.Equals(m_OpenApiVersion))
            {
                return false;
            }

            // Example: equal API blocks, but only this has a WsdlVersion; false is returned here.
            if (m_WsdlVersion == null && obj.WsdlVersion != null ||
                m_WsdlVersion != null && obj.WsdlVersion == null)
            {
                return false;
            }

            if (m_WsdlVersion != null && obj.WsdlVersion != null && !obj.WsdlVersion.Equals(m_WsdlVersion))
            {
                return false;
            }

            // The protection block is reached only if the first two matched.
            if (m_ProtectionInfoVersion == null && obj.ProtectionInfoVersion != null ||
                m_ProtectionInfoVersion != null && obj.ProtectionInfoVersion == null)
            {
                return false;
            }

            if (m_ProtectionInfoVersion != null && obj.ProtectionInfoVersion != null && !obj.ProtectionInfoVersion.Equals(m_ProtectionInfoVersion))
            {
                return false;
            }

            // All three blocks were null on both sides or equal.
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// OpenAPIのプロトコルにおけるバージョン情報。
        /// </summary>
        public OpenApiVersion OpenApiVersion
        {
            get
            {
                return m_OpenApiVersion;
            }
            set
            {
                // Assigns the reference directly, so callers share the block until Clone is used.
                m_OpenApiVersion = value;
            }
        }

        /// <summary>
        /// 保持情報を保護する機能のプロトコルおけるバージョン情報。
        /// </summary>
        public ProtectionInfoVersion ProtectionInfoVersion
        {
            get
            {
                return m_ProtectionInfoVersion;
            }
            set
            {
                m_ProtectionInfoVersion = value;
            }
        }

        /// <summary>
        /// UPnPフレームワークのプロトコル規格等にける機能についてのバージョン情報。
        /// </summary>
        public WsdlVersion WsdlVersion
        {
            get
            {
                return m_WsdlVersion;
            }
            set
            {
                m_WsdlVersion = value;
            }
        }
        #endregion
    }
}
