namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
	public enum WarningDisabledChildItemTypeLabel
	{
		DuratioCountersGroup
	}
}
