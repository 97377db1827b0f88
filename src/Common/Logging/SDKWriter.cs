/*
 * Writes log lines to two alternating files in one folder, OpenAPISDK1.log and OpenAPISDK2.log,
 * using a single background thread. Callers add text with WriteLine, which queues it and pulses
 * syncObject. LogWriteThread drains the synchronized queue and gets the current StreamWriter from
 * GetOpenSDKWriter before each line. GetOpenSDKWriter opens the file, or switches to the other
 * one, under the same lock once the open stream grows past the size limit. An access-denied error
 * stops the thread, and lines passed to WriteLine after that are dropped.
 */
using System;
using System.Collections;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Text;



using DRADEVIO.OpenAPISDK.Common.SdkException;

namespace DRADEVIO.OpenAPISDK.Common.Logging
{
    /// <summary>  
    /// Loggerから書き込まれた内容をファイルに出力する。出力先ファイルが大きくなった場合にバックアップファイルを作成する。　　
    /// </summary>
    public class SDKWriter
    {
        private const string FILE1 = "OpenAPISDK1.log";
        private const string FILE2 = "OpenAPISDK2.log";

		/// <summary>ログライタスレッドが終了したかどうか</summary>
		private bool m_Stop = false;
		/// <summary>書き込み先のファイル名変更したかどうか</summary>
		private bool m_File2Active = false;
		/// <summary>最大ファイルサイズ（バイト。実際には指定したMB数にする）</summary>
		private long m_MaxSize;
		/// <summary>書き込み先フォルダのパス</summary>
		private string m_LogFolderPath;
		/// <summary>ラインタライタ</summary>
		private StreamWriter m_Writer;
		private System.Threading.Thread m_LogWriteThread;
		/// <summary>
		/// Synchronized wrapper, so caller threads can enqueue while the writer thread peeks and
		/// dequeues.
		/// </summary>
		private Queue m_JobQueue = Queue.Synchronized(new Queue());
		/// <summary>
		/// Guards opening and switching the file, and is the monitor used to wake the writer
		/// thread.
		/// </summary>
		private readonly Object syncObject = new object();

		public SDKWriter(string folderPath, long maxSize)
        {
            try
            {
                // A relative folder is resolved against the process's current directory.
                if (!Path.IsPathRooted(folderPath))
                {
                    m_LogFolderPath = Path.GetFullPath(folderPath);
                }
                else
                {
                    m_LogFolderPath = folderPath;
                }
                if (!Directory.Exists(m_LogFolderPath))
                {
                    Directory.CreateDirectory(m_LogFolderPath);
                }
                // Converts megabytes to bytes; for example, 10 gives 10 × 1024 × 1024 = 10485760.
                m_MaxSize = maxSize * 1024 * 1024;
            }
            catch (Exception ex)
            {
                // Setup errors are only printed; construction continues and the thread still
                // starts.
                Console.WriteLine("SDKWriter Error: It failed in making the SDK log file." + ex.Message);
            }
            if (m_LogWriteThread == null)
            {
				m_LogWriteThread = new Thread(new System.Threading.ThreadStart(LogWriteThread));
				m_LogWriteThread.Name = "OpenAPISDK LogWrite";
				// A background thread does not keep the process alive, so lines still queued when
				// the process exits may not be written.
				m_LogWriteThread.IsBackground = true;
				m_LogWriteThread.Start();
            }
        }

