/*
 * Holds a single ID string, with a Clone that shares the immutable string and an Equals that
 * treats null as matching only null.
 */
using DRADEVIO.OpenAPISDK.Common.SdkException;
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// WsdlInfoクラス
    /// </summary>
    public class WsdlInfo
    {
        /// <summary>
        /// ID属性へのアクセッサ
        /// </summary>
        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        // --------------------メンバフィールド

        private string m_ID;

        // --------------------メンバフィールド

        /// <summary>
        /// ディープコピーを行います
        /// </summary>
        /// <returns>コピーされたインスタンス</returns>
        public WsdlInfo Clone()
        {
            WsdlInfo cloneClass = new WsdlInfo();
            cloneClass.ID = m_ID;
            return cloneClass;
        }

        /// <summary>
        /// 指定した Object と値が等しいかどうかを返します。
        /// </summary>
        /// <param name="obj"><see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.WsdlInfo"/> と比較する<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.WsdlInfo"/>。</param>
        /// <returns><see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.WsdlInfo"/> と等しい場合は、true。それ以外の場合は、false。</returns>
        public bool Equals(WsdlInfo obj)
        {

            // A null argument gives false instead of an exception. This overload does not override
            // object.Equals.
            if (obj == null)
            {
                return false;
            }

            if (m_ID == null && obj.ID != null || m_ID != null && obj.ID == null)
            {
                return false;
            }
            // Uses ordinal, case-sensitive string Equals, so IDs "a" and "A" are unequal.
            if (m_ID != null && obj.ID != null && !obj.ID.Equals(m_ID))
            {
                return false;
            }
            return true;
        }
    }
}
