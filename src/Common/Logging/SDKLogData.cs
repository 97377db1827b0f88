/*
 * Builds one tab-separated log line from a level code, a library name, an address string and a
 * LogDetails object. The constructor stores these and turns the numeric level into a one-letter
 * code, and ToString puts the current local time in front when the line is written.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
  /// <summary>
  /// ログデータを作成する SDKログデータクラス です。
  /// </summary>
  internal class SDKLogData
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SDKLogData(int outputType,string libraryName,string address,
      LogDetails detail)
    {
      // The level is turned into its letter once, here, so every later ToString reuses the stored
      // string.
      this.m_OutputType = ConvertTypeSeting(outputType);
      this.m_LibraryName = libraryName;
      this.m_Address = address;
      this.m_LogDetails = detail;
    }
    /// <summary>
    /// outputTypeのタイプを文字列に変換します。
    /// </summary>
    /// <param name="outputType">出力する履歴のレベル：int型</param>
    /// <returns>出力する履歴のレベルの文字列</returns>
    private String ConvertTypeSeting(int outputType)
    {
      string log = "";
      // Levels 0 and 2 to 8 map to single letters, for example 4 gives "E"; level 1 and any value
      // outside 0 to 8 give an empty string, which leaves that column blank.
      switch(outputType)
      {
        case 0:
          return "O";
        case 1:
          return log;
        case 2:
          return "M";
        case 3:
          return "F";
        case 4:
          return "E";
        case 5:
          return "W";
        case 6:
          return "I";
        case 7:
          return "D";
        case 8:
          return "T";
        default:
          return log;
      }
    }
    /// <summary>
    /// ログファイルに出力する文字列の作成メソッドです。
    /// </summary>
    /// <returns>ログファイルに出力する文字列</returns>
    public override string ToString()
    {
      // The timestamp is taken when the line is formatted, not at construction, so a line built
      // earlier and written later carries the write time.
      StringBuilder buf =
        new StringBuilder(
          DateTime.Now.ToString("yyyy/MM/dd_HH:mm:ss:ffff"));
      buf.Append("\t");
      buf.Append(m_OutputType);
      buf.Append("\t");
      buf.Append(m_LibraryName);
      buf.Append("\t");
      buf.Append(m_Address);
      buf.Append("\t");
      buf.Append(m_LogDetails.ToString());
      return buf.ToString();
    }
    /// <summary>
    /// ログ出力のレベル
    /// </summary>
    private String m_OutputType;
    /// <summary>
    /// ログ出力のアセンブリ名
    /// </summary>
    private String m_LibraryName;
    /// <summary>
    /// ログ出力メソッドのクラス名を含む文字列
    /// </summary>
    private String m_Address;
    /// <summary>
    /// ログ出力する内容
    /// </summary>
    private LogDetails m_LogDetails;
  }
}
