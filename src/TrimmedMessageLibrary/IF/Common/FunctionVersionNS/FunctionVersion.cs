/*
 * Holds four version-related strings, Major, Minor, Special and ApplicationType, for copying and
 * comparing. Clone makes a new instance holding the same four string references. Equals walks the
 * fields in the order ApplicationType, Major, Minor, Special and returns false at the first field
 * that differs, treating two nulls as equal. The values are kept as text, and no numeric meaning
 * is applied to them anywhere here.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS
{
	/// <summary>
	/// FunctionVersionののデータを保持・動作を処理するクラス
	/// </summary>
	public class FunctionVersion 
	{
		/// <summary>
		/// FunctionVersionのMajorの取得および設定
		/// </summary>
		public string Major
		{
			set{ m_Major = value; } 
			get{ return m_Major; }
		}
		/// <summary>
		/// Major
		/// </summary>
		private string m_Major;

		/// <summary>
		/// FunctionVersionのMinorの取得および設定
		/// </summary>
		public string Minor
		{
			set{ m_Minor = value; } 
			get{ return m_Minor; }
		}
		/// <summary>
		/// Minor
		/// </summary>
		private string m_Minor;

		/// <summary>
		/// FunctionVersionのSpecialの取得および設定
		/// </summary>
		public string Special
		{
			set{ m_Special = value; } 
			get{ return m_Special; }
		}
		/// <summary>
		/// Special
		/// </summary>
		private string m_Special;

		/// <summary>
		/// FunctionVersionのApplicationTypeの取得および設定
		/// </summary>
		public string ApplicationType
		{
			set{ m_ApplicationType = value; } 
			get{ return m_ApplicationType; }
		}
		/// <summary>
		/// ApplicationType
		/// </summary>
		private string m_ApplicationType;

		/// <summary>
		/// クローンを作成する。
		/// </summary>
		/// <returns>作成されたクローン</returns>
		public FunctionVersion Clone()
		{
			FunctionVersion clone = new FunctionVersion();
			
			clone.ApplicationType = m_ApplicationType; 
			clone.Major = m_Major; 
			clone.Minor = m_Minor; 
			clone.Special = m_Special; 
			
			return clone;
		}
		
		/// <summary>
		/// 他の参照先とメンバの内容が等しいかを検証する。
		/// </summary>
		/// <param name="obj">比較対象の参照先</param>
		/// <returns>検証結果</returns>
		public bool Equals(FunctionVersion obj)
		{
			// This is an overload, not an override of Object.Equals, so collections that rely on
			// Object.Equals or GetHashCode still compare these objects by reference.
			if(obj == null)
			{
				return false;
			}
			
			if((m_ApplicationType == null && obj.ApplicationType != null) || (m_ApplicationType != null && obj.ApplicationType == null))
			{
				return false;
			}
			
			if(m_ApplicationType != null)
			{
				if(obj.ApplicationType != null) 
				{
					if(!obj.ApplicationType.Equals(m_ApplicationType))
					{
						return false;
					}
				}
			}
			
			if((m_Major == null && obj.Major != null) || (m_Major != null && obj.Major == null))
			{
				return false;
			}
			
			if(m_Major != null)
			{
				if(obj.Major != null) 
				{
					// The comparison is ordinal text, not numeric: a Major of "1" against "01"
					// fails here even though both read as one.
					if(!obj.Major.Equals(m_Major))
					{
						return false;
					}
				}
			}
			
			if((m_Minor == null && obj.Minor != null) || (m_Minor != null && obj.Minor == null))
			{
				return false;
			}
			
			if(m_Minor != null)
			{
				if(obj.Minor != null) 
				{
					if(!obj.Minor.Equals(m_Minor))
					{
						return false;
					}
				}
			}
			
			// Special is the last check, so reaching the final return means all four fields
			// matched.
			if((m_Special == null && obj.Special != null) || (m_Special != null && obj.Special == null))
			{
				return false;
			}
			
			if(m_Special != null)
			{
				if(obj.Special != null) 
				{
					if(!obj.Special.Equals(m_Special))
					{
						return false;
					}
				}
			}
			
			return true;
		}
	}
}
