/*
 * Runs an action once, m_timeout milliseconds after the latest Start. Calling Start again before
 * it fires re-arms the timer, so only the last parameter is passed. Stop disarms the timer, and
 * the timer stops itself before invoking the action.
 */
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    public class DelayedAction
    {
        private object? m_param;

        private readonly int m_timeout;

        private readonly TimerCallback m_action;

        private readonly Timer? m_timer;

        public DelayedAction(int timeout, TimerCallback action)
        {
            m_action = action;
            m_timeout = timeout;
            m_timer = new Timer(OnTimer, null, -1, -1);
        }

        public void Start(object param)
        {
            m_param = param;
            lock (m_timer!)
            {
                m_timer.Change(m_timeout, -1);
            }
        }

        public void Stop()
        {
            lock (m_timer!)
            {
                m_timer.Change(-1, -1);
            }
        }

        private void OnTimer(object param)
        {
            Stop();
            m_action.Invoke(m_param);
        }
    }
}
