using System;

namespace ch.AlraBex.Lantaria.Timing.Common
{
	public interface ISoftwareTimeGenerator
	{
		bool IsGPSLocked();

		void LockGPSToInternalClock();

		void ReleaseGPSClock();

		void SetTime(DateTime time);
	}
}
