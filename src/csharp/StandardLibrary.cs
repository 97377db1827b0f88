using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.PanelInformationNS
{
	/// <summary>
	/// LogicalSizeののデータを保持・動作を処理するクラス
	/// </summary>
	public class LogicalSize 
	{
		/// <summary>
		/// LogicalSizeのXの取得および設定
		/// </summary>
		public string X
		{
			set{ m_X = value; } 
			get{ return m_X; }
		}
		/// <summary>
		/// X
		/// </summary>
		private string m_X;

		/// <summary>
		/// LogicalSizeのYの取得および設定
		/// </summary>
		public string Y
		{
			set{ m_Y = value; } 
			get{ return m_Y; }
		}
		/// <summary>
		/// Y
		/// </summary>
		private string m_Y;
		
		/// <summary>
		/// クローンを作成する。
		/// </summary>
		/// <returns>作成されたクローン</returns>
		public LogicalSize Clone()
		{
			LogicalSize clone = new LogicalSize();
			
			clone.X = m_X; 
			clone.Y = m_Y; 
			
			return clone;
		}
		
		/// <summary>
		/// 他の参照先とメンバの内容が等しいかを検証する。
		/// </summary>
		/// <param name="obj">比較対象の参照先</param>
		/// <returns>検証結果</returns>
		public bool Equals(LogicalSize obj)
		{
			if(obj == null)
			{
				return false;
			}
			
			if((m_X == null && obj.X != null) || (m_X != null && obj.X == null))
			{
				return false;
			}
			
			if(m_X != null)
			{
				if(obj.X != null) 
				{
					if(!obj.X.Equals(m_X))
					{
						return false;
					}
				}
			}
			
			if((m_Y == null && obj.Y != null) || (m_Y != null && obj.Y == null))
			{
				return false;
			}
			
			if(m_Y != null)
			{
				if(obj.Y != null) 
				{
					if(!obj.Y.Equals(m_Y))
					{
						return false;
					}
				}
			}
			
			return true;
		}
	}

	/// <summary>
	/// PhysicalSizeのデータを保持・動作を処理するクラス（X、Y、EqualsはLogicalSizeと同じ）
	/// </summary>
	public class PhysicalSize : LogicalSize
	{
		/// <summary>
		/// クローンを作成する。
		/// </summary>
		/// <returns>作成されたクローン</returns>
		public new PhysicalSize Clone()
		{
			PhysicalSize clone = new PhysicalSize();

			clone.X = X;
			clone.Y = Y;

			return clone;
		}
	}
}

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
