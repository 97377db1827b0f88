/*
 * Keeps a thread-safe registry of pending device requests and looks up the callback registered for
 * an incoming message. The list is an ArrayList.Synchronized wrapper, and every member also takes
 * Monitor on its SyncRoot. Multi-step work such as CopyTo's loop and the callback searches
 * therefore runs as one unit against Add, Remove and the indexer. Lookups match an entry when its
 * message name matches and its device address either equals the given address or is the
 * "NOT_SELECT" marker. The first matching entry in insertion order wins.
 */
using System;
using System.Collections;
using System.Net;
using System.Threading;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest
{
    internal class DevReqDatList : ICollection, IEnumerable
    {
        /// <summary>
        /// Walks the live ArrayList by position: the index starts at -1 and is valid only while it
        /// is between 0 and Count-1.
        /// </summary>
        private class Enumerator : IEnumerator
        {
            private int m_Index;

            private ArrayList m_List;

            public virtual object Current
            {
                get
                {
                    ValidateIndex();
                    return m_List[m_Index];
                }
            }

            internal Enumerator(ArrayList list)
            {
                m_List = list;
                m_Index = -1;
            }

            public virtual bool MoveNext()
            {
                // The index stops at Count, so repeated calls after the end keep returning false.
                // For a two-item list the index goes -1→0 (true), 0→1 (true), 1→2 (false), and
                // then stays at 2 (false).
                if (m_Index < m_List.Count)
                {
                    m_Index++;
                }
                return m_Index != m_List.Count;
            }

            public virtual void Reset()
            {
                m_Index = -1;
            }

            private void ValidateIndex()
            {
                // Current throws before the first MoveNext or after the last one, rather than
                // returning a stale or out-of-range item.
                if (m_Index < 0 || m_Index >= m_List.Count)
                {
                    throw new InvalidOperationException("Enumerator is before or after the collection.");
                }
            }
        }

        /// <summary>
        /// All locking in this class uses this list's SyncRoot. Monitor is reentrant, so the
        /// wrapper's own internal lock nests inside the explicit one without blocking.
        /// </summary>
        private ArrayList m_List = ArrayList.Synchronized(new ArrayList());

        public int Count
        {
            get
            {
                object syncRoot;
                Monitor.Enter(syncRoot = m_List.SyncRoot);
                int count;
                try
                {
                    count = m_List.Count;
                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
                return count;
            }
        }

        public bool IsSynchronized => m_List.IsSynchronized;

        public DevReqDat this[int index]
        {
            get
            {
                object syncRoot;
                Monitor.Enter(syncRoot = m_List.SyncRoot);
                DevReqDat result;
                try
                {
                    result = (DevReqDat)m_List[index];
                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
                return result;
            }
            set
            {
                object syncRoot;
                Monitor.Enter(syncRoot = m_List.SyncRoot);
                try
                {
                    m_List[index] = value;
                }
                finally
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }

        public object SyncRoot => m_List.SyncRoot;

        /// <summary>
        /// Returns the zero-based index at which the request was appended.
        /// </summary>
        public int Add(DevReqDat value)
        {
            object syncRoot;
            Monitor.Enter(syncRoot = m_List.SyncRoot);
            int result;
            try
            {
                result = m_List.Add(value);
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
            return result;
        }

        public virtual void CopyTo(Array array, int arrayIndex)
        {
            // A null array passes this check; only arrays with more than one dimension are
            // rejected here.
            if (array != null && array.Rank != 1)
            {
                throw new ArgumentException("Only single dimensional arrays are supported for the requested action.");
            }
            object syncRoot;
            Monitor.Enter(syncRoot = m_List.SyncRoot);
            try
            {
                // Items are written at consecutive positions starting at arrayIndex while the lock
                // is held, so no Add or Remove can interleave with the copy.
                foreach (DevReqDat item in m_List)
                {
                    array.SetValue(item, arrayIndex);
                    arrayIndex++;
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        /// <summary>
        /// Returns the callback of the first entry that matches messageName, or null when none
        /// does. An entry with a concrete address matches only when both strings parse to the same
        /// IPAddress, so different spellings of one address still match. An entry marked
        /// "NOT_SELECT" matches any ipAddress. IPAddress.Parse throws FormatException on text it
        /// cannot read. The finally block releases the lock even when the method returns from
        /// inside the loop.
        /// </summary>
        public object GetCallback(string messageName, string ipAddress)
        {
            object syncRoot;
            Monitor.Enter(syncRoot = m_List.SyncRoot);
            try
            {
                foreach (DevReqDat item in m_List)
                {
                    if (item.DeviceInfo.IPAddress != "NOT_SELECT" && IPAddress.Parse(item.DeviceInfo.IPAddress).Equals(IPAddress.Parse(ipAddress)) && item.DevReqMessage == messageName)
                    {
                        return item.Callback;
                    }
                    if (item.DeviceInfo.IPAddress == "NOT_SELECT" && item.DevReqMessage == messageName)
                    {
                        return item.Callback;
                    }
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
            return null;
        }

        /// <summary>
        /// Unlike GetCallback, this skips "NOT_SELECT" entries. When only such an entry matches, it
        /// returns null. On a match it returns the address string as stored in the entry, not the
        /// ipAddress argument.
        /// </summary>
        public string GetCallbackRegistIPAddress(string messageName, string ipAddress)
        {
            object syncRoot;
            Monitor.Enter(syncRoot = m_List.SyncRoot);
            try
            {
                foreach (DevReqDat item in m_List)
                {
                    if (item.DeviceInfo.IPAddress != "NOT_SELECT" && IPAddress.Parse(item.DeviceInfo.IPAddress).Equals(IPAddress.Parse(ipAddress)) && item.DevReqMessage == messageName)
                    {
                        return item.DeviceInfo.IPAddress;
                    }
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
            return null;
        }

        /// <summary>
        /// The lock covers only creating the enumerator. Iteration reads the shared list without
        /// holding SyncRoot, so callers that need a stable view lock SyncRoot themselves.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            object syncRoot;
            Monitor.Enter(syncRoot = m_List.SyncRoot);
            IEnumerator enumerator;
            try
            {
                enumerator = new Enumerator(m_List);
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
            return enumerator;
        }

        public void Remove(DevReqDat value)
        {
            object syncRoot;
            Monitor.Enter(syncRoot = m_List.SyncRoot);
            try
            {
                // ArrayList.Remove drops only the first element equal to value and does nothing
                // when the value is absent.
                m_List.Remove(value);
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }
    }
}
