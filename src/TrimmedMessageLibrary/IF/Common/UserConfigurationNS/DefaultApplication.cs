/*
 * Holds two string settings, Enable and ChangeDefaultApplication, which Clone copies and Equals
 * compares one after the other.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.UserConfigurationNS
{
	public class DefaultApplication
	{
		private string m_ChangeDefaultApplication;
		private string m_Enable;
		
		/// <summary>
		/// Strings are immutable, so sharing the references still leaves the copy unaffected by
		/// later property changes on the original.
		/// </summary>
		public DefaultApplication Clone()
		{
			DefaultApplication model = new DefaultApplication();
			model.Enable = m_Enable;
			model.ChangeDefaultApplication = m_ChangeDefaultApplication;
			return model;
		}
		
	    /// <summary>
	    /// Enable is checked first, then ChangeDefaultApplication. For each, null equals only null
	    /// and non-null values must match exactly, so "true" and "True" are unequal.
	    /// </summary>
	    public bool Equals(DefaultApplication obj)
        {
            if ((obj == null))
            {
                return false;
            }
            if ((m_Enable == null) && (obj.Enable != null) || (m_Enable != null) && (obj.Enable == null))
            {
                return false;
            }
            if ((m_Enable != null) && (obj.Enable != null) && !(obj.Enable.Equals(m_Enable)))
            {
                return false;
            }
            if ((m_ChangeDefaultApplication == null) && (obj.ChangeDefaultApplication != null) || (m_ChangeDefaultApplication != null) && (obj.ChangeDefaultApplication == null))
            {
                return false;
            }
            if ((m_ChangeDefaultApplication != null) && (obj.ChangeDefaultApplication != null) && !(obj.ChangeDefaultApplication.Equals(m_ChangeDefaultApplication)))
            {
                return false;
            }
            return true;
        }
		
		public string ChangeDefaultApplication
		{
			get
			{
				return m_ChangeDefaultApplication;
			}
			set
			{
				m_ChangeDefaultApplication = value;
			}
		}
		
		public string Enable
		{
			get
			{
				return m_Enable;
			}
			set
			{
				m_Enable = value;
			}
		}
	}
}
