using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS
{
	/// <summary>
	/// Error Information
	/// </summary>
	public class ErrorInfoList
	{
		//==========================================================================================
		// Member variable
		//==========================================================================================
		/// <summary>
		/// Error details.
		/// </summary>
		private StatusErrorInfo[] m_StatusErrorInfo;

		//==========================================================================================
		// Method
		//==========================================================================================

		//------------------------------------------------------------------------------------------
		// General methods
		//------------------------------------------------------------------------------------------

		/// <summary>
		/// Error details is added.
		/// </summary>
		/// <param name="target">Error details to be additioned.</param>
		/// <returns>The number of additioned Error details.</returns>
		public int Add(StatusErrorInfo target)
		{
			// A list that has never been filled is treated as empty.
			if (m_StatusErrorInfo == null)
			{
				// Generating blank array
				m_StatusErrorInfo = new StatusErrorInfo[0];
			}
			// Rebuilding array (size +1)
			StatusErrorInfo[] tmpBuf = new StatusErrorInfo[m_StatusErrorInfo.Length + 1];
			// Copy current array to resized array
			for (int j = 0; j < m_StatusErrorInfo.Length; j++)
			{
				// Every Add re-clones all existing entries, so references taken earlier from
				// StatusErrorInfo no longer point at stored items. Null slots are kept as null.
				if (m_StatusErrorInfo[j] != null)
				{
					tmpBuf[j] = m_StatusErrorInfo[j].Clone();
				}
			}
			// Add new item
			tmpBuf[m_StatusErrorInfo.Length] = target.Clone();
			// A null target makes Clone throw before this assignment, which leaves the list
			// unchanged.
			m_StatusErrorInfo = tmpBuf;
			// Returns the index of the new item, which equals the previous length. For example,
			// adding to a 2-item list returns 2.
			return m_StatusErrorInfo.Length - 1;
		}

		/// <summary>
		/// Clone DataModel.
		/// </summary>
		/// <returns>Cloned DataModel.</returns>
		public ErrorInfoList Clone()
		{
			ErrorInfoList newData = new ErrorInfoList();

			// A null array stays null in the copy rather than becoming empty, because Equals
			// treats the two as different.
			if (m_StatusErrorInfo != null)
			{
				newData.StatusErrorInfo = new StatusErrorInfo[m_StatusErrorInfo.Length];
				for (int j = 0; j < m_StatusErrorInfo.Length; j++)
				{
					if (m_StatusErrorInfo[j] != null)
					{
						newData.StatusErrorInfo[j] = m_StatusErrorInfo[j].Clone();
					}
				}
			}
			return newData;
		}

		/// <summary>
		/// Decide whether data matches. (data Nullable determination is included)
		/// </summary>
		/// <param name="obj">Error Information compared.</param>
		public bool Equals(ErrorInfoList obj)
		{
			if (obj == null)
			{
				return false;
			}
			// A null array and an empty one do not match. For example, a list after Add then
			// RemoveAt(0) holds a zero-length array and differs from a new ErrorInfoList.
			if (((m_StatusErrorInfo == null) && (obj.StatusErrorInfo != null)) || ((m_StatusErrorInfo != null) && (obj.StatusErrorInfo == null)))
			{
				return false;
			}
			if ((m_StatusErrorInfo != null) && (obj.StatusErrorInfo != null))
			{
				if (m_StatusErrorInfo.Length != obj.StatusErrorInfo.Length)
				{
					return false;
				}
				for (int j = 0; j < m_StatusErrorInfo.Length; j++)
				{
					// Entries are compared by position, so the same items in a different order are
					// not equal.
					if (((m_StatusErrorInfo[j] == null) && (obj.StatusErrorInfo[j] != null)) || ((m_StatusErrorInfo[j] != null) && (obj.StatusErrorInfo[j] == null)))
					{
						return false;
					}
					if ((m_StatusErrorInfo[j] != null) && (obj.StatusErrorInfo[j] != null))
					{
						if (!(obj.StatusErrorInfo[j].Equals(m_StatusErrorInfo[j])))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Specified index’s Error details is deleted.
		/// </summary>
		/// <param name="target">Index location to be removed.</param>
		public void RemoveAt(int target)
		{
			// An index outside the array, or a list with no array, is ignored without an
			// exception.
			if (m_StatusErrorInfo == null)
			{
				return;
			}
			if (target < 0)
			{
				return;
			}
			if (target >= m_StatusErrorInfo.Length)
			{
				return;
			}
			int j = 0;
			// Removing the only item leaves a zero-length array, not null.
			StatusErrorInfo[] tmpBuf = new StatusErrorInfo[m_StatusErrorInfo.Length - 1];
			for (int i = 0; i < m_StatusErrorInfo.Length; i++)
			{
				if (target != i)
				{
					if (m_StatusErrorInfo[i] != null)
					{
						if (j < tmpBuf.Length)
						{
							tmpBuf[j] = m_StatusErrorInfo[i].Clone();
						}
					}
					// j advances for null slots too, so later entries keep their relative
					// positions. For example, removing index 1 from [a, b, null, d] gives [a,
					// null, d].
					j++;
				}
			}
			// Surviving entries are replaced by clones, as in Add.
			m_StatusErrorInfo = tmpBuf;
		}

		//------------------------------------------------------------------------------------------
		// Properties 
		//------------------------------------------------------------------------------------------

		/// <summary>
		/// Error details.
		/// </summary>
		[XmlElement("StatusErrorInfo")]
		public StatusErrorInfo[] StatusErrorInfo
		{
			// The getter returns the internal array and the setter stores the caller's array as
			// is. Element writes made through either bypass the cloning done by Add and RemoveAt.
			get { return m_StatusErrorInfo; }
			set { m_StatusErrorInfo = value; }
		}
	}
}
