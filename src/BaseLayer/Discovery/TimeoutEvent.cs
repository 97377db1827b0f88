using System;
using System.Threading;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{
    /// <summary>
    /// \~Japanese<summary>指定時間が経過するとタイムアウトを設定し、待機イベントをシグナル状態にするクラスです。</summary>
    /// \~English<summary>When the designated time has passed, sets the timeout flag and signals the waiting event.</summary>
    /// \~
    class TimeoutEvent : IDisposable
    {
        /// <summary>
        /// \~Japanese<summary>タイムアウトしたかどうか</summary>
        /// \~English<summary>Whether the time is up</summary>
        /// \~
        public bool m_IsTimeout;

        private ManualResetEvent m_MREvent;

        private TimerState m_TimerState;

        /// <summary>
        /// timeout is in milliseconds. The Timeout.Infinite period makes the timer fire only once,
        /// and a timeout of 0 fires at once.
        /// </summary>
        public TimeoutEvent(ref ManualResetEvent mrEvent, int timeout)
        {
            m_IsTimeout = false;
            m_MREvent = mrEvent;
            m_TimerState = new TimerState();
            m_TimerState.timer = new Timer(new TimerCallback(OnTimeout), m_TimerState, timeout, Timeout.Infinite);
        }

        private void OnTimeout(object state)
        {
            // The flag is set before the event, so a loop woken by this signal already finds
            // m_IsTimeout true.
            m_IsTimeout = true;
            m_MREvent.Set();
        }

        public void Dispose()
        {
            m_TimerState.timer.Dispose();
        }
    }
}
