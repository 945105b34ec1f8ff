namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	internal static class PersistancePropertyNames
	{
		public const string ShaftRelativeProcessingBlockMainPath = "ShaftRelativeProcessingBlockMainPath";

		public const string HighPassEnabled = "HighPassEnabled";

		public const string HighPassCutOffFrequency = "HighPassCutOffFrequency";

		public const string HighPassTransitionBandwidthSlope = "HighPassTransitionBandwidthSlope";

		public const string HighPassCutOffFrequencyAttenuation = "HighPassCutOffFrequencyAttenuation";

		public const string LowPassEnabled = "LowPassEnabled";

		public const string LowPassCutOffFrequency = "LowPassCutOffFrequency";

		public const string LowPassTransitionBandwidthSlope = "LowPassTransitionBandwidthSlope";

		public const string LowPassCutOffFrequencyAttenuation = "LowPassCutOffFrequencyAttenuation";

		public const string DmsXtranTimeDomainExtractions = "DmsXtranTimeDomainExtractions";
	}
}
