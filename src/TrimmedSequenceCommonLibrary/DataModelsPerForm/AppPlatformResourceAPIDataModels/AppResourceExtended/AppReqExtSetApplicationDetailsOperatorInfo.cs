using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetApplicationDetailsNS
{
    /// <summary>
    /// 操作者情報
    /// </summary>
    public class OperatorInfo
    {

        #region Fields (1)

        private string m_AuthKey;

        #endregion Fields

        #region Properties (1)

        /// <summary>
        /// 認証キー
        ///</summary>
        public string AuthKey
        {
            set
            {
                this.m_AuthKey = value;
            }
            get
            {
                return this.m_AuthKey;
            }
        }
        #endregion Properties
        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public OperatorInfo Clone()
        {
            OperatorInfo clone = new OperatorInfo();
            clone.AuthKey = this.m_AuthKey;
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(OperatorInfo obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (m_AuthKey == null && obj.AuthKey != null ||
                m_AuthKey != null && obj.AuthKey == null)
            {
                return false;
            }

            if (m_AuthKey != null && obj.AuthKey != null && !obj.AuthKey.Equals(m_AuthKey))
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
