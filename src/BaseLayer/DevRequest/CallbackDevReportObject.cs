/*
 * Delivers a device report to an application handler on the calling thread while holding a shared
 * lock. It records the outcome in m_DevResponse and then wakes any thread waiting on that same
 * lock object. The logger, timer and lock object go to the base class, and this class reads them
 * back from its fields. A timeout arrives as a ThreadAbortException and is recorded as TIMEOUT,
 * and any other exception from the handler is recorded as EXCEPTIOIN.
 */
namespace DRADEVIO.OpenAPISDK.BaseLayer.DevRequest 
{
	using  System;
	using  System.Threading;

	using DRADEVIO.OpenAPISDK.Common.Logging;

	/// <summary>
	/// クラス名 : CallbackDevReportObject
	/// クラス概要 : デバイスからのレポートを処理するオブジェクトクラス
	/// 備考 : 
	/// </summary>
	/// <remarks>
	/// 作成日 : 2008/12/15
	/// </remarks>
	internal class CallbackDevReportObject : CallbackDevRequestObject
	{
		/// <summary>プロパティ：イベントハンドラ</summary>
		private DevRptHandler	m_EventHander;

		/// <summary>
		/// Private event used only as a one-off invocation channel: the stored handler is attached
		/// just before the call and detached after it returns normally.
		/// </summary>
		private	event DevRptHandler	m_EventDevReport;

		/// <summary>
		/// メソッド名 : CallbackDevReportObject()
		/// メソッド概要 : デバイスからのレポートを処理するオブジェクトクラスのコンストラクタ
		/// 備考 : 
		/// </summary>
		/// <param name="log">ログ出力オブジェクト</param>
		/// <param name="eventArgs">デバイスからのレポートのイベント引数</param>
		/// <param name="eventHander">デバイスからのレポートを処理するイベントハンドラ</param>
		/// <param name="timer">タイムアウトを管理するタイマ</param>
		/// <param name="syncObject">同期オブジェクト</param>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2008/12/15
		/// </remarks>
		public CallbackDevReportObject(LoggingAbstract log, DevReqCallbackArg eventArgs, DevRptHandler eventHander, Timer timer, object syncObject) : base(log, eventArgs, null, timer, syncObject)
		{
			// The base constructor is given null in place of a handler, so this field is the only
			// route by which the report reaches the application.
			m_EventHander = eventHander;
		}

		/// <summary>
		/// メソッド名 : CallbackDevReport()
		/// メソッド概要 : デバイスからのレポートを処理するメソッド
		/// 備考 : 
		/// </summary>
		/// <exception cref="">なし</exception>
		/// <remarks>
		/// 作成日 : 2008/12/15
		/// </remarks>
		public void CallbackDevReport()
		{
			//  レスポンス情報の初期化
			m_DevResponse = new DevResArg();

			// Both the handler call and the final Pulse run inside this lock, and Monitor.Pulse
			// may only be called by the lock owner.
			lock (m_SyncObject) 
			{
				try 
				{   
					//  プロダクトからの起動要求
					m_EventDevReport += m_EventHander;

					if ( m_Log != null )
						m_Log.Operational(m_ClientIpAddress, m_EventArgs.SocketHandle + "\t" + m_EventArgs.OpenAPIMsgName + "\tDelegate to App");

					if ( m_Log != null )
						m_Log.Info(m_ClientIpAddress, "DevRequest.CallbackDevReport() DevRptEvent call", null);
                    // Runs the handler synchronously on this thread, passing the handler itself as
                    // the sender argument; anything it throws lands in the catch blocks below.
                    m_EventDevReport(m_EventHander, m_EventArgs);			

					if ( m_Log != null )
						m_Log.Operational(m_ClientIpAddress, m_EventArgs.SocketHandle + "\t" + m_EventArgs.OpenAPIMsgName + "\tReturn from App");

					m_EventDevReport -= m_EventHander;
				}
				catch (ThreadAbortException Aex)
				{
					//  タイムアウトが発生の時は、Threadに対して、Abort()があった場合はスレッド終了命令がきて、
					//  一度だけ発生し、Catchの中でもう一度Abortを出してもスレッドへのキャッチが出ない
					if ( m_Log != null )
						m_Log.Error(m_ClientIpAddress, "Timeout.", Aex);
					m_DevResponse.Status = DevResArg.StatusType.TIMEOUT;
				}
				catch (Exception ex)
				{
					if ( m_Log != null )
					{
						m_Log.Operational(m_ClientIpAddress, m_EventArgs.OpenAPIMsgName, ex);
						m_Log.Error(m_ClientIpAddress, "DevRequest.CallbackDevReport() catch Exception", ex);

					}
					
					// Only the status is changed here; the finally block still disposes the timer
					// and pulses, so the waiting thread is woken on failure too.
					m_DevResponse.Status = DevResArg.StatusType.EXCEPTIOIN;
				}
				finally 
				{
					//  タイムアウトのタイマを解放
					if ( m_TimeoutTimer != null )
						m_TimeoutTimer.Dispose();
					if ( m_Log != null )
						m_Log.Info(m_ClientIpAddress, "DevRequest.CallbackDevReport() Timer dispose", null);
					//  Pulseを呼び出し前のスレッドのロックを解除するためにシンクロイベントをたたく
					if ( m_SyncObject != null)
						System.Threading.Monitor.Pulse(m_SyncObject);

					//  メソッドが終了した旨をログに残す
                    if ( m_Log != null )
                        m_Log.Trace(m_ClientIpAddress, "<- private void CallbackDevReport()", null);		
				}
			}
		}
    }
}
