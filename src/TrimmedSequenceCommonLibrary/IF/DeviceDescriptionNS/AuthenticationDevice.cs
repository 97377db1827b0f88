/*
 * Has no fields, so Clone returns a fresh instance and Equals reports any non-null instance as
 * equal; only null yields false.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// AuthenticationDeviceクラス
    /// </summary>
    public class AuthenticationDevice
    {
        /// <summary>
        /// ディープコピーを行います
        /// </summary>
        /// <returns>コピーされたインスタンス</returns>
        public AuthenticationDevice Clone()
        {
            return new AuthenticationDevice();
        }

        /// <summary>
        /// 値の比較を行います
        /// </summary>
        /// <param name="obj">比較対象のインスタンス</param>
        /// <returns>一致する場合はtrue、一致しない場合はfalse</returns>
        public bool Equals(AuthenticationDevice obj)
        {
            // With no state to compare, two distinct instances always compare equal.
            return obj != null;
        }
    }
}
