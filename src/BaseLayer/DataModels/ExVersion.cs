/*
 * Carries a Major and Minor pair from the base Version plus an optional ImplementVersion, set
 * through a constructor or the property. ToString prints the pair and adds the implement version
 * only when one is present.
 */
using System;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DataModels
{
	/// <summary>
	/// OpenAPIのバージョン情報クラスの定義クラス
	///
	/// @version 1.0.0
	/// </summary>
	public class ExVersion : Version
	{
		/// <summary>
		/// Null means no implement version; ToString then leaves out the ImplementVersion part.
		/// </summary>
		private ImplementVersion m_ImplementVersion;

		/// <summary>
		/// ExVersion仮想コンストラクタ
		/// </summary>
		public ExVersion()
		{
			Major = 0;
			Minor = 0;
			m_ImplementVersion = null;
		}

		/// <summary>
		/// ExVersion親View作成用コンストラクタ
		/// </summary>
		/// <param name="version">Versionを指定する</param>
		/// <param name="implementVersion">ImplementVersionを指定する</param>
		public ExVersion(Version version, ImplementVersion implementVersion)
		{
			// A null version keeps Major and Minor as the base constructor left them.
			if (version != null)
			{
				Major = version.Major;
				Minor = version.Minor;
			}
			if (implementVersion != null)
			{
				m_ImplementVersion = implementVersion;
			}
		}

		/// <summary>
		/// ExVersion通常コンストラクタ
		/// </summary>
		/// <param name="major">Majorを指定する</param>
		/// <param name="minor">Minorを指定する</param>
		/// <param name="implementVersion">ImplementVersionを指定する</param>
		public ExVersion(short major, short minor, ImplementVersion implementVersion)
		{
			Major = major;
			Minor = minor;
			// A null argument leaves the field at its default null, so the check changes nothing.
			if (implementVersion != null)
			{
				m_ImplementVersion = implementVersion;
			}
		}

		/// <summary>
		/// オブジェクトの文字列表現を返す
		/// </summary>
		/// <returns>このインスタンスを表す文字列</returns>
		public override string ToString()
		{
			// Example: Major 1, Minor 2 and no implement version give "Major=[1], Minor=[2]".
			string returnStr = "Major=[" + Major.ToString() + "], Minor=[" + Minor.ToString() + "]";
			if (m_ImplementVersion != null)
			{
				returnStr += ", ImplementVersion=[" + m_ImplementVersion.ToString() + "]";
			}
			return returnStr;
		}

		/// <summary>
		/// ImplementVersionを取得/設定する
		/// </summary>
		/// <value>ImplementVersion。</value>
		public ImplementVersion ImplementVersion
		{
			get { return m_ImplementVersion; }
			// Setting null removes the ImplementVersion section from ToString.
			set { m_ImplementVersion = value; }
		}
	}
}
