/*
 * Holds an X and Y size pair as strings. Clone copies both references into a new instance, and
 * Equals compares X and then Y, stopping at the first mismatch. A null on one side only is
 * unequal, and two nulls match.
 */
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
					// The comparison is ordinal, with no number parsed: an X of "800" differs from
					// "0800" and from "800.0".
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
			
			// Reached only when each coordinate is null on both sides or textually identical.
			return true;
		}
	}
}
