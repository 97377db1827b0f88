/*
 * Holds one operator authentication key for the extended setting request, with a copy and a value
 * comparison.
 */
using System;
using DRADEVIO.OpenAPISDK.Common.Logging;

namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.AppReqExtSetCustomApplicationSettingNS
{
	/// <summary>
	/// 拡張設置パラメーターのオペレーター情報のデータモデルクラス
	///
	/// @version 1.0.0
	/// </summary>
	public class OperatorInfo
	{
		private string m_AuthKey;
		
		/// <summary>
		/// コピーを作成する
		/// </summary>
		/// <returns>コピーされたインスタンス</returns>
		public OperatorInfo Clone()
		{
			OperatorInfo clone = new OperatorInfo();
			clone.AuthKey = m_AuthKey;
			return clone;
		}

		/// <summary>
		/// オブジェクトの比較を行う
		/// </summary>
		/// <param name="obj">比較対象</param>
		/// <returns>同一ならtrue</returns>
		public bool Equals(OperatorInfo obj)
		{
			// Two null keys count as equal, and a null key never equals a non-null one; otherwise
			// the two strings must match exactly under string.Equals.
			if (obj == null)
			{
				return false;
			}

			if ((m_AuthKey == null && obj.AuthKey != null) || (m_AuthKey != null && obj.AuthKey == null))
			{
				return false;
			}
			if (m_AuthKey != null && obj.AuthKey != null && !obj.AuthKey.Equals(m_AuthKey))
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// AuthKeyを取得/設定する
		/// </summary>
		/// <value>string</value>
		public string AuthKey
		{
			get { return m_AuthKey; }
			set { m_AuthKey = value; }
		}	
	}
}
