using System;
using System.Xml.Serialization;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using System.Xml;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>
    /// Growable array of service entries; every Add or RemoveAt rebuilds the array.
    /// </summary>
    public class serviceList
    {
        private service[] m_service;

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="target">instance to be added</param>
        public int Add( service target )
        {
			// A null array is treated as empty, so the first Add returns index 0.
			if (m_service == null)
			{
				m_service = new service[0];
			}

			// The array grows by one per call and every existing entry is re-cloned each time, so
			// n Adds cost about n²/2 clones.
			service[] copyArray = new service[m_service.Length + 1];

			// Copy the array
			for (int i = 0; i < m_service.Length; i++)
			{
				if (m_service[i] != null)
				{
					copyArray[i] = m_service[i].Clone();
				}
			}

			// Add the array
			copyArray[m_service.Length] = target.Clone();

			// Set the copy array
			m_service = copyArray;
            // The stored item is a clone, so later edits to target do not reach the list, and
            // target must not be null. Returns the new index; adding to three entries returns 3.
            return m_service.Length - 1;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>cloned instance</returns>
        public serviceList Clone()
        {
            serviceList objData = new serviceList();

			// Clone the array
			if (m_service != null)
			{
				objData.service = new service[this.m_service.Length];
				for (int i = 0; i < this.m_service.Length; i++)
				{
					// Clone
					if (this.m_service[i] != null)
					{
						objData.service[i] = this.m_service[i].Clone();
					}
				}
			}

            return objData;
        }

        /// <summary>
        /// Check if the specified object is equal to the currently object.
        /// </summary>
        /// <param name="obj">object to be compared with the current object</param>
        /// <returns>
        /// Returns true when equal
        /// Returns false when not.
        /// </returns>
        public bool Equals( serviceList obj )
        {
            if ( obj == null )
            {
                return false;
            }

			if ( obj == null )
			{
				return false;
			}
			if (m_service == null && obj.service != null ||
				m_service != null && obj.service == null)
			{
				return false;
			}

			if (m_service != null && obj.service != null)
			{
				if (m_service.Length != obj.service.Length)
				{
					return false;
				}
				// Entries are matched position by position, so the same services in another order
				// compare unequal.
				for (int i = 0; i < m_service.Length; i++)
				{
					// Check the null value
					if (m_service[i] == null && obj.service[i] != null ||
						m_service[i] != null && obj.service[i] == null)
					{
						return false;
					}

					if (m_service[i] != null && obj.service[i] != null)
					{
						// Compare if it is not the same address
						if (!obj.service[i].Equals(m_service[i]))
						{
							return false;
						}
					}
				}
			}

			return true;
        }

        public void RemoveAt( int target )
        {
            if ( m_service != null )
			{
				// An index outside 0..Length-1 is ignored without error.
				if (target >= 0 && target < m_service.Length)
				{
					// Delete the link
					int copyIndex = 0;
					service[] copyArray = new service[m_service.Length - 1];
					for (int i = 0; i < m_service.Length; i++)
					{
						if (target != i)
						{
							// Copy
							if (m_service[i] != null)
							{
								if (copyIndex < copyArray.Length)
								{
									copyArray[copyIndex] = m_service[i].Clone();
								}
							}
							// Null entries are counted too, so they keep their place. Removing
							// index 0 from [a, null, c] gives [null, copy of c].
							copyIndex++;
						}
					}
					// Removing the only entry leaves an empty array, not null.
					m_service = copyArray;
				}
            }
        }

		/// <summary>
		/// Each entry is serialized as a repeated service element with no wrapper, and a null array
		/// emits none.
		/// </summary>
		[XmlElement("service")]
		public service[] service
        {
			get { return m_service; }
			set { m_service = value; }
        }
    }
}
