/*
 * Response model for registering a custom application setting. It pairs the device's function
 * version with a result block. Clone copies each present child through its own Clone, Equals
 * compares child by child, and the XML wrappers call DataModelsBase with this type.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetCustomApplicationSettingNS
{
    /// <summary>
    /// カスタムアプリケーション設定情報登録結果のデータモデル
    /// </summary>
    public class AppResExtSetCustomApplicationSetting : DataModelsBase
    {
        #region メンバ変数

        /// <summary>
        /// 本機の機能バージョン
        /// </summary>
        private FunctionVersion m_FunctionVersion;

        /// <summary>
        /// 結果
        /// </summary>
        private Result m_Result;

        #endregion

        #region public メソッド

        /// <summary>
        /// メンバ変数のコピーを実施する。
        /// </summary>
        /// <returns>コピー結果</returns>
        public AppResExtSetCustomApplicationSetting Clone()
        {
            // A new instance starts with both children null; only children present here are cloned
            // into it, so a null stays null.
            AppResExtSetCustomApplicationSetting clone = new AppResExtSetCustomApplicationSetting();
            if (m_FunctionVersion != null)
            {
                clone.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_Result != null)
            {
                clone.Result = m_Result.Clone();
            }
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(AppResExtSetCustomApplicationSetting obj)
        {
            // Overload of Equals for this type only; object.Equals and GetHashCode are not changed
            // by it.
            if (obj == null)
            {
                return false;
            }

            // A null on one side and a value on the other returns false. For example, this.Result
            // null and obj.Result set gives a mismatch.
            if (m_FunctionVersion == null && obj.FunctionVersion != null ||
                m_FunctionVersion != null && obj.FunctionVersion == null)
            {
                return false;
            }

            // With both present, the comparison uses obj's FunctionVersion Equals with this one as
            // the argument.
            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }

            // Result is checked only after FunctionVersion has matched, so the first differing
            // child ends the comparison.
            if (m_Result == null && obj.Result != null ||
                m_Result != null && obj.Result == null)
            {
                return false;
            }

            if (m_Result != null && obj.Result != null && !obj.Result.Equals(m_Result))
            {
                return false;
            }

            // True when both children are null on both sides or equal pairwise.
            return true;
        }

        /// <summary>
        /// XMLデータの文字列をオブジェクトに変換します。
        /// </summary>
        /// <param name="s">XMLデータの文字列</param>
        /// <returns><see cref="AppResExtSetCustomApplicationSetting"/>Appplatformリソース拡張API用カスタムデータ登録結果のデータクラスへ変換したオブジェクト</returns>
        public new AppResExtSetCustomApplicationSetting XmlDeserialize(string s)
        {
            // The cast succeeds because the base creates its serializer from GetType(), which is
            // this class.
            return (AppResExtSetCustomApplicationSetting)base.XmlDeserialize(s);
        }

        /// <summary>
        /// XMLデータシリアライザです。
        /// </summary>
        /// <returns>シリアライズした文字列</returns>
        public new string XmlSerialize()
        {
            // Public wrapper over the protected base serializer; the text comes back without
            // declaration or namespaces.
            return base.XmlSerialize();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 本機の機能バージョン
        /// </summary>
        public FunctionVersion FunctionVersion
        {
            get
            {
                return m_FunctionVersion;
            }
            set
            {
                // Keeps the caller's reference; only Clone makes an independent copy.
                m_FunctionVersion = value;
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

        #endregion
    }
}
