/*
 * Keeps an array of FunctionInfo items that XML serialization fills and reads through the
 * FunctionInfo property. Add and RemoveAt never resize in place: each builds a new array and
 * re-clones every surviving element, so item objects held from before the call are no longer the
 * ones in the list. ArraySize reports the count as text, and Clone and Equals walk the array
 * element by element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.DeviceDescriptionNS
{
	/// <summary>
	/// Function情報がリストに設定されたXML文字列をObjectに変換する処理を記述するクラス
	/// </summary>
	public class FunctionInfoList
	{
		/// <summary>
		/// FunctionInfoを追加する。
		/// </summary>
		/// <param name="target">追加するFunctionInfo</param>
		public int Add(FunctionInfo target)
		{
			if(m_FunctionInfo == null)
			{
				// A null array is treated as empty, so the first Add returns index 0.
				m_FunctionInfo = new FunctionInfo[0];
			}
			
			FunctionInfo[] wTmpFunctionInfo = new FunctionInfo[m_FunctionInfo.Length + 1];
			
			for(int i = 0; i < m_FunctionInfo.Length; i++)
			{
				if(m_FunctionInfo[i] != null)
				{
					wTmpFunctionInfo[i] = m_FunctionInfo[i].Clone();
				}
			}
			
			// The new item is cloned as well, so later changes to target do not reach the list,
			// and a null target throws here.
			wTmpFunctionInfo[m_FunctionInfo.Length] = target.Clone();
			m_FunctionInfo = wTmpFunctionInfo;
			
			return m_FunctionInfo.Length -1;
		}
		
		/// <summary>
		/// 指定したindexのItemを削除する。
		/// </summary>
		/// <param name="target">削除するindex</param>
		public void RemoveAt(int target)
		{
			if(m_FunctionInfo != null)
			{
				if( target >= 0 && target < m_FunctionInfo.Length)
				{

					int i = 0;
					FunctionInfo[] wTmpFunctionInfo = new FunctionInfo[m_FunctionInfo.Length - 1];
					
					for( int wIdx = 0; wIdx < m_FunctionInfo.Length; wIdx++)
					{
						if( target != wIdx)
						{
							// i tracks the next slot in the shorter array. For example, removing
							// index 1 from [A, B, C] copies A to slot 0 and C to slot 1. A null
							// entry stays null but still advances i.
							if( m_FunctionInfo[wIdx] != null && i < wTmpFunctionInfo.Length)
							{
								wTmpFunctionInfo[i] = m_FunctionInfo[wIdx].Clone();
							}
							i++;
						}
					}
					m_FunctionInfo = wTmpFunctionInfo;
				}
			}
		}		

		/// <summary>
		/// fFunctionInfoのサイズを取得する。
		/// </summary>
		/// <returns>サイズ</returns>
		public String ArraySize
		{
			get{ 
				if(m_FunctionInfo == null)
				{
					return "0";
				}
				else
				{
					return m_FunctionInfo.Length.ToString();
				}
			} 
			// Discards any value. XmlSerializer writes only public properties that have a setter,
			// so this lets the count appear in XML output while values read back are ignored.
			set
			{
				//ArraySizeは取得専用とする。保持しない。
			}
		}

		/// <summary>
		/// FunctionInfoの取得および設定
		/// </summary>
		[XmlElement("FunctionInfo")]
		public FunctionInfo[] FunctionInfo
		{
			set
			{
				m_FunctionInfo = value;
			}
			get
			{
				return m_FunctionInfo;
			}
		}

		/// <summary>
		/// FunctionInfo
		/// </summary>
		private FunctionInfo[] m_FunctionInfo;

		/// <summary>
		/// クローンを作成する。
		/// </summary>
		/// <returns>作成されたクローン</returns>
		public FunctionInfoList Clone()
		{
			FunctionInfoList clone = new FunctionInfoList();
			
			if(m_FunctionInfo != null)
			{
				clone.FunctionInfo = new FunctionInfo[m_FunctionInfo.Length];
				
				for(int i = 0; i< m_FunctionInfo.Length; i++)
				{
					if(m_FunctionInfo[i] != null)
					{
						clone.FunctionInfo[i] = m_FunctionInfo[i].Clone();
					}
				}
			}
			
			return clone;
		}

		/// <summary>
		/// 他の参照先とメンバの内容が等しいかを検証する。
		/// </summary>
		/// <param name="obj">比較対象の参照先</param>
		/// <returns>検証結果</returns>
		public bool Equals(FunctionInfoList obj)
		{
			
			if(obj == null)
			{
				return false;
			}
			
			if(obj == null)
			{
				return false;
			}
			
			if((m_FunctionInfo == null && obj.FunctionInfo != null) || (m_FunctionInfo != null && obj.FunctionInfo == null))
			{
				return false;
			}
			
			if(m_FunctionInfo != null && obj.FunctionInfo != null)
			{
				// Items are matched by position, so the same items in a different order compare
				// unequal.
				if(m_FunctionInfo.Length != obj.FunctionInfo.Length)
				{
					return false;
				}
				
				for(int i = 0; i < m_FunctionInfo.Length; i++)
				{
					if((m_FunctionInfo[i] == null && obj.FunctionInfo[i] != null) ||(m_FunctionInfo[i] != null && obj.FunctionInfo[i] == null))
					{
						return false;
					}
					if(m_FunctionInfo[i] != null && obj.FunctionInfo[i] != null)
					{
						if(!obj.FunctionInfo[i].Equals(m_FunctionInfo[i]))
						{
							return false;
						}
					}
				}
			}
			
			return true;
		}
	}
}
