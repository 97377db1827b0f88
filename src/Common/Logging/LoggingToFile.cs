/*
 * Writes log entries to per-address daily files without making callers wait for disk I/O. Each
 * level method checks m_Level, wraps its arguments and the current time in a LogData, puts it on a
 * synchronized queue and pulses syncObject. A background thread started by the constructor drains
 * that queue in order and appends each entry to a file named by date inside a folder for the
 * address under BaseFolder. OpenAPIMessage instead writes the raw header, body and MIME text to
 * separate files on the caller's thread and then queues a short summary entry. The finalizer sets
 * m_Stop and pulses so the worker loop can end.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
	/// <summary>
	/// OpenAPI用クライアントのログファイルにロギングするクラス。
	///
	/// @version 1.0.0
	/// </summary>
	public class LoggingToFile : LoggingAbstract
	{
		#region フィールド
		private Thread m_LogWriteThread;
		/// <summary>
		/// Shared by every producer thread and the worker; Queue.Synchronized makes each single
		/// call thread-safe, while syncObject serves only the wait and pulse handshake.
		/// </summary>
		private Queue m_JobQueue = Queue.Synchronized(new Queue());
		private string m_BaseFolder = "";
		private readonly object syncObject = new object();
		private bool m_Stop = false;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// デフォルトコンストラクタ。
		/// </summary>
		public LoggingToFile()
		{
			m_LogWriteThread = new Thread(new ThreadStart(LogWriteThread));
			// As a background thread it does not keep the process alive, so entries still queued
			// when the process exits are not written.
			m_LogWriteThread.IsBackground = true;
			m_LogWriteThread.Start();
		}
		#endregion

		#region Logging メソッド
		/// <summary>
		/// デバッグレベルのログを出力する。
		/// </summary>
		/// <param name="ipaddr">IPアドレス。</param>
		/// <param name="comment">説明コメント。</param>
		/// <param name="exception">例外クラス。</param>
		public override void Debug(String ipaddr, String comment, Exception exception)
		{
			// An entry is queued only when the configured m_Level is at or above its level; the
			// other level methods follow the same pattern.
			if (m_Level >= Level.Debug)
			{
				LogData log = new LogData(Level.Debug, ipaddr, comment, exception, DateTime.Now);
    			m_JobQueue.Enqueue(log);
				// Pulse must be called while holding syncObject, and the worker checks the count
				// under that same lock before it waits, so a pulse sent after an enqueue is never
				// lost.
				lock(syncObject) { Monitor.Pulse(syncObject); }
			}
		}

		/// <summary>
		/// エラーレベルのログを出力する。
		/// </summary>
		/// <param name="ipaddr">IPアドレス。</param>
		/// <param name="comment">説明コメント。</param>
		/// <param name="exception">例外クラス。</param>
		public override void Error(String ipaddr, String comment, Exception exception)
		{
			if (m_Level >= Level.Error)
			{
				LogData log = new LogData(Level.Error, ipaddr, comment, exception, DateTime.Now);
    			m_JobQueue.Enqueue(log);
				lock(syncObject) { Monitor.Pulse(syncObject); }
			}
		}

		/// <summary>
		/// 致命エラーレベルのログを出力する。
		/// </summary>
		/// <param name="ipaddr">IPアドレス。</param>
		/// <param name="comment">説明コメント。</param>
		/// <param name="exception">例外クラス。</param>
		public override void Fatal(String ipaddr, String comment, Exception exception)
		{
			if (m_Level >= Level.Fatal)
			{
				LogData log = new LogData(Level.Fatal, ipaddr, comment, exception, DateTime.Now);
    			m_JobQueue.Enqueue(log);
				lock(syncObject) { Monitor.Pulse(syncObject); }
			}
		}

		// Destructor
		~LoggingToFile()
		{
			m_Stop = true;
			lock(syncObject) { Monitor.Pulse(syncObject); }
		}

		private String GetLogDirectory(String ipaddr)
		{
			// Creates BaseFolder if it is absent; the address subfolder is created by the callers.
			if (!Directory.Exists(m_BaseFolder))
			{
				// ログの出力先ディレクトリが作成されていなければ作成する。
				Directory.CreateDirectory(m_BaseFolder);
			}
			 
			StringBuilder logPath = new StringBuilder();
			logPath.Append(m_BaseFolder);
			logPath.Append(Path.DirectorySeparatorChar);
			if (ipaddr != null)
			{
				// On Linux and macOS the address is used as it is; elsewhere each colon becomes a
				// semicolon, since Windows paths cannot contain colons, e.g. "fe80::1" becomes
				// "fe80;;1".
				if(OperatingSystemCheck.GetOS() == OperatingSystemCheck.EnumOperatingSystem.Linux ||
				   OperatingSystemCheck.GetOS() == OperatingSystemCheck.EnumOperatingSystem.Darwin)
				{
					// OS名がLinux/MacOSの場合
					logPath.Append(ipaddr);
				} else
				{
					logPath.Append(ipaddr.Replace(":", ";"));
				}
			} else
			{
				// Entries without an address all share the one folder named here.
				logPath.Append("unkown");
			}
			return logPath.ToString();
		}

		/// <summary>
		/// 情報レベルのログを出力する。
		/// </summary>
		/// <param name="ipaddr">IPアドレス。</param>
		/// <param name="comment">説明コメント。</param>
		/// <param name="exception">例外クラス。</param>
		public override void Info(String ipaddr, String comment, Exception exception)
		{
			if (m_Level >= Level.Info)
			{
				LogData log = new LogData(Level.Info, ipaddr, comment, exception, DateTime.Now);
    			m_JobQueue.Enqueue(log);
				lock(syncObject) { Monitor.Pulse(syncObject); }
			}
		}

		private static String LevelToString(Level l)
		{
			// NoLog and any value outside the listed cases keep "?"; each other level maps to the
			// one character written after the timestamp.
			String result = "?";
			switch (l)
			{
				case Level.NoLog:
					break;
				case Level.OpenAPIMessage:
					result = "M";
					break;
				case Level.Fatal:
					result = "F";
					break;
				case Level.Error:
					result = "E";
					break;
				case Level.Warn:
					result = "W";
					break;
				case Level.Info:
					result = "I";
					break;
				case Level.Debug:
					result = "D";
					break;
				case Level.Trace:
					result = "T";
					break;
				case Level.Operational:
					result = "0";
					break;
				default:
					// 未初期化の場合等
					break;
			}
			return result;
		}

		private void LogWriteThread()
		{
			while (!m_Stop)
			{
				while (m_JobQueue.Count > 0)
				{
					// Peek leaves the entry queued while it is being written, and it is removed
					// after success or, in the catch, after failure, so an entry that cannot be
					// written is dropped instead of retried forever.
					LogData log = (LogData)m_JobQueue.Peek();
					try
					{
						// A line is the time of day, a space, the level letter and then the
						// comment with no separator, e.g. "09:05:03:120 Econnect failed".
						StringBuilder str = new StringBuilder(log.now.ToString("HH:mm:ss:fff"));
						str.Append(" ");
						str.Append(LevelToString(log.level));
						if (log.comment != null)
						{
							str.Append(log.comment);
						}
						
						String exceptionStr = null;
						if (log.exception != null)
						{
							exceptionStr = log.exception.ToString();
							if (log.exception.StackTrace != null && log.exception.StackTrace.Length > 0)
							{
								exceptionStr += "\r\n " + log.exception.StackTrace;
							}
							// Each inner-exception marker starts a new line, and since "^" without
							// the Multiline option matches only the start of the string, only the
							// first line gets a leading space; a line break closes the block.
							Regex regex = new Regex(" ---> ");
							exceptionStr = regex.Replace(exceptionStr, "\r\n ---> ");
							regex = new Regex("^");
							exceptionStr = regex.Replace(exceptionStr, " ") + "\r\n";
						}
						String logDir = GetLogDirectory(log.ipaddr);
						if (!Directory.Exists(logDir))
						{
							Directory.CreateDirectory(logDir);
						}

						StringBuilder logPath = new StringBuilder();
						logPath.Append(logDir);
						logPath.Append(Path.DirectorySeparatorChar);
						// The file name comes from the entry's own timestamp, so an entry logged
						// just before midnight goes to that day's file even if it is written after
						// midnight.
						logPath.Append(log.now.ToString("yyyyMMdd"));
						logPath.Append(".log");
						using (StreamWriter sw = File.AppendText(logPath.ToString()))
						{
							sw.WriteLine(str.ToString());
							if (exceptionStr != null)
							{
								sw.Write(exceptionStr);
							}
						}
						m_JobQueue.Dequeue();
					}
					// ログ書き込み関連の例外処理
					catch (Exception e)
					{
						// Write failures are reported only to the console, never to the log files.
						Console.WriteLine("LogWriteThread Cannot write log. : {0}", e.ToString());
						m_JobQueue.Dequeue();
					}
				}

				lock(syncObject)
				{
					// The count is checked again under the lock so a late entry is not slept on,
					// and m_Stop is checked so a finalizer pulse that arrived earlier does not
					// leave the thread waiting.
					if (m_JobQueue.Count == 0 && !m_Stop)
					{
						Monitor.Wait(syncObject);
					}
				}
			}
		}

		/// <summary>
		/// <see cref="DRADEVIO.OpenAPISDK.Common.Logging.ILogging.OpenAPIMessage"/>を実装する。
		/// </summary>
		public override void OpenAPIMessage(String ipaddr, String comment, String msgname, WebHeaderCollection header, String body, String mime)
		{
			// Runs on the caller's thread, and it writes the message files whatever m_Level is;
			// only the summary entry depends on the level.
			try
			{
				StringBuilder openAPIMessage = new StringBuilder();
				openAPIMessage.Append(GetLogDirectory(ipaddr));
				openAPIMessage.Append(Path.DirectorySeparatorChar);
				openAPIMessage.Append("msg");

				String logDir = openAPIMessage.ToString();
				if (!Directory.Exists(logDir))
				{
					Directory.CreateDirectory(logDir);
				}
				Thread.Sleep(1);
				TimeSpan timeOfDay = DateTime.Now - DateTime.Today;
				// Ticks count 100 ns, so dividing by 100000 gives hundredths of a second since
				// midnight, padded to seven digits; e.g. 12:00:00.00 is 432000000000 ticks and
				// gives "4320000", and the largest value in a day, 8639999, still fits.
				String fileDate = (timeOfDay.Ticks/100000).ToString("0000000");
				StringBuilder output = new StringBuilder("");
				String message_name = "";
				if (comment != null)
				{
					output.Append(comment);
				}
				if (msgname != null)
				{
					message_name = msgname;
				}
				// Holding syncObject serializes stamp selection and file creation across callers;
				// this loop takes new stamps until neither the body name nor the MIME name is in
				// use.
				lock(syncObject)
				{
					// 同じ名前のbody/mimeファイルが既にあれば、上書きしないよう時刻を取り直す
					while (File.Exists(logDir + Path.DirectorySeparatorChar + fileDate + "_" + message_name + "_body.xml") ||
						   File.Exists(logDir + Path.DirectorySeparatorChar + fileDate + "_" + message_name + "_mime.txt"))
					{
						timeOfDay = DateTime.Now - DateTime.Today;
						fileDate = (timeOfDay.Ticks/100000).ToString("0000000");
					}
					if (header != null && header.Count > 0)
					{
						String FilePath_head = null;
						// The head name is checked on its own, and any new stamp taken here is
						// also used for the body and MIME names below.
						do
						{
							StringBuilder logpath = new StringBuilder(logDir);
							logpath.Append(Path.DirectorySeparatorChar);
							logpath.Append(fileDate);
							logpath.Append("_");
							logpath.Append(message_name);
							logpath.Append("_head.txt");
							if (File.Exists(logpath.ToString()))
							{
								timeOfDay = DateTime.Now - DateTime.Today;
								fileDate = (timeOfDay.Ticks/100000).ToString("0000000");
							}
							else
							{
								FilePath_head = fileDate + "_" + message_name + "_head.txt";
								break;
							}
						} while (true);
						using (StreamWriter sw = File.CreateText(logDir + Path.DirectorySeparatorChar + FilePath_head))
						{
							foreach (String key in header.Keys)
							{
								// Each header is written as one "key:value" line.
								sw.WriteLine(key + ":" + header[key]);
							}
						}
						// Each created file is added to the summary on its own indented line in
						// brackets, e.g. "[4320000_AppReq_head.txt]".
						output.Append("\r\n");
						output.Append("                [");
						output.Append(FilePath_head);
						output.Append("]");
					}
					if (body != null && body.Length > 0)
					{
						String FilePath_body = fileDate + "_" + message_name + "_body.xml";
						using (FileStream fs = File.Create(logDir + Path.DirectorySeparatorChar + FilePath_body))
						{
							BinaryWriter bw = new BinaryWriter(fs, Encoding.UTF8);
							// The body's UTF-8 bytes are written as they are, since
							// BinaryWriter.Write(byte[]) writes only the array and no length
							// prefix.
							Byte[] bodyBytes = new UTF8Encoding(true).GetBytes(body);
							bw.Write(bodyBytes);
							bw.Dispose();
						}
						output.Append("\r\n");
						output.Append("                [");
						output.Append(FilePath_body);
						output.Append("]");
					}
					if (mime != null && mime.Length > 0)
					{
						String FilePath_mime = fileDate + "_" + message_name + "_mime.txt";
						using (StreamWriter sw = File.CreateText(logDir + Path.DirectorySeparatorChar + FilePath_mime))
						{
							sw.WriteLine(mime);
						}
						output.Append("\r\n");
						output.Append("                [");
						output.Append(FilePath_mime);
						output.Append("]");
					}
					if (m_Level >= Level.OpenAPIMessage)
					{
						LogData log = new LogData(Level.OpenAPIMessage, ipaddr, output.ToString(), null, DateTime.Now);
						// The thread already holds syncObject, and Monitor allows it to enter that
						// lock again.
						lock(syncObject)
						{
							this.m_JobQueue.Enqueue(log);
							Monitor.Pulse(syncObject);
						}
					}
				}
			} catch (Exception exception){
				// A failure while writing message files becomes an Error entry for the same
				// address, which is still subject to the Error level check.
				this.Error(ipaddr, "Cannot write log.", exception);
			}
		}

		/// <summary>
		/// トレースレベルのログを出力する。
		/// </summary>
		/// <param name="ipaddr">IPアドレス。</param>
		/// <param name="comment">説明コメント。</param>
		/// <param name="exception">例外クラス。</param>
		public override void Trace(String ipaddr, String comment, Exception exception)
		{
			if (m_Level >= Level.Trace)
			{
				LogData log = new LogData(Level.Trace, ipaddr, comment, exception, DateTime.Now);
    			m_JobQueue.Enqueue(log);
				lock(syncObject) { Monitor.Pulse(syncObject); }
			}
		}

		/// <summary>
		/// 警告レベルのログを出力する。
		/// </summary>
		/// <param name="ipaddr">IPアドレス。</param>
		/// <param name="comment">説明コメント。</param>
		/// <param name="exception">例外クラス。</param>
		public override void Warn(String ipaddr, String comment, Exception exception)
		{
			if (m_Level >= Level.Warn)
			{
				LogData log = new LogData(Level.Warn, ipaddr, comment, exception, DateTime.Now);
    			m_JobQueue.Enqueue(log);
				lock(syncObject) { Monitor.Pulse(syncObject); }
			}
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// ログファイルの出力先を取得/設定する。
		/// </summary>
		public string BaseFolder
		{
			set
			{
				m_BaseFolder = value;
			}
			get
			{
				return m_BaseFolder;
			}
		}
		#endregion

		#region クラス
		/// <summary>
		/// Holds one call's data until the worker writes it; the timestamp is taken when the call
		/// is made, not when the entry is written.
		/// </summary>
		private class LogData
		{
			public String comment;
			public Exception exception;
			public String ipaddr;
			public Level level;
			public DateTime now;
			public LogData()
			{
				level = Level.NoLog;
				ipaddr = null;
				comment = null;
				exception = null;
			}

			public LogData(Level level, String ipaddr, String comment, Exception exception, DateTime now)
			{
				this.level = level;
				this.ipaddr = ipaddr;
				this.comment = comment;
				this.exception = exception;
				this.now = now;
			}
		}
		private enum EnumOperatingSystem
		{
			Unknown,
			Win32NT,
			WinCE,
			Win32Windows,
			Win32S,
			Linux,
			Darwin
		}
		#endregion
	}
}
