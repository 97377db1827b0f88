/*
 * Holds a single type string, with a copying Clone and an Equals that treats two nulls as equal
 * and compares set values ordinally.
 */
#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.RegistrationTypeNS
{
    /// <summary>
    /// 登録タイプを定義したクラスです。
    /// </summary>
    public class RegistrationType
    {
        #region メンバ変数
        private string m_Type;
        #endregion

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public RegistrationType Clone()
        {
            // Copies the string reference; strings are immutable, so the clone is independent.
            RegistrationType clone = new RegistrationType();
            clone.Type = m_Type;
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(RegistrationType obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A value on one side and null on the other is a mismatch.
            if (m_Type == null && obj.Type != null ||
                m_Type != null && obj.Type == null)
            {
                return false;
            }

            // Ordinal comparison: "Auto" and "auto" do not match.
            if (m_Type != null && obj.Type != null && !obj.Type.Equals(m_Type))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region プロパティ
        public string Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }
        #endregion
    }
}
