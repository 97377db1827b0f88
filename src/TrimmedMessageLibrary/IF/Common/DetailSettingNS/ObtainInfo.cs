/*
 * String-only data holder for three values, with a copying Clone and a field-by-field Equals. Null
 * and set values are compared explicitly, and set values are compared with ordinal string
 * equality.
 */
#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS
{
    public class ObtainInfo
    {
        #region メンバ変数
        private string m_Account;
        private string m_Audit;
        private string m_Total;
        #endregion

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public ObtainInfo Clone()
        {
            // Strings are immutable, so copying the references gives a copy that changes
            // independently of the original.
            ObtainInfo clone = new ObtainInfo();
            clone.Total = m_Total;
            clone.Account = m_Account;
            clone.Audit = m_Audit;
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(ObtainInfo obj)
        {
            // Typed overload; object.Equals and GetHashCode keep their defaults.
            if (obj == null)
            {
                return false;
            }

            // Total is checked first, then Account, then Audit. A null on just one side returns
            // false.
            if (m_Total == null && obj.Total != null ||
                m_Total != null && obj.Total == null)
            {
                return false;
            }

            // String.Equals(string) is ordinal and case-sensitive, so "ON" and "on" differ, and so
            // do "1" and " 1".
            if (m_Total != null && obj.Total != null && !obj.Total.Equals(m_Total))
            {
                return false;
            }

            if (m_Account == null && obj.Account != null ||
                m_Account != null && obj.Account == null)
            {
                return false;
            }

            if (m_Account != null && obj.Account != null && !obj.Account.Equals(m_Account))
            {
                return false;
            }

            if (m_Audit == null && obj.Audit != null ||
                m_Audit != null && obj.Audit == null)
            {
                return false;
            }
            // Audit uses the same rule; two nulls count as equal.
            if (m_Audit != null && obj.Audit != null && !obj.Audit.Equals(m_Audit))
            {
                return false;
            }

            // Reached when all three values are both null or ordinally equal.
            return true;
        }
        #endregion

        #region プロパティ

        public string Account
        {
            get
            {
                return m_Account;
            }
            set
            {
                m_Account = value;
            }
        }

        public string Audit
        {
            get
            {
                return m_Audit;
            }
            set
            {
                m_Audit = value;
            }
        }

        public string Total
        {
            get
            {
                return m_Total;
            }
            set
            {
                m_Total = value;
            }
        }
        #endregion
    }
}
