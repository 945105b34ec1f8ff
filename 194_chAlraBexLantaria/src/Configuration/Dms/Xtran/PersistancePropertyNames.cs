namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	internal static class PersistancePropertyNames
	{
		public const string ShaftRelativeProcessingBlockMainPath = "ShaftRelativeProcessingBlockMainPath";

		public const string ShaftRelativeProcessingBlockSecondaryPath = "ShaftRelativeProcessingBlockSecondaryPath";

		public const string XtranTimeDomainExtractionBase = "XtranTimeDomainExtractionBase";

		public const string ExtractionType = "ExtractionType";

		public const string Rectifier = "Rectifier";

		public const string DecayTime = "DecayTime";

		public const string ResponseTime = "ResponseTime";

		public const string RotationCount = "RotationCount";

		public const string TriggerPhaseAngle = "TriggerPhaseAngle";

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
