
/*
 * Enums naming the Vision time range modes (live or historical by basis) and the period kinds.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
	public enum TimeRangeMode
	{
		LiveData,

		HistoricalDataBasedOnMachineOperatingConditions,

		HistoricalDataBasedOnAlarm,

		HistoricalDataBasedOnCustomConfiguration
	}
	
	public enum TimeRangePeriod
	{
		All,

		Relative,

		Absolute
	}
}
