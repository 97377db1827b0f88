/*
 * Holds the common library settings, whose only content is a LogInfo, and provides a copy, a
 * null-aware comparison and XML conversion built on DataModelsBase.
 */
using System;
using DRADEVIO.OpenAPISDK.CommonLibrary.IF;
using DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.Common.Logging;
using DRADEVIO.OpenAPISDK.Common.SdkException;

namespace DRADEVIO.OpenAPISDK.TrimmedSequenceCommonLibrary.IF.CommonLibrarySettingNS
{
	/// <summary>
	/// 機能設定情報を管理するクラス。
	///
	/// @version 1.0.0
	/// </summary>
	public class CommonLibrarySetting : DataModelsBase
	{

		#region 変数
		private LogInfo m_LogInfo;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// CommonLibrarySetting 規定値初期化
		/// </summary>
		public CommonLibrarySetting()
		{
		}
		#endregion

		#region メソッド


		/// <summary>
		/// CommonLibrarySetting コピーを作成
		/// </summary>
		/// <returns>コピーされたインスタンス</returns>
		public CommonLibrarySetting Clone()
		{
			CommonLibrarySetting clone = new CommonLibrarySetting();
			// The copy gets the result of LogInfo's own Clone instead of the same reference; a
			// null LogInfo stays null.
			if (m_LogInfo != null)
			{
				clone.LogInfo = m_LogInfo.Clone();
			}
			return clone;
		}

		/// <summary>
		/// CommonLibrarySetting オブジェクトの比較を行う
		/// </summary>
		/// <param name="obj">比較対象</param>
		/// <returns>同一ならtrue</returns>
		public bool Equals(CommonLibrarySetting obj)
		{
			if (obj == null)
			{
				return false;
			}

			// Two settings without a LogInfo are equal, and one missing makes them differ;
			// otherwise LogInfo's Equals decides.
			if ((m_LogInfo == null && obj.LogInfo != null) || (m_LogInfo != null && obj.LogInfo == null))
			{
				return false;
			}
			if (m_LogInfo != null && obj.LogInfo != null && !obj.LogInfo.Equals(m_LogInfo))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// CommonLibrarySetting デシリアライズを行う
		/// </summary>
		/// <param name="s">デシリアライズにするXML文字列</param>
		/// <returns>デシリアライズされたインスタンス</returns>
		public CommonLibrarySetting XmlDeserialize(string s)
		{
			// The base result is cast to this type, and the cast throws InvalidCastException if
			// the base returns any other type.
			return (CommonLibrarySetting)base.XmlDeserialize(s);
		}

		/// <summary>
		/// CommonLibrarySetting シリアライズを行う
		/// </summary>
		/// <returns>シリアライズしたXML文字列</returns>
		public string XmlSerialize()
		{
			return base.XmlSerialize();
		}

		#endregion

		#region プロパティ
		/// <summary>
		/// LogInfoを取得/設定する
		/// </summary>
		public LogInfo LogInfo
		{
			get { return m_LogInfo; }
			set { m_LogInfo = value; }
		}
		#endregion
	}
}
