/*
 * Formats SDK log records for each severity and passes them to an SDKWriter, which writes them on
 * its own thread. The public constructor turns an integer output type into a Level. Only when that
 * level is not NoLog does it get a writer from SDKWriterManager and write a startup record with
 * the assembly name and version. Each severity method writes only when m_Level passes that
 * method's check. It replaces null text with empty strings, wraps the text in a details object
 * inside SDKLogData and queues its string form. Failures while writing are caught in the method:
 * most are reported through Error, and Error reports its own to ErrorWriter.
 */
using System;
using System.Net;
using System.Reflection;

using DRADEVIO.OpenAPISDK.Common.Util;
using DRADEVIO.OpenAPISDK.Common.SdkException;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{

    /// <summary>
    /// LoggingAbstractを継承し、niceLogに合わせた編集と、SDKWriteの生成を行う。
    /// </summary>
    public class Logger : LoggingAbstract
    {

        /// <summary>BaseLayer名</summary>
        private const string BASELAYER_NAME = "SDKBaseLibrary";

        /// <summary>ホストIPアドレス</summary>
        private string m_HostIPAddress;
        /// <summary>ホストポート番号</summary>
        private int m_HostPort;
        /// <summary>OpenAPISDK.logへの書き込みを行う、SDKWriterオブジェクト</summary>
        protected SDKWriter m_SDKWriter;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Logger()
        {
            // Stays null when the chosen level is NoLog, because the public constructor only gets
            // a writer for other levels.
            m_SDKWriter = null;
            // The host address is looked up once here and can be overwritten later through
            // HostIPAddress; the port starts at 0 until HostPort is set.
            m_HostIPAddress = DnsUtil.GetHostIPAddress();
            m_HostPort = 0;
            // NoLog is only the starting value; the public constructor replaces it after this
            // chained constructor has run.
            m_Level = Level.NoLog;
        }

        /// <summary>
        /// コンストラクタ（フォルダ指定のみ）
        /// </summary>
        /// <param name="folderPath">出力したOpenAPISDK.logのあるフォルダ</param>
		/// <param name="outputType">出力すログのレベル</param>
		public Logger(string folderPath, int outputType) : this(folderPath, outputType, 10)
		{
		}

		/// <summary>
        /// コンストラクタ（フォルダ指定＋1ファイルの最大サイズ指定）
        /// </summary>
        /// <param name="folderPath">出力したOpenAPISDK.logのあるフォルダ</param>
		/// <param name="outputType">出力するログのレベル</param>
		/// <param name="maxSize">出力するログの大スサイズ</param>
		public Logger(string folderPath, int outputType, long maxSize) : this()
		{
			// Example: outputType 7 gives Level.Debug. An outputType of 1, or any value outside 0
			// to 8 such as 9 or -1, gives NoLog, and then no writer is created.
			m_Level = ConvertLevel(outputType);
			if (m_Level != Level.NoLog)
			{
				// SDKWriterを生成する。ログを設定した場合にのみ
				m_SDKWriter = SDKWriterManager.GetSDKWriter(folderPath, maxSize);
                // The startup record carries the executing assembly's name and version. It goes
                // through Operational, which writes only when the level is exactly Operational,
                // that is, when outputType is 0.
                AssemblyName asm = System.Reflection.Assembly.GetExecutingAssembly().GetName();
				Operational("127.0.0.1", asm.Name + "dll,AssemblyVersion=" + asm.Version);
			}
		}

		/// <summary>
		/// Maps the integer setting to a Level: 0 is Operational and 1 is NoLog. Then 2 to 8 are
		/// OpenAPIMessage, Fatal, Error, Warn, Info, Debug and Trace in that order. Any other value
		/// falls through to the NoLog default.
		/// </summary>
		private Level ConvertLevel(int outputType)
		{
			Level level = Level.NoLog;
			switch (outputType)
			{
				case 0:
					return Level.Operational;
				case 1:
					return Level.NoLog;
			}
			switch (outputType)
			{
				case 2:
					return Level.OpenAPIMessage;
				case 3:
					return Level.Fatal;
				case 4:
					return Level.Error;
				case 5:
					return Level.Warn;
				case 6:
					return Level.Info;
				case 7:
					return Level.Debug;
				case 8:
					return Level.Trace;
			}
			// Reached only for values that neither switch matched.
			return level;
		}

		// ------------------------------ 以下はabstractの実装 ------------------------------

        /// <summary>
        /// Debugデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。　　
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="comment">ログ中のComment項目に出力する文字列</param>
        /// <param name="exception">Exceptionオブジェクト</param>
        public override void Debug(string ipaddr, string comment, System.Exception exception)
        {
			// The check compares the underlying enum values, so a Debug record is written when
			// m_Level is Debug or any level with a higher value; the other severity methods follow
			// the same pattern.
			try
			{
				if (this.m_Level >= Level.Debug)
				{
					// Null address and comment become empty strings so the record never holds null
					// text fields; the exception is passed on as is, even when it is null.
					if (ipaddr == null) ipaddr = "";
					if (comment == null) comment = "";

					SDKLogData ld = new SDKLogData((int)Level.Debug, BASELAYER_NAME, ipaddr,
									new DefaultDetails(comment, exception));
					m_SDKWriter.WriteLine(ld.ToString());
				}
			}
			catch (Exception e)
			{
				// A failed write is reported through Error with the original exception. Error
				// sends its own failures to ErrorWriter, so this cannot loop back into Debug.
				this.Error(ipaddr, "Cannot write log.", e);
			}
        }

        /// <summary>
        /// Errorデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。　　
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="comment">ログ中のComment項目に出力する文字列</param>
        /// <param name="exception">Exceptionオブジェクト</param>
        public override void Error(string ipaddr, string comment, System.Exception exception)
        {
			try
			{
				if (this.m_Level >= Level.Error)
				{
					if (ipaddr == null) ipaddr = "";
					if (comment == null) comment = "";

					SDKLogData ld = new SDKLogData((int)Level.Error, BASELAYER_NAME, ipaddr,
									new DefaultDetails(comment, exception));
					m_SDKWriter.WriteLine(ld.ToString());
				}
			}
			catch (Exception e)
			{
				// Error cannot report its own failure through itself without recursing, so it
				// writes straight to ErrorWriter with no message name.
				ErrorWriter.WriteLine(ipaddr, null, e);
			}
        }

        /// <summary>
        /// Fatalデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。　　
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="comment">ログ中のComment項目に出力する文字列</param>
        /// <param name="exception">Exceptionオブジェクト</param>
        public override void Fatal(string ipaddr, string comment, System.Exception exception)
        {
			try
			{
				if (this.m_Level >= Level.Fatal)
				{
					if (ipaddr == null) ipaddr = "";
					if (comment == null) comment = "";

					SDKLogData ld = new SDKLogData((int)Level.Fatal, BASELAYER_NAME, ipaddr,
									new DefaultDetails(comment, exception));
					m_SDKWriter.WriteLine(ld.ToString());
				}
			}
			catch (Exception e)
			{
				// Fatal records follow the same path as Debug, including reporting write failures
				// through Error.
				this.Error(ipaddr, "Cannot write log.", e);
			}
        }

        /// <summary>
        /// Infoデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。　　
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="comment">ログ中のComment項目に出力する文字列</param>
        /// <param name="exception">Exceptionオブジェクト</param>
        public override void Info(string ipaddr, string comment, System.Exception exception)
        {
			try
			{
				if (this.m_Level >= Level.Info)
				{
					if (ipaddr == null) ipaddr = "";
					if (comment == null) comment = "";

					SDKLogData ld = new SDKLogData((int)Level.Info, BASELAYER_NAME, ipaddr,
									new DefaultDetails(comment, exception));
					m_SDKWriter.WriteLine(ld.ToString());
				}
			}
			catch (Exception e)
			{
				this.Error(ipaddr, "Cannot write log.", e);
			}
        }

        /// <summary>
        /// OpenAPIMessageデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="comment">ログ中のComment項目に出力する文字列</param>
		/// <param name="msgname">出力するメッセージ名(OpenAPIのコマンド名)</param>
        /// <param name="header">出力するヘッダ情報(WebHeaderCollection)</param>
        /// <param name="body">出力するボディ</param>
        /// <param name="mime">出力するmimeオブジェクト</param>
        public override void OpenAPIMessage(string ipaddr, string comment, System.String msgname, WebHeaderCollection header, String body, String mime)
        {
			try
			{
				// Only the message name and body are put into the record, so these and the address
				// are the values defaulted from null.
				if (this.m_Level >= Level.OpenAPIMessage)
				{
					if (ipaddr == null) ipaddr = "";
					if (msgname == null) msgname = "";
					if (body == null) body = "";

					SDKLogData ld = new SDKLogData((int)Level.OpenAPIMessage, BASELAYER_NAME, ipaddr,
									new OpenAPIMessageDetails(msgname, body));
					m_SDKWriter.WriteLine(ld.ToString());
				}
			}
			catch (Exception e)
			{
				this.Error(ipaddr, "Cannot write log.", e);
			}
        }

        /// <summary>
        /// Operatinalデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="comment">ログ中のComment項目に出力する文字列</param>
        public override void Operational(string ipaddr, string comment)
        {
			try
			{
				// Uses equality, not >=, so operational records appear only when the level is
				// exactly Operational and are skipped at every other level.
				if (this.m_Level == Level.Operational)
				{
					if (ipaddr == null) ipaddr = "";
					if (comment == null) comment = "";

					SDKLogData ld = new SDKLogData((int)Level.Operational, BASELAYER_NAME, ipaddr,
									new OpenAPIMessageDetails(comment, null));
					m_SDKWriter.WriteLine(ld.ToString());
				}
			}
			catch (Exception e)
			{
				this.Error(ipaddr, "Cannot write log.", e);
			}
        }

        /// <summary>
        /// Operatinalデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="messageName">出力するメッセージ名</param>
        /// <param name="exception">Exceptionオブジェクト</param>
        public override void Operational(string ipaddr, string messageName, System.Exception exception)
        {
			try
			{
				if (this.m_Level == Level.Operational)
				{
					// Unlike the other overload, this one does not use SDKWriter. It passes the
					// address, message name and exception straight to ErrorWriter.
					ErrorWriter.WriteLine(ipaddr, messageName, exception);
				}
			}
			catch (Exception e)
			{
				this.Error(ipaddr, "Cannot write log.", e);
			}
        }

        /// <summary>
        /// Traceデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。　　
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="comment">ログ中のComment項目に出力する文字列</param>
        /// <param name="exception">Exceptionオブジェクト</param>
        public override void Trace(string ipaddr, string comment, System.Exception exception)
        {
			try
			{
				if (this.m_Level >= Level.Trace)
				{
					if (ipaddr == null) ipaddr = "";
					if (comment == null) comment = "";

					SDKLogData ld = new SDKLogData((int)Level.Trace, BASELAYER_NAME, ipaddr,
									new DefaultDetails(comment, exception));
					m_SDKWriter.WriteLine(ld.ToString());
				}
			}
			catch (Exception e)
			{
				this.Error(ipaddr, "Cannot write log.", e);
			}
        }

        /// <summary>
        /// Warnデータを含んだ形でのOpenAPISDK.logファイルへの書き込みを行う。　　
        /// </summary>
        /// <param name="ipaddr">相手となるMFPのIPAddress</param>
        /// <param name="comment">ログ中のComment項目に出力する文字列</param>
        /// <param name="exception">Exceptionオブジェクト</param>
        public override void Warn(string ipaddr, string comment, System.Exception exception)
        {
			try
			{
				if (this.m_Level >= Level.Warn)
				{
					if (ipaddr == null) ipaddr = "";
					if (comment == null) comment = "";

					SDKLogData ld = new SDKLogData((int)Level.Warn, BASELAYER_NAME, ipaddr,
									new DefaultDetails(comment, exception));
					m_SDKWriter.WriteLine(ld.ToString());
				}
			}
			catch (Exception e)
			{
				this.Error(ipaddr, "Cannot write log.", e);
			}
        }

        // ------------------------------
        // プロパティの定義
        // ------------------------------
        public string HostIPAddress
        {
            get { return m_HostIPAddress; }
            set { m_HostIPAddress = value; }
        }

        public int HostPort
        {
            get { return m_HostPort; }
            set { m_HostPort = value; }
        }
    }
}
