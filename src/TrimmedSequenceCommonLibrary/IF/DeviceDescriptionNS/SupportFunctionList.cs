/*
 * Keeps an array of SupportFunction items, serialized as repeated SupportFunction elements with no
 * wrapper. Add and RemoveAt replace the array with a new one in which each remaining item is a
 * fresh clone, so item references obtained before such a call no longer point into the list.
 * ArraySize reports the element count as text, Clone copies the array item by item, and Equals
 * compares lengths and then elements in order.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>Reponds to API functionailty description response</summary>
    public class SupportFunctionList
    {
        /// <summary>
        /// Null until the first Add or assignment. Add and ArraySize treat null as empty, but
        /// Equals treats a null array and an empty one as different.
        /// </summary>
        private SupportFunction[] m_SupportFunction;

        /// <summary>Add an item</summary>
        /// <param name="target">Object to be added</param>
        public int Add(SupportFunction target)
        {
            if (m_SupportFunction == null)
            {
                m_SupportFunction = new SupportFunction[0];
            }
            SupportFunction[] arrayTarget = new SupportFunction[m_SupportFunction.Length + 1];
            for (int i = 0; i < m_SupportFunction.Length; i++)
            {
                if (m_SupportFunction[i] != null)
                    arrayTarget[i] = m_SupportFunction[i].Clone();
            }
            // target is cloned, so a null target throws here, and later edits to target do not
            // reach the stored copy.
            arrayTarget[m_SupportFunction.Length] = target.Clone();
            m_SupportFunction = arrayTarget;
            return m_SupportFunction.Length - 1;
        }

        public SupportFunctionList Clone()
        {
            SupportFunctionList value = new SupportFunctionList();
            if (m_SupportFunction != null)
            {
                value.SupportFunction = new SupportFunction[m_SupportFunction.Length];
                for (int i = 0; i < m_SupportFunction.Length; i++)
                {
                    if (m_SupportFunction[i] != null)
                        value.SupportFunction[i] = m_SupportFunction[i].Clone();
                }
            }
            return value;
        }

        /// <summary>Compares the property value with the specified Object.</summary>
        /// <param name="obj">Object to be compared.</param>
        public bool Equals(SupportFunctionList obj)
        {
            if (obj == null) return false;
            if (obj == null) return false;
            if (m_SupportFunction == null && obj.SupportFunction != null || m_SupportFunction != null && obj.SupportFunction == null) 
                return false;
            if (m_SupportFunction != null && obj.SupportFunction != null)
            {
                if (m_SupportFunction.Length != obj.SupportFunction.Length) return false;
                // Elements are matched by position, so the same items in another order compare
                // unequal.
                for (int i = 0; i < m_SupportFunction.Length; i++)
                {
                    if (m_SupportFunction[i] == null && obj.SupportFunction[i] != null || m_SupportFunction[i] != null && obj.SupportFunction[i] == null) return false;
                    if (m_SupportFunction[i] != null && obj.SupportFunction[i] != null && !obj.SupportFunction[i].Equals(m_SupportFunction[i])) return false;
                }
            }
            return true;
        }

        /// <summary>Remove an item</summary>
        /// <param name="target">Object to be removed</param>
        public void RemoveAt(int target)
        {
            // A null array or an index outside 0 to Length-1 makes the call do nothing.
            if (m_SupportFunction != null && target >= 0 && target < m_SupportFunction.Length)
            {
                int j = 0;
                SupportFunction[] arrayTarget = new SupportFunction[m_SupportFunction.Length - 1];
                for (int i = 0; i < m_SupportFunction.Length; i++)
                {
                    if (target != i)
                    {
                        // j is the write position in the shorter array; for example, removing
                        // index 0 from [A, B] writes B to slot 0. A null entry is left empty but
                        // still advances j.
                        if (m_SupportFunction[i] != null && j < arrayTarget.Length)
                            arrayTarget[j] = m_SupportFunction[i].Clone();
                        ++j;
                    }
                }
                m_SupportFunction = arrayTarget;
            }
        }

        /// <summary>Number of array elements</summary>
        public string ArraySize 
        { 
            get
            {
                if (m_SupportFunction == null)
                {
                    return "0";
                }
                return m_SupportFunction.Length.ToString();
            }
            // Discards any value. XmlSerializer writes only properties that have a setter, so this
            // keeps the count in the output while ignoring it on read.
            set
            {}
        }

        /// <summary>List of OpenAPI functionalities implemented</summary>
        [XmlElement("SupportFunction")]
        public SupportFunction[] SupportFunction 
        { 
            get { return m_SupportFunction; } 
            set { m_SupportFunction = value; } 
        }
    }
}
