/*
 * Holds an icon setting and a registration type, with a deep copy and a member-by-member equality
 * test.
 */
using System;


using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.IconNS;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.RegistrationTypeNS;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetIconNS
{
	/// <summary>
	/// Equals here takes a CommonIcon and does not override object.Equals, so comparisons made
	/// through an object reference use reference equality.
	/// </summary>
	public class CommonIcon
	{
		#region メンバー変数
		
		/// <summary>
		/// アイコン設定
		/// </summary>
		private Icon m_Icon;

		/// <summary>
		/// 登録種別
		/// </summary>
		private RegistrationType m_RegistrationType;

		#endregion

		#region メソッド
		
		/// <summary>
		/// オブジェクトの複製
		/// </summary>
		/// <returns></returns>
		public CommonIcon Clone()
		{
			// Each non-null member is copied through its own Clone, so the copy shares no Icon or
			// RegistrationType instance with this object; null members stay null.
			CommonIcon obj = new CommonIcon();

			// 登録種別
			if (this.m_RegistrationType != null)
				obj.RegistrationType = this.m_RegistrationType.Clone();

			// アイコン設定
			if (this.m_Icon != null)
				obj.Icon = this.m_Icon.Clone();

			return obj;
		}

		/// <summary>
		/// 引数に与えられたオブジェクトが等しいかどうかを判定する
		/// </summary>
		/// <param name="obj">引数に与えられたオブジェクト</param>
		/// <returns>
		/// trueは等しい、falseは等しくない
		/// </returns>
		public bool Equals(CommonIcon obj)
		{
			// 引数にnullが与えられたときは、以降の処理は行わずfalseを返す
			if (obj == null)
			{
				return false;
			}

			// 登録種別
			if ((this.m_RegistrationType == null && obj.RegistrationType != null) || (this.m_RegistrationType != null && obj.RegistrationType == null))
			{
				// Null on exactly one side counts as unequal. Null on both sides counts as equal
				// and moves on to the next member.
				return false;
			}
			if (this.m_RegistrationType != null && obj.RegistrationType != null)
			{
				if (!obj.RegistrationType.Equals(this.m_RegistrationType))
				{
					return false;
				}
			}							

			// アイコン設定
			if ((this.m_Icon == null && obj.Icon != null) || (this.m_Icon != null && obj.Icon == null))
			{
				return false;
			}
			if (this.m_Icon != null && obj.Icon != null)
			{
				// Non-null members are compared with the argument's Equals, and the first mismatch
				// ends the test.
				if (!obj.Icon.Equals(this.m_Icon))
				{
					return false;
				}
			}							

			return true;
		}
		#endregion

		#region プロパティ
		
		/// <summary>
		/// アイコン設定
		/// </summary>
		public Icon Icon
		{
			get { return m_Icon; }
			set { m_Icon = value; }
		}

		/// <summary>
		/// 登録種別
		/// </summary>
		public RegistrationType RegistrationType
		{
			get { return m_RegistrationType; }
			set { m_RegistrationType = value; }
		}
		#endregion
	}
}
