namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	public static class ConfigurationElementIds
	{
		public const string GeneratorProcessingBlockElementId = nameof(HydroProcessingBlock);
	}
}
