using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Collections;
using System.Threading;
using DRADEVIO.OpenAPISDK.Common.Logging;

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Logging
{
	/// <summary>
	/// OpenAPISDK log writer
	/// </summary>
	public class SDKWriter : IDisposable
	{
		/// <summary>
		/// Log1 file name
		/// </summary>
		private const string FILE1 = "OpenAPISDK1.log";		//ログ1のファイル名

		/// <summary>
		/// Log2 file name
		/// </summary>
		private const string FILE2 = "OpenAPISDK2.log";		//ログ2のファイル名

		/// <summary>
		/// Job queue
		/// </summary>
		private Queue m_JobQueue = Queue.Synchronized( new Queue() );

		/// <summary>
		/// Lock object
		/// </summary>
		private readonly object syncObject = new Object();

		/// <summary>
		/// True: Write in log 2 file
		/// </summary>
		private bool m_File2Active;//true: Log2への書き込み

		/// <summary>
		/// Log folder path
		/// </summary>
		private string m_LogFolderPath;//ログフォルダのパス

		/// <summary>
		/// Log write thread
		/// </summary>
		private Thread m_LogWriteThread;//ログライトスレッド

		/// <summary>
		/// Max size [Byte]
		/// </summary>
		private long m_MaxSize;//max サイズ[byte]

		/// <summary>
		/// True:Stop the thread
		/// </summary>
		private bool m_Stop;//true: スレッドの終了

		/// <summary>
		/// StreamWriter
		/// </summary>
		private StreamWriter m_Writer;//ストリームライタ

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="folderPath">Log folder path</param>
		/// <param name="maxSize">Max size [MB]</param>
		public SDKWriter( string folderPath, long maxSize )
		{
			// If this fails, the thread still starts, with m_MaxSize left at 0.
			try
			{
				if ( !Path.IsPathRooted( folderPath ) )
				{
					//パスはルート付きでない場合
					m_LogFolderPath = Path.GetFullPath( folderPath );
				}
				else
				{
					m_LogFolderPath = folderPath;
				}
				if ( !Directory.Exists( m_LogFolderPath ) )
				{
					//ルートフォルダが存在しない場合、作成する
					Directory.CreateDirectory( m_LogFolderPath );
				}

				// The size is given in MB. For example, 10 gives 10,485,760 bytes.
				m_MaxSize = maxSize * 1024L * 1024L;
			}
			catch ( Exception ex )
			{
				Console.WriteLine( "SDKWriter Error: It failed in making the SDK log file." + ex.Message );
			}

			// There is one background thread per instance. It does not keep the process alive, so
			// lines still queued at exit are lost.
			if ( m_LogWriteThread == null )
			{
				//ログライトスレッドを開始する
				m_LogWriteThread = new Thread( new ThreadStart( LogWriteThread ) );
				m_LogWriteThread.Name = "OpenAPISDK LogWrite";//スレッド名
				m_LogWriteThread.IsBackground = true;//バックグラウンドで動作
				m_LogWriteThread.Start();
			}
		}

		/// <summary>
		/// Delete log file
		/// </summary>
		public void DeleteSDKLog()
		{
			// Taking the lock keeps deletion from racing the file choice. The next write starts
			// again at FILE1.
			lock ( syncObject )
			{
				if ( m_Writer != null )
				{
					m_Writer.Close();
					m_Writer.Dispose();
					m_Writer = null;
				}

				string delFile = m_LogFolderPath + Path.DirectorySeparatorChar + FILE1;

				if ( File.Exists( delFile ) )
				{
					File.Delete( delFile );
				}

				delFile = m_LogFolderPath + Path.DirectorySeparatorChar + FILE2;
				if ( File.Exists( delFile ) )
				{
					File.Delete( delFile );
				}
			}
		}

		#region IDisposable メンバ

		/// <summary>
		/// Resource clean up
		/// </summary>
		public void Dispose()
		{
			// Sets the flag and then pulses, so a waiting thread wakes, stops and closes the
			// writer. Jobs still queued are not written.
			m_Stop = true;

			//スレッドを進行させる
			lock ( syncObject )
			{
				Monitor.Pulse( syncObject );
			}
		}

		#endregion

		/// <summary>
		/// Get OpenAPISDK log StreamWriter object.
		/// </summary>
		/// <returns>StreamWriter object</returns>
		private StreamWriter GetOpenSDKWriter()
		{
			// On the first open, FILE1 is appended to while it is missing or within the limit.
			// Otherwise FILE2 is appended to while it is missing or within the limit. When both
			// are over the limit, the older one is deleted and reused.
			lock ( syncObject )
			{
				if ( m_Writer == null )
				{
					//最初のログ出力
					string logPath = m_LogFolderPath + Path.DirectorySeparatorChar + FILE1;

					if ( File.Exists( logPath ) )
					{
						//1ファイル存在する
						FileInfo file1 = new FileInfo( logPath );

						//1ファイルの容量を超えているか
						if ( file1.Length > m_MaxSize )
						{
							//容量超えている場合、もう一つのファイルが存在するか
							logPath = m_LogFolderPath + Path.DirectorySeparatorChar + FILE2;

							if ( File.Exists( logPath ) )
							{
								//２ファイル存在する
								FileInfo file2 = new FileInfo( logPath );

								if ( file2.Length > m_MaxSize )
								{
									//２ファイルの方が容量を超えていた場合
									if ( file2.LastWriteTime > file1.LastWriteTime )
									{
										//2ファイルの方が新しい
										logPath = m_LogFolderPath
												   + Path.DirectorySeparatorChar + FILE1;//1ファイルを使用し
									}
									else
									{
										//1ファイルの方が新しい
										logPath = m_LogFolderPath
													+ Path.DirectorySeparatorChar + FILE2;//2ファイルを使用する
										m_File2Active = true;
									}

									//使用するファイルを空にする
									File.Delete( logPath );
								}
							}
						}
					}

					//使用するファイルに合わせてアクティブ状態を設定する
					m_File2Active = ( logPath == m_LogFolderPath + Path.DirectorySeparatorChar + FILE2 );

					//ライタ作成
					m_Writer = new StreamWriter( new FileStream( logPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite ), Encoding.Default );
					m_Writer.AutoFlush = true;//CloseしなくてもDisposeでクローズ可能
				}
				else if ( m_Writer.BaseStream.Length > m_MaxSize )
				{
					//途中で制限容量を超えた場合
					m_Writer.Dispose();//現在開いているファイルを閉じる
					m_Writer = null;

					// Files alternate, and the target is truncated with FileMode.Create. The size
					// is checked before each write, so a file can pass the limit by one line.
					string logPath = m_LogFolderPath + Path.DirectorySeparatorChar;

					if ( m_File2Active )
					{
						//現在アクティブなのは2ファイル
						logPath += FILE1;//アクティブを1ファイルに変更する
						m_File2Active = false;
					}
					else
					{
						//現在アクティブなのは1ファイル
						logPath += FILE2;//アクティブを2ファイルに変更する
						m_File2Active = true;
					}

					//ライタ作成(同時のファイルを空にする)
					m_Writer = new StreamWriter( new FileStream( logPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite ), Encoding.Default );
					m_Writer.AutoFlush = true;//CloseしなくてもDisposeでクローズ可能
				}

				return m_Writer;
			}
		}

		/// <summary>
		/// Log writer thread
		/// </summary>
		private void LogWriteThread()
		{
			while ( !m_Stop )
			{
				// Jobs are taken with Peek and removed only after the write, so a line that hits
				// an access error stays at the head.
				while ( m_JobQueue.Count > 0 )
				{
					if ( m_Stop )
					{
						break;
					}

					//キューからジョブを取り出す
					string job = (string)m_JobQueue.Peek();
					// Each job is written as exactly one line in the file.
					job = job.Replace( Environment.NewLine, " " );

					try
					{
						//ファイル書き込み
						GetOpenSDKWriter().WriteLine( job );

						//１つ処理したのでDeque
						m_JobQueue.Dequeue();
					}
					catch ( UnauthorizedAccessException ex )
					{
						Trace.WriteLine( "File Write Error:" + ex.Message );

						//エラーログ出力
						ErrorWriter.WriteLine( "LogThread", null, ex );

						// After this, WriteLine checks m_Stop and drops every further message.
						m_Stop = true;//フォルダアクセスが出来なくなったら、スレッドを停止する
						break;
					}
					catch ( Exception ex )
					{
						// Other errors drop the job so one bad line cannot block the queue.
						Trace.WriteLine( "File Write Error:" + ex.Message );

						//書き込めなかったジョブは捨ててDeque
						m_JobQueue.Dequeue();
					}
				}

				if ( !m_Stop )
				{
					//スレッドを停止させる
					lock ( syncObject )
					{
						// WriteLine enqueues before taking the lock, and a pulse with no waiter is
						// lost. This recheck under the lock catches a job added after the inner
						// loop ended.
						if ( m_JobQueue.Count == 0 && !m_Stop )
						{
							Monitor.Wait( syncObject );
						}
					}
				}
			}

			//スレッド終了時にライターのクローズ
			if ( m_Writer != null )
			{
				m_Writer.Close();
				m_Writer.Dispose();
				m_Writer = null;
			}
		}

		/// <summary>
		/// Write a string
		/// </summary>
		public void WriteLine( string message )
		{
			//ジョブとして登録する
			if ( !m_Stop )
			{
				// The queue is synchronized, so enqueueing needs no lock. The lock is taken only
				// to pulse.
				m_JobQueue.Enqueue( message );

				//スレッドを進行させる
				lock ( syncObject )
				{
					Monitor.Pulse( syncObject );
				}
			}
		}
	}
}
