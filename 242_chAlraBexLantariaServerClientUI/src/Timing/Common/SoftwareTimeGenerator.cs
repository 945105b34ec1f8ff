using System;

namespace ch.AlraBex.Lantaria.Timing.Common
{
	public class SoftwareTimeGenerator : ISoftwareTimeGenerator
	{
		private readonly object m_syncLock = new object();

		private bool m_isGPSLocked = true;

		private TimeSpan m_offsetToReferenceClock;

		public bool IsGPSLocked()
		{
			lock (m_syncLock)
			{
				return m_isGPSLocked;
			}
		}

		public void LockGPSToInternalClock()
		{
			lock (m_syncLock)
			{
				m_isGPSLocked = true;
				m_offsetToReferenceClock = TimeSpan.Zero;
			}
		}

		public void ReleaseGPSClock()
		{
			lock (m_syncLock)
			{
				m_isGPSLocked = false;
			}
		}

		public void SetTime(DateTime time)
		{
			lock (m_syncLock)
			{
				m_offsetToReferenceClock = time.ToUniversalTime() - ReferenceClockMonitor.Instance.Now;
				m_isGPSLocked = false;
			}
		}
	}
}
