/*
 * Holds three string settings for a panel and offers a copy and a field-by-field equality test.
 * Clone copies the string references, and since strings are immutable the copy is still
 * independent. Equals treats two nulls as equal and one null as unequal. Otherwise it uses
 * String.Equals, which is ordinal and case-sensitive, and stops at the first field that differs.
 */
using System;


using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.UserConfigurationNS
{
	public class MyPanel
	{
		#region メンバー変数
		
		/// <summary>
		/// Myパネル切替機能（MyPanel）
		/// </summary>
		private string m_ChangeMyPanel;

		/// <summary>
		/// 有効無効（MyPanel）
		/// </summary>
		private string m_Enable;

		/// <summary>
		/// プログラムメモリへのショートカット設定（MyPanel）
		/// </summary>
		private string m_EntryProgramMemoryShortCut;

		#endregion

		#region メソッド
		
		/// <summary>
		/// オブジェクトの複製
		/// </summary>
		/// <returns></returns>
		public MyPanel Clone()
		{
			// The copy starts with all fields null, and each property below only stores its value,
			// so the order of these assignments does not matter.
			MyPanel obj = new MyPanel();

			// 有効無効（MyPanel）
			obj.Enable = this.m_Enable;

			// Myパネル切替機能（MyPanel）
			obj.ChangeMyPanel = this.m_ChangeMyPanel;

			// プログラムメモリへのショートカット設定（MyPanel）
			obj.EntryProgramMemoryShortCut = this.m_EntryProgramMemoryShortCut;

			return obj;
		}

		/// <summary>
		/// 引数に与えられたオブジェクトが等しいかどうかを判定する
		/// </summary>
		/// <param name="obj">引数に与えられたオブジェクト</param>
		/// <returns>
		/// trueは等しい、falseは等しくない
		/// </returns>
		public bool Equals(MyPanel obj)
		{
			// 引数にnullが与えられたときは、以降の処理は行わずfalseを返す
			if (obj == null)
			{
				return false;
			}

			// 有効無効（MyPanel）
			if ((this.m_Enable == null && obj.Enable != null) || (this.m_Enable != null && obj.Enable == null))
			{
				// The same null rule applies to all three fields. For example, Enable null here
				// and "1" in obj gives false, while null on both sides moves on to ChangeMyPanel.
				return false;
			}
			if (this.m_Enable != null && obj.Enable != null)
			{
				// Ordinal, case-sensitive comparison, so "ON" and "on" differ.
				if (!(obj.Enable.Equals(this.m_Enable)))
				{
					return false;
				}
			}							

			// Myパネル切替機能（MyPanel）
			if ((this.m_ChangeMyPanel == null && obj.ChangeMyPanel != null) || (this.m_ChangeMyPanel != null && obj.ChangeMyPanel == null))
			{
				return false;
			}
			if (this.m_ChangeMyPanel != null && obj.ChangeMyPanel != null)
			{
				if (!(obj.ChangeMyPanel.Equals(this.m_ChangeMyPanel)))
				{
					return false;
				}
			}							

			// プログラムメモリへのショートカット設定（MyPanel）
			if ((this.m_EntryProgramMemoryShortCut == null && obj.EntryProgramMemoryShortCut != null) || (this.m_EntryProgramMemoryShortCut != null && obj.EntryProgramMemoryShortCut == null))
			{
				return false;
			}
			if (this.m_EntryProgramMemoryShortCut != null && obj.EntryProgramMemoryShortCut != null)
			{
				if (!(obj.EntryProgramMemoryShortCut.Equals(this.m_EntryProgramMemoryShortCut)))
				{
					return false;
				}
			}							

			// Reached only when all three fields matched.
			return true;
		}
		#endregion

		#region プロパティ
		
		/// <summary>
		/// Myパネル切替機能（MyPanel）
		/// </summary>
		public string ChangeMyPanel
		{
			get { return m_ChangeMyPanel; }
			set { m_ChangeMyPanel = value; }
		}

		/// <summary>
		/// 有効無効（MyPanel）
		/// </summary>
		public string Enable
		{
			get { return m_Enable; }
			set { m_Enable = value; }
		}

		/// <summary>
		/// プログラムメモリへのショートカット設定（MyPanel）
		/// </summary>
		public string EntryProgramMemoryShortCut
		{
			get { return m_EntryProgramMemoryShortCut; }
			set { m_EntryProgramMemoryShortCut = value; }
		}

		#endregion
	}
}
