namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	public static class PropertyDefinitions
	{
		public const string FluxProbesElement = nameof(HydroProcessingBlock.FluxProbes);

		public const string MachineComponentInformationElement = nameof(HydroProcessingBlock.MachineComponent);

		public const string ReferenceToNotchOffset = nameof(HydroProcessingBlock.ReferenceToNotchOffset);

		public const string HydroBandwidth = nameof(HydroProcessingBlock.Bandwidth);

		public const string HydroPointCount = nameof(HydroProcessingBlock.PointCount);
	}
}
