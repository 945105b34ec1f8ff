namespace ch.AlraBex.Lantaria.DurationCounters.ProcessingUnits
{
	public static class ProcessingUnitPersistanceDefinition
	{
		public static readonly string Identifier = typeof(ProcessingUnitPersistanceDefinition).FullName;
	}
}
