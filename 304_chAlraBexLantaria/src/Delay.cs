/*
 * Stopwatch that counts milliseconds from construction or the last Restart; Wait polls it with 1
 * ms sleeps.
 */
using System;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    public class Delay
    {
        private long m_startTicks;

        public long Duration => (DateTime.Now.Ticks - m_startTicks) / 10000;

        public Delay()
        {
            Restart();
        }

        public void Restart()
        {
            m_startTicks = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Waits until the total elapsed time reaches duration, not for duration more: if 300 ms
        /// have already passed, Wait(500) returns about 200 ms later.
        /// </summary>
        public void Wait(long duration)
        {
            while (Duration < duration)
            {
                Thread.Sleep(1);
            }
        }
    }
}
