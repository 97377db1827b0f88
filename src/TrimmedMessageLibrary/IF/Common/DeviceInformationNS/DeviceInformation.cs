/*
 * Data model for one device, holding four optional strings: product name, product ID, device ID
 * and serial number. Values come in through the four-argument constructor or the setters, with no
 * checks. Clone copies them into a new instance, and Equals compares them one field at a time,
 * treating null as a value of its own.
 */
using System;


namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DeviceInformationNS
{
	/// <summary>
	/// Device Information
	/// </summary>
	public class DeviceInformation
	{
		//==========================================================================================
		// Member variable
		//==========================================================================================
		/// <summary>
		/// Device identifier
		/// </summary>
		private string m_DeviceID;
		/// <summary>
		/// Product code
		/// </summary>
		private string m_ProductID;
		/// <summary>
		/// Product name
		/// </summary>
		private string m_ProductName;
		/// <summary>
		/// Serial Number
		/// </summary>
		private string m_SerialNo;

		//==========================================================================================
		// Constructor method
		//==========================================================================================
		public DeviceInformation()
		{ }

		/// <summary>
		/// Constructor method in which designation is possible at the time of the instance generation
		/// </summary>
		public DeviceInformation(string productName, string productID, string deviceID, string serialNo)
		{
			// Arguments are stored as given, so null and empty strings are kept. The parameter
			// order (name, product ID, device ID, serial) differs from the order in which the
			// fields are declared.
			m_ProductName = productName;
			m_ProductID = productID;
			m_DeviceID = deviceID;
			m_SerialNo = serialNo;
		}

		//==========================================================================================
		// Method
		//==========================================================================================

		//------------------------------------------------------------------------------------------
		// General methods 
		//------------------------------------------------------------------------------------------

		/// <summary>
		/// Clone DataModel
		/// </summary>
		/// <returns>Cloned DataModel</returns>
		public DeviceInformation Clone()
		{
			DeviceInformation newData = new DeviceInformation();

			// Strings are immutable and the setters replace references, so sharing them leaves the
			// copy independent. A null field stays null.
			newData.ProductName = m_ProductName;
			newData.ProductID = m_ProductID;
			newData.DeviceID = m_DeviceID;
			newData.SerialNo = m_SerialNo;
			return newData;
		}

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj">Device Information</param>
		public bool Equals(DeviceInformation obj)
		{
			// Each field passes when both sides are null, fails when only one side is null, and
			// otherwise needs an ordinal, case-sensitive string match. Example: a null SerialNo
			// here and an empty one in obj returns false, since empty is not null.
			if (obj == null) { return false; }
			if (((m_ProductName == null) && (obj.ProductName != null)) ||
				((m_ProductName != null) && (obj.ProductName == null)))
			{
				return false;
			}
			if ((m_ProductName != null) && (obj.ProductName != null))
			{
				// Calling Equals on obj's value cannot throw here, because the check above has
				// already ruled out null on either side.
				if (!(obj.ProductName.Equals(m_ProductName))) { return false; }
			}
			if (((m_ProductID == null) && (obj.ProductID != null)) ||
				((m_ProductID != null) && (obj.ProductID == null)))
			{
				return false;
			}
			if ((m_ProductID != null) && (obj.ProductID != null))
			{
				if (!(obj.ProductID.Equals(m_ProductID))) { return false; }
			}
			if (((m_DeviceID == null) && (obj.DeviceID != null)) ||
				((m_DeviceID != null) && (obj.DeviceID == null)))
			{
				return false;
			}
			if ((m_DeviceID != null) && (obj.DeviceID != null))
			{
				if (!(obj.DeviceID.Equals(m_DeviceID))) { return false; }
			}
			if (((m_SerialNo == null) && (obj.SerialNo != null)) ||
				((m_SerialNo != null) && (obj.SerialNo == null)))
			{
				return false;
			}
			if ((m_SerialNo != null) && (obj.SerialNo != null))
			{
				if (!(obj.SerialNo.Equals(m_SerialNo))) { return false; }
			}
			// Reaching here means all four fields matched, so two instances built with the
			// parameterless constructor compare equal.
			return true;
		}

		//------------------------------------------------------------------------------------------
		// Properties 
		//------------------------------------------------------------------------------------------

		/// <summary>
		/// Device identifier
		/// </summary>
		public string DeviceID
		{
			get { return m_DeviceID; }
			set { m_DeviceID = value; }
		}

		/// <summary>
		/// Product code
		/// </summary>
		public string ProductID
		{
			get { return m_ProductID; }
			set { m_ProductID = value; }
		}

		/// <summary>
		/// Product name
		/// </summary>
		public string ProductName
		{
			get { return m_ProductName; }
			set { m_ProductName = value; }
		}

		/// <summary>
		/// Serial Number
		/// </summary>
		public string SerialNo
		{
			get { return m_SerialNo; }
			set { m_SerialNo = value; }
		}
	}
}
