/*
 * Updates a timer from a nullable oldest refresh and a required refresh time.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicGroupTimerComponent
	{
		void UpdateTimer(DateTime? oldestRefresh, DateTime refreshTime);
	}
}
