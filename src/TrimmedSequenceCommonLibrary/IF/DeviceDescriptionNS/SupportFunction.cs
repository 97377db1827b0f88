/*
 * Holds a function name and an enable value as strings. Clone copies both, and Equals compares
 * both ordinally, with null matching only null.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// OpenAPIのデバイスの機能情報を定義したクラスです。<br />
    /// </summary>
    /// <remarks>
    /// 本クラスは<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.DeviceDescriptionSequence.GetDeviceDescriptionOpenAPIFusedHttpReqRes(string)">DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionSequence.GetDeviceDescriptionOpenAPIFusedHttpReqRes</see>メソッドの取得情報(sService要素の子要素)として使用できます。<br />
    /// </remarks>
    public class SupportFunction
    {
        #region メンバ変数
        /// <summary>
        /// Kept as text exactly as received, not parsed into a boolean.
        /// </summary>
        private string m_Enable;
        private string m_FunctionName;
        #endregion

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public SupportFunction Clone()
        {
            // Copying string references gives an independent copy because strings are immutable.
            SupportFunction clone = new SupportFunction();
            clone.FunctionName = m_FunctionName;
            clone.Enable = m_Enable;
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(SupportFunction obj)
        {
            // Typed overload; object.Equals and GetHashCode are unchanged.
            if (obj == null)
            {
                return false;
            }

            // FunctionName is compared first; null on one side only is a mismatch.
            if (m_FunctionName == null && obj.FunctionName != null ||
                m_FunctionName != null && obj.FunctionName == null)
            {
                return false;
            }

            // Ordinal comparison, so names differing only in case do not match.
            if (m_FunctionName != null && obj.FunctionName != null && !obj.FunctionName.Equals(m_FunctionName))
            {
                return false;
            }

            if (m_Enable == null && obj.Enable != null ||
                m_Enable != null && obj.Enable == null)
            {
                return false;
            }

            // Enable is compared as text: "true" and "True" differ.
            if (m_Enable != null && obj.Enable != null && !obj.Enable.Equals(m_Enable))
            {
                return false;
            }

            // Both strings were null on both sides or exactly equal.
            return true;
        }
        #endregion

        #region プロパティ
        public string Enable
        {
            get
            {
                return m_Enable;
            }
            set
            {
                m_Enable = value;
            }
        }

        public string FunctionName
        {
            get
            {
                return m_FunctionName;
            }
            set
            {
                m_FunctionName = value;
            }
        }
        #endregion
    }
}
