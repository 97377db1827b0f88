/*
 * Response model for registering an icon. It holds the device's function version, the icon data
 * and a result block. Clone deep-copies each present child, Equals compares them one by one, and
 * typed XML wrappers delegate to DataModelsBase. A null child is copied as null and matches only
 * another null.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.ResultNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetIconNS
{
    /// <summary>
    /// アイコン登録結果のデータモデル
    /// </summary>
    public class AppResExtSetIcon : DataModelsBase
    {
        #region メンバ変数

        /// <summary>
        /// 本機の機能バージョン
        /// </summary>
        private FunctionVersion m_FunctionVersion;

        /// <summary>
        /// アイコン情報
        /// </summary>
        private Icon m_Icon;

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
        public AppResExtSetIcon Clone()
        {
            // The new instance starts with all three children null, and each is filled only if
            // present here.
            AppResExtSetIcon clone = new AppResExtSetIcon();
            if (m_FunctionVersion != null)
            {
                clone.FunctionVersion = m_FunctionVersion.Clone();
            }
            if (m_Result != null)
            {
                clone.Result = m_Result.Clone();
            }
            // Icon is cloned through its own Clone, so the copy and the original do not share an
            // Icon object.
            if (m_Icon != null)
            {
                clone.Icon = m_Icon.Clone();
            }
            return clone;
        }

        /// <summary>
        /// 比較対象とのプロパティごとの比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果(true:一致、false:不一致)</returns>
        public bool Equals(AppResExtSetIcon obj)
        {
            // Typed overload, so object.Equals(object) still compares references.
            if (obj == null)
            {
                return false;
            }

            // FunctionVersion is compared first, then Result, then Icon, and the first mismatch
            // returns false.
            if (m_FunctionVersion == null && obj.FunctionVersion != null ||
                m_FunctionVersion != null && obj.FunctionVersion == null)
            {
                return false;
            }

            if (m_FunctionVersion != null && obj.FunctionVersion != null && !obj.FunctionVersion.Equals(m_FunctionVersion))
            {
                return false;
            }

            // One side null and the other set counts as different, even before calling any child
            // Equals.
            if (m_Result == null && obj.Result != null ||
                m_Result != null && obj.Result == null)
            {
                return false;
            }

            if (m_Result != null && obj.Result != null && !obj.Result.Equals(m_Result))
            {
                return false;
            }

            // Example: both sides have equal version and result, but only this has an Icon; this
            // check returns false.
            if (m_Icon == null && obj.Icon != null ||
                m_Icon != null && obj.Icon == null)
            {
                return false;
            }

            // Both icons present: obj's Icon Equals decides with this one as the argument.
            if (m_Icon != null && obj.Icon != null && !obj.Icon.Equals(m_Icon))
            {
                return false;
            }

            // All three children were either null on both sides or equal.
            return true;
        }

        /// <summary>
        /// XMLデータの文字列をオブジェクトに変換します。
        /// </summary>
        /// <param name="s">XMLデータの文字列</param>
        /// <returns><see cref="AppResExtSetIcon"/>Appplatformリソース拡張API用アイコン登録結果のデータクラスへ変換したオブジェクト</returns>
        public new AppResExtSetIcon XmlDeserialize(string s)
        {
            // Cast is valid because the base serializer is built for GetType(), this class.
            return (AppResExtSetIcon)base.XmlDeserialize(s);
        }

        /// <summary>
        /// XMLデータシリアライザです。
        /// </summary>
        /// <returns>シリアライズした文字列</returns>
        public new string XmlSerialize()
        {
            // Serializes this instance and strips the declaration and namespaces from the output.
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
                m_FunctionVersion = value;
            }
        }

        /// <summary>
        /// アイコン情報
        /// </summary>
        public Icon Icon
        {
            get
            {
                return m_Icon;
            }
            set
            {
                // Assigns the reference directly; callers share the Icon object until Clone is
                // used.
                m_Icon = value;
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
