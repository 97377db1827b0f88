/*
 * A growable list of AuthenticationDevice items kept in a plain array, which XML serialization
 * writes as repeated AuthenticationDevice elements. Add and RemoveAt each build a new array and
 * clone every surviving item into it, so the list holds its own copies. Clone does the same for
 * the whole list. Equals compares the lengths and then the items pairwise. ArraySize reports the
 * count as a string and ignores writes.
 */
using DRADEVIO.OpenAPISDK.Common.SdkException;
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// AuthenticationDeviceListクラス
    /// </summary>
    public class AuthenticationDeviceList
    {
        /// <summary>
        /// ArraySizeへのアクセッサ
        /// </summary>
        public string ArraySize
        {
            get
            {
                // A null array and an empty array both report "0".
                if (m_AuthenticationDevice == null)
                {
                    return "0";
                }
                else
                {
                    return m_AuthenticationDevice.Length.ToString();
                }
            }
            // Writes are discarded, so the count always follows the array. XmlSerializer writes
            // only public properties that have a setter, so this empty setter lets ArraySize
            // appear in serialized output while incoming values are dropped.
            set
            {

            }
        }

        /// <summary>
        /// AuthenticationDeviceへのアクセッサ
        /// </summary>
        [System.Xml.Serialization.XmlElement("AuthenticationDevice")]
        public AuthenticationDevice[] AuthenticationDevice
        {
            get
            {
                return m_AuthenticationDevice;
            }
            // Stores the array by reference; unlike Add, this setter does not clone the items.
            set
            {
                m_AuthenticationDevice = value;
            }
        }

        // --------------------メンバフィールド
        private AuthenticationDevice[] m_AuthenticationDevice;
        // --------------------メンバフィールド

        /// <summary>
        /// AuthenticationDevice要素を追加します
        /// </summary>
        /// <param name="target">追加する<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.AuthenticationDeviceList"/></param>
        /// <returns>要素を追加した位置のインデックス</returns>
        public int Add(AuthenticationDevice target)
        {
            // A null array is treated as empty, so the first Add returns index 0.
            if (m_AuthenticationDevice == null)
            {
                m_AuthenticationDevice = new AuthenticationDevice[0];
            }
            // Every existing item is cloned into the new array. Item references obtained before
            // this call stay on the old copies, and edits to them no longer reach the list.
            AuthenticationDevice[] newArray = new AuthenticationDevice[m_AuthenticationDevice.Length + 1];
            for (int i = 0; i < m_AuthenticationDevice.Length; i++)
            {
                if (m_AuthenticationDevice[i] != null)
                {
                    newArray[i] = m_AuthenticationDevice[i].Clone();
                }
            }
            // The added item is cloned too, so changes made to target afterward do not affect the
            // list.
            newArray[m_AuthenticationDevice.Length] = target.Clone();
            m_AuthenticationDevice = newArray;
            // Example: with 2 items, the new array has length 3 and 2 is returned.
            return m_AuthenticationDevice.Length - 1;
        }

        /// <summary>
        /// ディープコピーを行います
        /// </summary>
        /// <returns>コピーされたインスタンス</returns>
        public AuthenticationDeviceList Clone()
        {
            AuthenticationDeviceList cloneClass = new AuthenticationDeviceList();
            // A null array stays null in the copy, which keeps Equals true between the two. Null
            // items stay null.
            if (m_AuthenticationDevice != null) 
            {
                cloneClass.AuthenticationDevice = new AuthenticationDevice[m_AuthenticationDevice.Length];
                for (int i = 0; i < m_AuthenticationDevice.Length; i++)
                {
                    if (m_AuthenticationDevice[i] != null)
                    {
                        cloneClass.AuthenticationDevice[i] = m_AuthenticationDevice[i].Clone();
                    }
                }
            }
            return cloneClass;
        }

        /// <summary>
        /// 指定した Object と値が等しいかどうかを返します。
        /// </summary>
        /// <param name="obj"><see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.AuthenticationDeviceList"/> と比較する<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.AuthenticationDeviceList"/>。</param>
        /// <returns><see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.AuthenticationDeviceList"/> と等しい場合は、true。それ以外の場合は、false。</returns>
        public bool Equals(AuthenticationDeviceList obj)
        {

            if (obj == null)
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }
            // Null matches only null, so a null array and an empty array are unequal.
            if (m_AuthenticationDevice == null && obj.AuthenticationDevice != null || m_AuthenticationDevice != null && obj.AuthenticationDevice == null)
            {
                return false;
            }
            if (m_AuthenticationDevice != null && obj.AuthenticationDevice != null)
            {
                // Items are compared position by position, so the same devices in a different
                // order are unequal.
                if (m_AuthenticationDevice.Length != obj.AuthenticationDevice.Length)
                {
                    return false;
                }
                for (int i = 0; i < m_AuthenticationDevice.Length; i++)
                {
                    if (m_AuthenticationDevice[i] == null && obj.AuthenticationDevice[i] != null || m_AuthenticationDevice[i] != null && obj.AuthenticationDevice[i] == null)
                    {
                        return false;
                    }
                    if (m_AuthenticationDevice[i] != null && obj.AuthenticationDevice[i] != null && !obj.AuthenticationDevice[i].Equals(m_AuthenticationDevice[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 指定した index 位置にある要素を削除します
        /// </summary>
        /// <param name="target">削除する要素位置のインデックス</param>
        public void RemoveAt(int target)
        {
            // A null array or an index outside 0 to length-1 leaves the list unchanged.
            if (m_AuthenticationDevice != null && target >= 0 && target < m_AuthenticationDevice.Length)
            {
                int index = 0;
                // Example: removing index 1 from [a, b, c] gives clones of [a, c]. Removing the
                // only item leaves an empty array, not null.
                AuthenticationDevice[] exchange = new AuthenticationDevice[m_AuthenticationDevice.Length - 1];
                for (int i = 0; i < m_AuthenticationDevice.Length; i++)
                {
                    if (target != i)
                    {
                        // index advances for every kept position, null items included, so nulls
                        // keep their place in the shifted array.
                        if (m_AuthenticationDevice[i] != null && index < exchange.Length)
                        {
                            exchange[index] = m_AuthenticationDevice[i].Clone();
                        }
                        index++;
                    }
                }
                m_AuthenticationDevice = exchange;
            }
        }
    }
}
