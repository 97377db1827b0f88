/*
 * Icon data holding a single number string. Clone copies it, and Equals treats two nulls as equal
 * and otherwise compares ordinally.
 */
using System;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetIconNS
{
	public class Icon
	{
		private string m_No;

		public Icon Clone()
		{
			Icon icon = new Icon();
			icon.No = m_No;
			return icon;
		}

		public bool Equals(Icon obj)
		{
			if (obj == null)
			{
				return false;
			}
			if ((m_No == null && obj.No != null) || (m_No != null && obj.No == null))
			{
				return false;
			}
			if (m_No != null && obj.No != null && !obj.No.Equals(m_No))
			{
				return false;
			}
			return true;
		}

		public string No
		{
			get
			{
				return m_No;
			}
			set
			{
				m_No = value;
			}
		}
	}
}
