/*
 * Holds one error entry from a status response: two strings plus a result block and a fault block.
 * Clone copies the strings and deep-copies each present child, and Equals compares all four
 * members in order. Null matches only null throughout.
 */
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FaultNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS
{
    /// <summary>
    /// OpenAPI通信エラー情報を定義したクラスです。<br />
    /// </summary>
    /// <remarks>
    /// 本クラスは<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.OpenApiSequence.GetStatusOpenAPIFusedHttpReqRes(string)">DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.OpenApiSequence.GetStatusOpenAPIFusedHttpReqRes</see>メソッドの取得情報(statusInfo動的部)として使用できます。<br />
    /// </remarks>
    public class StatusErrorInfo
    {
        #region メンバ変数
        /// <summary>
        /// エラー詳細情報
        /// </summary>
        private Fault m_Fault;

        /// <summary>
        /// 処理名
        /// </summary>
        private string m_ProcessName;

        /// <summary>
        /// 結果
        /// </summary>
        private Result m_Result;

        /// <summary>
        /// ステータスID
        /// </summary>
        private string m_StatusID;
        #endregion

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public StatusErrorInfo Clone()
        {
            // A new instance starts with all members null, and only present values are copied into
            // it.
            StatusErrorInfo clone = new StatusErrorInfo();
            // String references are copied directly; strings are immutable, so this is enough for
            // an independent copy.
            clone.ProcessName = m_ProcessName;
            clone.StatusID = m_StatusID;
            // Result and Fault are object children, so each goes through its own Clone to avoid
            // sharing.
            if (m_Result != null)
            {
                clone.Result = m_Result.Clone();
            }
            if (m_Fault != null)
            {
                clone.Fault = m_Fault.Clone();
            }
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(StatusErrorInfo obj)
        {
            // Typed overload; object.Equals and GetHashCode are not affected.
            if (obj == null)
            {
                return false;
            }

            // Order of checks is ProcessName, StatusID, Result, Fault, and the first difference
            // returns false.
            if (m_ProcessName == null && obj.ProcessName != null ||
                m_ProcessName != null && obj.ProcessName == null)
            {
                return false;
            }

            // Strings are compared ordinally, so a difference in letter case alone is a mismatch.
            if (m_ProcessName != null && obj.ProcessName != null && !obj.ProcessName.Equals(m_ProcessName))
            {
                return false;
            }

            if (m_StatusID == null && obj.StatusID != null ||
                m_StatusID != null && obj.StatusID == null)
            {
                return false;
            }

            if (m_StatusID != null && obj.StatusID != null && !obj.StatusID.Equals(m_StatusID))
            {
                return false;
            }

            // For object children, a null on only one side is a mismatch before the child's Equals
            // is ever called.
            if (m_Result == null && obj.Result != null ||
                m_Result != null && obj.Result == null)
            {
                return false;
            }

            if (m_Result != null && obj.Result != null && !obj.Result.Equals(m_Result))
            {
                return false;
            }

            // Example: both entries equal except that only obj carries a Fault; this check returns
            // false.
            if (m_Fault == null && obj.Fault != null ||
                m_Fault != null && obj.Fault == null)
            {
                return false;
            }

            // With both faults present, obj's Fault Equals decides, taking this one as the
            // argument.
            if (m_Fault != null && obj.Fault != null && !obj.Fault.Equals(m_Fault))
            {
                return false;
            }

            // Reached only if all four members are null on both sides or equal.
            return true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// エラー詳細情報
        /// </summary>
        public Fault Fault
        {
            get
            {
                return m_Fault;
            }
            set
            {
                // Keeps the reference as given; only Clone makes an independent copy.
                m_Fault = value;
            }
        }

        /// <summary>
        /// 処理名
        /// </summary>
        public string ProcessName
        {
            get
            {
                return m_ProcessName;
            }
            set
            {
                m_ProcessName = value;
            }
        }

        /// <summary>
        /// 結果
        /// </summary>
        public Result Result
        {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }

        /// <summary>
        /// ステータスID
        /// </summary>
        public string StatusID
        {
            get
            {
                return m_StatusID;
            }
            set
            {
                m_StatusID = value;
            }
        }
        #endregion
    }
}
