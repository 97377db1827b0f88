/*
 * Holds one numbered entry of the list shown in the XML sample below as a single string No. Clone
 * copies that string, and Equals compares it with another instance.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppResExtSetApplicationDetailsNS
{
	public class ApplicationRegistration
	{
		//<ArrayOf_tns4_ApplicationRegistration>
		//<ApplicationRegistration>
		//<No>1</No>
		//</ApplicationRegistration>
		//<ApplicationRegistration>
		//<No>2</No>
		//</ApplicationRegistration>
		//</ArrayOf_tns4_ApplicationRegistration>
		
		private string m_No;
		
		public ApplicationRegistration Clone()
		{
			ApplicationRegistration model = new ApplicationRegistration();
			model.No = m_No;
			return model;
		}
		
	    /// <summary>
	    /// Overloads rather than overrides Equals, so it is only chosen when the argument is typed
	    /// as ApplicationRegistration. Two null values count as equal, and other values compare by
	    /// ordinal, case-sensitive string equality, so "1" and "01" differ.
	    /// </summary>
	    public bool Equals(ApplicationRegistration obj)
        {
            if ((obj == null))
            {
                return false;
            }
            if ((m_No == null && obj.No != null) || (m_No != null && obj.No == null))
            {
                return false;
            }
            if ((m_No != null && obj.No != null) && !(obj.No.Equals(m_No)))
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