        /// <summary>
        /// StreamWriterオブジェクトを返却する。取得している間にフルになっている場合は
        /// バックアップファイルを生成する。
        /// </summary>
        /// <returns></returns>
		private StreamWriter GetOpenSDKWriter()
		{
            String path;

            lock (syncObject)
            {
                // First open picks a file by size. If file 1 is over the limit and file 2 is
                // missing or under it, the path is file 2 and it is appended to. If both are over,
                // the older of the two is deleted and reopened.
                if (m_Writer == null)
                {
                    path = this.m_LogFolderPath + Path.DirectorySeparatorChar + FILE1;
                    if (File.Exists(path))
                    {
                        FileInfo file1Info = new FileInfo(path);
                        if (file1Info.Length > this.m_MaxSize)
                        {
                            //ファイル1がいっぱい。ファイル2のサイズチェック。
                            path = this.m_LogFolderPath + Path.DirectorySeparatorChar + FILE2;
                            if (File.Exists(path))
                            {
                                FileInfo file2Info = new FileInfo(path);
                                if (file2Info.Length > this.m_MaxSize)
                                {
                                    //ファイル1/2がいっぱい。
                                    //どっちが最新かを調べて古い方を消し、そのファイルを指定する。
                                    if (file2Info.LastWriteTime > file1Info.LastWriteTime)
                                    {
                                        path = this.m_LogFolderPath + Path.DirectorySeparatorChar + FILE1;
                                    }
                                    else
                                    {
                                        path = this.m_LogFolderPath + Path.DirectorySeparatorChar + FILE2;
                                        m_File2Active = true;
                                    }
                                    File.Delete(path);
                                }
                            }
                        }
                    }
                    // Recomputed from the final path, so it also covers the file-2 cases that did
                    // not set the flag above.
                    m_File2Active = (path == this.m_LogFolderPath + Path.DirectorySeparatorChar + FILE2);
                    // Append mode keeps earlier lines. FileShare.ReadWrite lets others open the
                    // file while it is held, and AutoFlush writes each line through to the file at
                    // once.
                    m_Writer = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.Default);
                    m_Writer.AutoFlush = true;
                }
                else if (m_Writer.BaseStream.Length > this.m_MaxSize)
                {
                    // The size check runs before each write, so a file can go past the limit by
                    // the line that pushed it over.
                    m_Writer.Dispose();
                    m_Writer = null;

                    //バックアップファイルを作成する。
                    path = m_LogFolderPath + Path.DirectorySeparatorChar;
                    if (m_File2Active)
                    {
                        path += FILE1;
                        m_File2Active = false;
                    }
                    else
                    {
                        path += FILE2;
                        m_File2Active = true;
                    }
                    // FileMode.Create truncates the other file, discarding its earlier contents.
                    m_Writer = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite), Encoding.Default);
                    m_Writer.AutoFlush = true;

                }
            }
			return m_Writer;
		}

		/// <summary>キューに溜まったログをファイルに書き込むスレッド</summary>
		private void LogWriteThread()
		{
			while (!m_Stop)
			{
                while (m_JobQueue.Count > 0)
				{
					string line;
					// Peeks first and dequeues only after the write, so a line leaves the queue
					// only once it has been handled.
					line = (string)m_JobQueue.Peek();
					// Embedded newlines become spaces so each record stays on one line of the
					// file.
					line = line.Replace(Environment.NewLine, " ");

					try
					{
						this.GetOpenSDKWriter().WriteLine(line);
						m_JobQueue.Dequeue();
					}
					catch (UnauthorizedAccessException e)
					{
						System.Diagnostics.Trace.WriteLine("File Write Error:" + e.Message);
						ErrorWriter.WriteLine("LogThread", null, e);
						// Access denied is treated as permanent: the line stays queued, both loops
						// exit and the thread ends. WriteLine then stops accepting lines.
						m_Stop = true;
						break;
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.WriteLine("File Write Error:" + e.Message);
						// Any other error drops the line, so one failing write cannot block the
						// queue.
						m_JobQueue.Dequeue();
					}
				}
                lock (syncObject)
                {
                    // WriteLine must take this lock to pulse. A line queued after this count check
                    // can therefore only pulse once Wait has released the lock, so the wake-up is
                    // not lost.
                    if (m_JobQueue.Count == 0)
                    {
                        System.Threading.Monitor.Wait(syncObject);
                    }
                }
            }
		}

		// ------------------------------
		// メソッドの定義
		// ------------------------------
		/// <summary>
		/// 外部からの書き込みを受け付けるメソッド。（LogData用）
		/// </summary>
		/// <param name="message">出力したい文字列</param>
		public void WriteLine(string message)
		{
			// Once the writer thread has stopped, lines are dropped without notice.
			if (!m_Stop)
			{
				m_JobQueue.Enqueue(message);
                lock(syncObject)
                {
                    System.Threading.Monitor.Pulse(syncObject);
                }
            }
        }

		// ------------------------------
		// プロパティの定義
		// ------------------------------
		public string LogFolderPath
		{
			get { return m_LogFolderPath; }
			// Changing the folder does not move a file that is already open; it affects only paths
			// built at the next open or file switch.
			set { m_LogFolderPath = value; }
		}
	}
}
