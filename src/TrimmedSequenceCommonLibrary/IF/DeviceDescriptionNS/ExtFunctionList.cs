/*
 * A growable list of ExtID strings kept in a plain array, which XML serialization writes as
 * repeated ExtID elements. Add and RemoveAt replace the array with a resized copy, and Clone
 * copies it into a new array. Equals compares the lengths and then the strings pairwise. Copying
 * references is enough throughout because strings are immutable. ArraySize reports the count as a
 * string and ignores writes.
 */
using DRADEVIO.OpenAPISDK.Common.SdkException;
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// ExtFunctionListクラス
    /// </summary>
    public class ExtFunctionList
    {
        /// <summary>
        /// ArraySizeへのアクセッサ
        /// </summary>
        public string ArraySize
        {
            get
            {
                // A null array and an empty array both report "0".
                if (m_ExtID == null)
                {
                    return "0";
                }
                else
                {
                    return m_ExtID.Length.ToString();
                }
            }
            // Writes are discarded, so the reported count always follows the array.
            set
            {

            }
        }

        /// <summary>
        /// ExtIDへのアクセッサ
        /// </summary>
        [System.Xml.Serialization.XmlElement("ExtID")]
        public string[] ExtID
        {
            get
            {
                return m_ExtID;
            }
            // Stores the caller's array itself, so changes to that array show up here until the
            // next Add or RemoveAt replaces it.
            set
            {
                m_ExtID = value;
            }
        }

        // --------------------メンバフィールド
        private string[] m_ExtID;
        // --------------------メンバフィールド

        /// <summary>
        /// ExtID要素を追加します
        /// </summary>
        /// <param name="target">追加する<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.ExtFunctionList"/></param>
        /// <returns>要素を追加した位置のインデックス</returns>
        public int Add(string target)
        {
            // A null array is treated as empty, so the first Add returns 0.
            if (m_ExtID == null)
            {
                m_ExtID = new string[0];
            }
            string[] newArray = new string[m_ExtID.Length + 1];
            for (int i = 0; i < m_ExtID.Length; i++)
            {
                if (m_ExtID[i] != null)
                {
                    newArray[i] = m_ExtID[i];
                }
            }
            // A null target is stored as a null entry. Example: 3 entries become 4, and 3 is
            // returned.
            newArray[m_ExtID.Length] = target;
            m_ExtID = newArray;
            return m_ExtID.Length - 1;
        }

        /// <summary>
        /// ディープコピーを行います
        /// </summary>
        /// <returns>コピーされたインスタンス</returns>
        public ExtFunctionList Clone()
        {
            ExtFunctionList cloneClass = new ExtFunctionList();
            if (m_ExtID != null) 
            {
                // The copy gets its own array, so replacing or editing entries in one list leaves
                // the other unchanged.
                cloneClass.ExtID = new string[m_ExtID.Length];
                for (int i = 0; i < m_ExtID.Length; i++)
                {
                    cloneClass.ExtID[i] = m_ExtID[i];
                }
            }
            return cloneClass;
        }

        /// <summary>
        /// 指定した Object と値が等しいかどうかを返します。
        /// </summary>
        /// <param name="obj"><see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.ExtFunctionList"/> と比較する<see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.ExtFunctionList"/>。</param>
        /// <returns><see cref="DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS.ExtFunctionList"/> と等しい場合は、true。それ以外の場合は、false。</returns>
        public bool Equals(ExtFunctionList obj)
        {

            if (obj == null)
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }
            // Null matches only null, so an empty array does not equal a null one.
            if (m_ExtID == null && obj.ExtID != null || m_ExtID != null && obj.ExtID == null)
            {
                return false;
            }
            if (m_ExtID != null && obj.ExtID != null)
            {
                if (m_ExtID.Length != obj.ExtID.Length)
                {
                    return false;
                }
                for (int i = 0; i < m_ExtID.Length; i++)
                {
                    if (m_ExtID[i] == null && obj.ExtID[i] != null || m_ExtID[i] != null && obj.ExtID[i] == null)
                    {
                        return false;
                    }
                    // Entries are compared in order with ordinal, case-sensitive string Equals.
                    if (m_ExtID[i] != null && obj.ExtID[i] != null && !obj.ExtID[i].Equals(m_ExtID[i]))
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
            // A null array or an out-of-range index leaves the list unchanged.
            if (m_ExtID != null && target >= 0 && target < m_ExtID.Length)
            {
                int index = 0;
                // Example: removing index 0 from [x, y] gives [y]. Removing the last remaining
                // entry leaves an empty array, not null.
                string[] exchange = new string[m_ExtID.Length - 1];
                for (int i = 0; i < m_ExtID.Length; i++)
                {
                    if (target != i)
                    {
                        if (m_ExtID[i] != null && index < exchange.Length)
                        {
                            exchange[index] = m_ExtID[i];
                        }
                        index++;
                    }
                }
                m_ExtID = exchange;
            }
        }
    }
}
