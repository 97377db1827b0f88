/*
 * Carries log output settings: a folder string, an output type and a maximum size. Clone copies
 * all three, and Equals compares all three.
 */
namespace DRADEVIO.OpenAPISDK.TrimmedMessageLibrary.IF.CommonLibrarySettingNS
{
	public class LogInfo
	{

		//<summary>
		// [ＩＭ結果 → Ｉ／Ｆ]
		//通知先を指定　PCALOG（PCA唯一で指定されたパスに対し出力する） ・ コンソール ・ ログ領域
		//</summary>
		private string m_OutputFolder;
		//<summary>
		// [ＩＭ結果 → Ｉ／Ｆ]
		//通知データ有効サイズ　指定した通知データ型のデータ部の有効サイズ　EventInfo++(0x4000080)
		//上記サイズのログファイルへログデータを通知する
		//</summary>
		private int m_MaxSize = 10;
		//<summary>
		// [ＩＭ結果 → Ｉ／Ｆ]
		//Type
		//通知先を指定　PCALOG（PCA唯一で指定されたパスに対し出力する） ・ コンソール ・ ログ領域と対応している
		//</summary>
		private int m_OutputType;
		
		public LogInfo Clone()
		{
			LogInfo model = new LogInfo();
			model.OutputType = m_OutputType;
			model.OutputFolder = m_OutputFolder;
			model.MaxSize = m_MaxSize;
			return model;
		}
		
	    /// <summary>
	    /// OutputType and MaxSize compare as plain ints, and OutputFolder treats null as equal only
	    /// to null. MaxSize 10 against 20 returns false even when type and folder match.
	    /// </summary>
	    public bool Equals(LogInfo obj)
        {
            if ((obj == null))
            {
                return false;
            }
            if (obj.OutputType.Equals(m_OutputType) == false)
            {
                return false;
            }
            if ((m_OutputFolder == null) && (obj.OutputFolder != null) || (m_OutputFolder != null) && (obj.OutputFolder == null))
            {
                return false;
            }
            if ((m_OutputFolder != null) && (obj.OutputFolder != null) && !(obj.OutputFolder.Equals(m_OutputFolder)))
            {
                return false;
            }
            if (obj.MaxSize.Equals(m_MaxSize) == false)
            {
                return false;
            }
            return true;
        }

		
		/// <summary>
		/// Starts at 10 on a new instance, while OutputType starts at 0 and OutputFolder at null.
		/// </summary>
		public int MaxSize
		{
			get
			{
				return m_MaxSize;
			}
			set
			{
				m_MaxSize = value;
			}
		}
		
		public string OutputFolder
		{
			get
			{
				return m_OutputFolder;
			}
			set
			{
				m_OutputFolder = value;
			}
		}
		
		public int OutputType
		{
			get
			{
				return m_OutputType;
			}
			set
			{
				m_OutputType = value;
			}
		}
	}
}
