/*
 * Wraps an array of ApplicationRegistration with add, remove, clone and compare operations, each
 * of which rebuilds or walks the array. Add and RemoveAt replace the array with a new one made of
 * clones. Element references taken from the ApplicationRegistration property before a change
 * therefore no longer point into the list afterwards. ArraySize is derived from the array and
 * cannot be set.
 */
using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

#pragma warning disable 1591

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtGetApplicationListNS
{
    /// <summary>
    ///    アプリケーション情報。
    /// </summary>
    public class ApplicationRegistrationList
    {
        /// <summary>
        /// Grows the array by one on every call, re-cloning each existing element and storing a
        /// clone of target, so adding n items costs on the order of n squared copies. A null target
        /// throws NullReferenceException at target.Clone(). Null slots already in the array stay
        /// null. For example, with 2 items the new array has length 3 and 2 is returned.
        /// </summary>
        public int Add(ApplicationRegistration target) {
            if (m_ApplicationRegistration == null){
                m_ApplicationRegistration = new ApplicationRegistration[0];
            }
            ApplicationRegistration[] array = new ApplicationRegistration[m_ApplicationRegistration.Length + 1];
            for(int i = 0;i<m_ApplicationRegistration.Length;i++){
                if (m_ApplicationRegistration[i] != null){
                    array[i] = m_ApplicationRegistration[i].Clone();
                }
            }
            array[m_ApplicationRegistration.Length] = target.Clone();
            m_ApplicationRegistration = array;
            return m_ApplicationRegistration.Length -1;
        }
        /// <summary>
        /// ApplicationRegistrationListのクローンを返します。
        /// </summary>
        /// <returns>ApplicationRegistrationListのクローン</returns>
        public ApplicationRegistrationList Clone()
        {
            // A null array stays null in the copy, so ArraySize and Equals give the same results
            // as for the source.
            ApplicationRegistrationList c = new ApplicationRegistrationList();
            if (m_ApplicationRegistration != null)
            {
                c.ApplicationRegistration = new ApplicationRegistration[m_ApplicationRegistration.Length];
                for (int i = 0; i < m_ApplicationRegistration.Length; i++)
                {
                    if (m_ApplicationRegistration[i] != null)
                    {
                        c.ApplicationRegistration[i] = m_ApplicationRegistration[i].Clone();
                    }
                }
            }
            return c;
        }

        /// <summary>
        /// A null array equals only another null array. Otherwise the lengths must match and
        /// elements are compared pairwise by index, with a null slot matching only a null slot.
        /// </summary>
        public bool Equals(ApplicationRegistrationList obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj == null)
            {
                return false;
            }
            if ((m_ApplicationRegistration == null) && (obj.ApplicationRegistration != null) 
                || (m_ApplicationRegistration != null) && (obj.ApplicationRegistration == null))
            {
                return false;
            }
            if ((m_ApplicationRegistration != null) && (obj.ApplicationRegistration != null))
            {
                if (m_ApplicationRegistration.Length != obj.ApplicationRegistration.Length)
                {
                    return false;
                }
                for (int i= 0; i<m_ApplicationRegistration.Length;i++)
                {
                    if ((m_ApplicationRegistration[i] == null) && (obj.ApplicationRegistration[i] != null) 
                        || (m_ApplicationRegistration[i] != null) && (obj.ApplicationRegistration[i] == null))
                    {
                        return false;
                    }
                    if ((m_ApplicationRegistration[i] != null) && (obj.ApplicationRegistration[i] != null) && (!obj.ApplicationRegistration[i].Equals(m_ApplicationRegistration[i])))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// An out-of-range index or a null array leaves the list unchanged without an error.
        /// Otherwise the remaining elements are cloned, in order, into an array one shorter:
        /// removing index 1 from [A, B, C] gives [A', C']. Removing the only item leaves an empty
        /// array, not null.
        /// </summary>
        public void RemoveAt(int target)
        {
            if ((m_ApplicationRegistration != null) && (target >= 0) && (target < m_ApplicationRegistration.Length))
            {
                int k = 0;
                ApplicationRegistration[] array = new ApplicationRegistration[m_ApplicationRegistration.Length - 1];
                for (int i = 0; i < m_ApplicationRegistration.Length; i++)
                {
                    if (target != i)
                    {
                        if ((m_ApplicationRegistration[i] != null) && (k < array.Length))
                        {
                            array[k] = m_ApplicationRegistration[i].Clone();
                        }
                        k++;
                    }
                }
                m_ApplicationRegistration = array;
            }
        }

       /// <summary>
       ///アプリケーション情報
       /// </summary>
       [XmlElement("ApplicationRegistration")] public ApplicationRegistration[] ApplicationRegistration {
            get
            {
                return m_ApplicationRegistration;
            }
            set
            {
                m_ApplicationRegistration = value;
            }
        }

       /// <summary>
       ///配列の数
       /// </summary>
       public string ArraySize
       {
           get
           {
               if (m_ApplicationRegistration == null) 	
               {	
                   return "0";
               }
               // The count is reported as text. The setter below discards any value, so the count
               // always follows the array.
               return m_ApplicationRegistration.Length.ToString();	
           }
           set
           {}
       }

        private ApplicationRegistration[] m_ApplicationRegistration; 
    }
}
