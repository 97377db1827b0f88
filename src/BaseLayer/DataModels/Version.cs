using System;

namespace DRADEVIO.OpenAPISDK.BaseLayer.DataModels
{
	/// <summary>
	/// バージョン情報(Major/Minor)の定義クラス
	///
	/// @version 1.0.0
	/// </summary>
	public class Version
	{
		private short m_Major;

		private short m_Minor;

		/// <summary>
		/// Majorを取得/設定する
		/// </summary>
		public short Major
		{
			get { return m_Major; }
			set { m_Major = value; }
		}

		/// <summary>
		/// Minorを取得/設定する
		/// </summary>
		public short Minor
		{
			get { return m_Minor; }
			set { m_Minor = value; }
		}

		/// <summary>
		/// オブジェクトの文字列表現を返す
		/// </summary>
		/// <returns>このインスタンスを表す文字列</returns>
		public override string ToString()
		{
			// For example, Major 1 and Minor 2 give "Major=[1], Minor=[2]".
			// FunctionVersion.ToStringFull embeds this text.
			return "Major=[" + m_Major.ToString() + "], Minor=[" + m_Minor.ToString() + "]";
		}
	}
}
