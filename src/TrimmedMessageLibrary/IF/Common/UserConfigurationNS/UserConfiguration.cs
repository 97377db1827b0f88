/*
 * Groups a default application and a panel setting as two optional parts. Clone copies each
 * present part through its own Clone and leaves absent parts null. Equals first requires both
 * sides to agree on which parts are present, then delegates to each part's own Equals,
 * DefaultApplication before MyPanel.
 */
using System;
using System.Xml.Serialization;

using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.UserConfigurationNS
{
	/// <summary>クラス名 : UserConfiguration</summary>
	/// <remarks>
	/// 作成日 : 2013/08/02
	/// </remarks>
	public class UserConfiguration{

		private DefaultApplication m_DefaultApplication;
		private MyPanel m_MyPanel;

		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public UserConfiguration Clone()
		{
			UserConfiguration Clone = new UserConfiguration();
			if ( m_DefaultApplication != null ) Clone.DefaultApplication = m_DefaultApplication.Clone();
			if ( m_MyPanel != null ) Clone.MyPanel = m_MyPanel.Clone();
			return Clone;
		}
		/// <summary>
		/// メソッド名 : Equals()
		/// メソッド概要 : オブジェクトが一致するか調べます。
		/// 備考 : 
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>Boolean</returns>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2013/08/02
		/// </remarks>
		public bool Equals(UserConfiguration obj)
		{
			if (obj == null) return false;

			// A part set on one side only makes the objects unequal; both null counts as a match
			// and moves on.
			if ( ( this.m_DefaultApplication == null && obj.DefaultApplication != null ) || ( this.m_DefaultApplication != null && obj.DefaultApplication == null ) )
			{
				return false;
			}

			if (this.m_DefaultApplication != null && obj.DefaultApplication != null)
			{
				// Called on the other object's part with this one's as argument, so the outcome
				// follows that part type's Equals rules.
				if ( !obj.DefaultApplication.Equals(this.m_DefaultApplication) )
				{
					return false;
				}
			}

			if ( ( this.m_MyPanel == null && obj.MyPanel != null ) || ( this.m_MyPanel != null && obj.MyPanel == null ) )
			{
				return false;
			}

			if (this.m_MyPanel != null && obj.MyPanel != null)
			{
				if ( !obj.MyPanel.Equals(this.m_MyPanel) )
				{
					return false;
				}
			}

			// Reached when each part is either absent on both sides or compares equal.
			return true;
		}

		/// <summary>プロパティ：DefaultApplication(Get,Set)</summary>
		public DefaultApplication DefaultApplication
		{
			get{ return m_DefaultApplication; }
			set{ m_DefaultApplication = value;}
		}
		/// <summary>プロパティ：MyPanel(Get,Set)</summary>
		public MyPanel MyPanel
		{
			get{ return m_MyPanel; }
			set{ m_MyPanel = value;}
		}


	}
}
