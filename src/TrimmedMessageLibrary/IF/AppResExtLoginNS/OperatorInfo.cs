using System;


namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtLoginNS
{
	/// <summary>
	/// Operator Information
	/// </summary>
	public class OperatorInfo
	{
		#region Member variable
		/// <summary>
		/// AuthenticationKey[64byte]
		/// </summary>
		private string m_AuthKey;
		#endregion

		#region Method

		#region General methods

		/// <summary>
		/// Clone DataModel
		/// </summary>
		/// <returns>Cloned DataModel</returns>
		public OperatorInfo Clone()
		{
			// Strings are immutable, so copying the reference yields an independent copy.
			OperatorInfo newData = new OperatorInfo();

			newData.AuthKey = m_AuthKey;
			return newData;
		}

		/// <summary>
		/// Decide whether data matches. (data Nullable determination is included)
		/// </summary>
		/// <param name="obj">Operator Information</param>
		public bool Equals(OperatorInfo obj)
		{
			if (obj == null) { return false; }
			// Two null keys count as equal. Non-null keys are compared ordinally and
			// case-sensitively.
			if (((m_AuthKey == null) && (obj.AuthKey != null)) ||
				((m_AuthKey != null) && (obj.AuthKey == null)))
			{
				return false;
			}
			if ((m_AuthKey != null) && (obj.AuthKey != null))
			{
				if (!(obj.AuthKey.Equals(m_AuthKey))) { return false; }
			}
			return true;
		}

		#endregion General methods

		#region Properties

		public string AuthKey
		{
			get { return m_AuthKey; }
			set { m_AuthKey = value; }
		}
		#endregion Properties

		#endregion Method
	}
}
