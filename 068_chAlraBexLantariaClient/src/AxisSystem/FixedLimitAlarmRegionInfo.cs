/*
 * Holds the two severity levels of an alarm region, set once in the constructor, together with a
 * range that starts as the zero-width range 0..0. All setters are private.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class FixedLimitAlarmRegionInfo
	{
		public FloatRange Range { get; private set; }

		public SeverityLevel LowerBoundAlarmTransitionSeverity { get; private set; }

		public SeverityLevel AlarmRegionSeverity { get; private set; }

		public FixedLimitAlarmRegionInfo(SeverityLevel lowerBoundAlarmTransitionSeverity, SeverityLevel alarmRegionSeverity)
		{
			LowerBoundAlarmTransitionSeverity = lowerBoundAlarmTransitionSeverity;
			AlarmRegionSeverity = alarmRegionSeverity;
			Range = new FloatRange(0f, 0f);
		}
	}
}
