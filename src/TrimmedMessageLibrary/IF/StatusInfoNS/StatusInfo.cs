/*
 * Carries an overall status string and a list of error details, with copy, equality and typed XML
 * conversion built on DataModelsBase. Clone copies the string reference and clones the list when
 * there is one. Equals compares TotalStatus first, then ErrorInfoList, counting two nulls as equal
 * and one null as unequal.
 */
using System;



using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.CommonLibrary.Logging;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.StatusInfoNS
{
	public class StatusInfo : DataModelsBase
	{
		#region メンバー変数

		/// <summary>
		/// ステータス情報（ステータスコードの詳細）
		/// </summary>
		private ErrorInfoList m_ErrorInfoList;

		/// <summary>
		/// 総合ステータス情報
		/// </summary>
		private string m_TotalStatus;

		#endregion

		#region メソッド
		
		/// <summary>
		/// オブジェクトの複製
		/// </summary>
		/// <returns></returns>
		public StatusInfo Clone()
		{
			StatusInfo obj = new StatusInfo();

			// 総合ステータス情報
			obj.TotalStatus = this.m_TotalStatus;

			// ステータス情報（ステータスコードの詳細）
			if (this.m_ErrorInfoList != null)
				obj.ErrorInfoList = this.m_ErrorInfoList.Clone();

			return obj;
		}

		/// <summary>
		/// 引数に与えられたオブジェクトが等しいかどうかを判定する
		/// </summary>
		/// <param name="obj">引数に与えられたオブジェクト</param>
		/// <returns>
		/// trueは等しい、falseは等しくない
		/// </returns>
		public bool Equals(StatusInfo obj)
		{
			// 引数にnullが与えられたときは、以降の処理は行わずfalseを返す
			if (obj == null)
			{
				return false;
			}

			// 総合ステータス情報
			if ((this.m_TotalStatus == null && obj.TotalStatus != null) || (this.m_TotalStatus != null && obj.TotalStatus == null))
			{
				return false;
			}
			if (this.m_TotalStatus != null && obj.TotalStatus != null)
			{
				// Ordinal, case-sensitive comparison of the status text.
				if (!(obj.TotalStatus.Equals(this.m_TotalStatus)))
				{
					return false;
				}
			}							

			// ステータス情報（ステータスコードの詳細）
			if ((this.m_ErrorInfoList == null && obj.ErrorInfoList != null) || (this.m_ErrorInfoList != null && obj.ErrorInfoList == null))
			{
				return false;
			}
			if (this.m_ErrorInfoList != null && obj.ErrorInfoList != null)
			{
				// Whether two lists count as equal is decided by ErrorInfoList.Equals.
				if (!obj.ErrorInfoList.Equals(this.m_ErrorInfoList))
				{
					return false;
				}
			}							

			return true;
		}

		public new StatusInfo XmlDeserialize(string s)
		{
			// Casts the base result; a non-null object of another type makes the cast throw
			// InvalidCastException.
			return (StatusInfoNS.StatusInfo)base.XmlDeserialize(s);
		}

		public new String XmlSerialize()
		{
			return base.XmlSerialize();
		}
		#endregion

		#region プロパティ
		
		/// <summary>
		/// ステータス情報（ステータスコードの詳細）
		/// </summary>
		public ErrorInfoList ErrorInfoList
		{
			get { return m_ErrorInfoList; }
			set { m_ErrorInfoList = value; }
		}

		/// <summary>
		/// 総合ステータス情報
		/// </summary>
		public string TotalStatus
		{
			get { return m_TotalStatus; }
			set { m_TotalStatus = value; }
		}
		#endregion
	}
}
