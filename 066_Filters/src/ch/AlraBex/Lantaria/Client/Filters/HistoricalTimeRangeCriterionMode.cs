namespace ch.AlraBex.Lantaria.Client.Filters
{
	public enum HistoricalTimeRangeCriterionMode
	{
		All,
		Duration,
		SpecificPeriod,
		BufferSize
	}
}
