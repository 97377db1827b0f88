namespace DRADEVIO.OpenAPISDK.BaseLayer.DataModels
{
	/// <summary>
	/// OpenAPIの実装バージョン情報の定義クラス
	///
	/// @version 1.0.0
	/// </summary>
	public class ImplementVersion
	{
		private string m_Core;

		private string m_DeviceCustomize;

		/// <summary>
		/// Coreを取得/設定する
		/// </summary>
		public string Core
		{
			get { return m_Core; }
			set { m_Core = value; }
		}

		/// <summary>
		/// DeviceCustomizeを取得/設定する
		/// </summary>
		public string DeviceCustomize
		{
			get { return m_DeviceCustomize; }
			set { m_DeviceCustomize = value; }
		}

		/// <summary>
		/// オブジェクトの文字列表現を返す
		/// </summary>
		/// <returns>このインスタンスを表す文字列</returns>
		public override string ToString()
		{
			// Null fields print as empty brackets (a null Core gives "Core=[]"), so null and an
			// empty string look the same here.
			return "Core=[" + m_Core + "], DeviceCustomize=[" + m_DeviceCustomize + "]";
		}
	}
}
