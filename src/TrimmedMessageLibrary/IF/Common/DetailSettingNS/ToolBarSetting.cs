/*
 * Wraps a single Type string with a Clone that copies it and a value-based Equals.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DetailSettingNS
{
	public class ToolBarSetting
	{
		private string m_Type;
		
		public ToolBarSetting Clone()
		{
			ToolBarSetting model = new ToolBarSetting();
			model.Type = m_Type;
			return model;
		}
		
	    /// <summary>
	    /// A null Type equals only null; other values compare ordinally and case-sensitively, so
	    /// "Top" and "top" differ.
	    /// </summary>
	    public bool Equals(ToolBarSetting obj)
        {
            if ((obj == null))
            {
                return false;
            }
            if ((m_Type == null) && (obj.Type != null) || (m_Type != null) && (obj.Type == null))
            {
                return false;
            }
            if ((m_Type != null) && (obj.Type != null) && !(obj.Type.Equals(m_Type)))
            {
                return false;
            }
            return true;
        }
		
		public string Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value;
			}
		}
	}
}
