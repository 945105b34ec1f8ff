namespace ch.AlraBex.Lantaria.DurationCounters.ProcessingUnits
{
	public static class ProcessingUnitSettings
	{
		public static readonly string Identifier = typeof(ProcessingUnitSettings).FullName;
	}
}
