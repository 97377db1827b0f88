/*
 * Groups the protocol version and the implementation version of the device's API. Clone
 * deep-copies each present part, and Equals compares the two parts in turn, with null matching
 * only null.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// OpenAPIのプロトコルのバージョン情報を定義したクラスです。<br />
    /// </summary>
    /// <remarks>
    /// 本クラスは<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.DeviceDescriptionSequence.GetDeviceDescriptionOpenAPIFusedHttpReqRes(string)">DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionSequence.GetDeviceDescriptionOpenAPIFusedHttpReqRes</see>メソッドの取得情報(sService要素の子要素)として使用できます。<br />
    /// </remarks>
    public class OpenApiVersion
    {
        #region メンバ変数
        /// <summary>
        /// OpenAPIの実装バージョン
        /// </summary>
        private ImplementVersion m_ImplementVersion;

        /// <summary>
        /// OpenAPIのプロトコルのバージョン
        /// </summary>
        private ProtocolVersion m_ProtocolVersion;
        #endregion

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public OpenApiVersion Clone()
        {
            // The new instance starts with both parts null.
            OpenApiVersion clone = new OpenApiVersion();
            // ProtocolVersion is cloned through its own Clone, so the copy does not share it.
            if (m_ProtocolVersion != null)
            {
                clone.ProtocolVersion = m_ProtocolVersion.Clone();
            }
            // ImplementVersion is likewise cloned only when present; a null stays null.
            if (m_ImplementVersion != null)
            {
                clone.ImplementVersion = m_ImplementVersion.Clone();
            }
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(OpenApiVersion obj)
        {
            // Overload for this type; object.Equals(object) keeps reference comparison.
            if (obj == null)
            {
                return false;
            }

            // ProtocolVersion present on only one side returns false at once.
            if (m_ProtocolVersion == null && obj.ProtocolVersion != null ||
                m_ProtocolVersion != null && obj.ProtocolVersion == null)
            {
                return false;
            }

            // Both present: obj's ProtocolVersion Equals decides, with this one as the argument.
            if (m_ProtocolVersion != null && obj.ProtocolVersion != null && !obj.ProtocolVersion.Equals(m_ProtocolVersion))
            {
                return false;
            }

            // ImplementVersion is checked only after the protocol part matched.
            if (m_ImplementVersion == null && obj.ImplementVersion != null ||
                m_ImplementVersion != null && obj.ImplementVersion == null)
            {
                return false;
            }

            if (m_ImplementVersion != null && obj.ImplementVersion != null && !obj.ImplementVersion.Equals(m_ImplementVersion))
            {
                return false;
            }

            // True when each part is null on both sides or equal.
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// OpenAPIの実装バージョン。
        /// </summary>
        public ImplementVersion ImplementVersion
        {
            get
            {
                return m_ImplementVersion;
            }
            set
            {
                // Stores the reference without copying; use Clone for an independent object.
                m_ImplementVersion = value;
            }
        }

        /// <summary>
        /// OpenAPIのプロトコルのバージョン。
        /// </summary>
        public ProtocolVersion ProtocolVersion
        {
            get
            {
                return m_ProtocolVersion;
            }
            set
            {
                m_ProtocolVersion = value;
            }
        }
        #endregion
    }
}
