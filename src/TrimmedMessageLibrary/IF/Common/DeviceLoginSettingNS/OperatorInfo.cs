/*
 * Carries a user name and password pair as plain strings, with a copying method and a
 * field-by-field comparison. Clone puts both references into a new instance. Equals checks the
 * name first and then the password, returns false at the first difference, and treats two nulls as
 * equal.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.DeviceLoginSettingNS
{
	/// <summary>
	/// OperatorInfoののデータを保持・動作を処理するクラス
	/// </summary>
	public class OperatorInfo 
	{
		/// <summary>
		/// OperatorInfoのUserNameの取得および設定
		/// </summary>
		public string UserName
		{
			set{ m_UserName = value; } 
			get{ return m_UserName; }
		}
		/// <summary>
		/// UserName
		/// </summary>
		private string m_UserName;

		/// <summary>
		/// OperatorInfoのUserPasswordの取得および設定
		/// </summary>
		public string UserPassword
		{
			set{ m_UserPassword = value; } 
			get{ return m_UserPassword; }
		}
		/// <summary>
		/// UserPassword
		/// </summary>
		private string m_UserPassword;
		
		/// <summary>
		/// クローンを作成する。
		/// </summary>
		/// <returns>作成されたクローン</returns>
		public OperatorInfo Clone()
		{
			OperatorInfo clone = new OperatorInfo();
			
			clone.UserName = m_UserName; 
			// Both strings are shared with the source, but .NET strings are immutable, so a later
			// assignment on either instance leaves the other unchanged.
			clone.UserPassword = m_UserPassword; 
			
			return clone;
		}
		
		/// <summary>
		/// 他の参照先とメンバの内容が等しいかを検証する。
		/// </summary>
		/// <param name="obj">比較対象の参照先</param>
		/// <returns>検証結果</returns>
		public bool Equals(OperatorInfo obj)
		{
			if(obj == null)
			{
				return false;
			}
			
			// A null on only one side is unequal, while null on both sides falls through as a
			// match.
			if((m_UserName == null && obj.UserName != null) || (m_UserName != null && obj.UserName == null))
			{
				return false;
			}
			
			if(m_UserName != null)
			{
				if(obj.UserName != null) 
				{
					if(!obj.UserName.Equals(m_UserName))
					{
						return false;
					}
				}
			}
			
			if((m_UserPassword == null && obj.UserPassword != null) || (m_UserPassword != null && obj.UserPassword == null))
			{
				return false;
			}
			
			if(m_UserPassword != null)
			{
				if(obj.UserPassword != null) 
				{
					if(!obj.UserPassword.Equals(m_UserPassword))
					{
						return false;
					}
				}
			}
			
			return true;
		}
	}
}
