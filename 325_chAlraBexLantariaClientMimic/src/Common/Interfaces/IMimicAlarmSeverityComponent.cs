/*
 * Exposes a nullable highest alarm severity, which may be absent, and raises an event with a typed
 * sender whenever that level changes.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicAlarmSeverityComponent
	{
		event EventHandler<IMimicAlarmSeverityComponent, EventArgs> HighestAlarmSeverityLevelChanged;

		SeverityLevel? HighestAlarmSeverityLevel { get; }
	}
}
