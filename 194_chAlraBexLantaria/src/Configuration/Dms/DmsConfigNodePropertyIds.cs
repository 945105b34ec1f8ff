namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	internal static class DmsConfigNodePropertyIds
	{
		public const string DmsXtranBandFilteringFilterSlope = "FilterSlope";

		public const string DmsXtranBandFilteringHighPassCutOffFrequency = "HighPassCutOffFrequency";

		public const string DmsXtranBandFilteringHighPassCutOffFrequencyAttenuation = "HighPassCutOffFrequencyAttenuation";

		public const string DmsXtranBandFilteringLowPassCutOffFrequency = "LowPassCutOffFrequency";

		public const string DmsXtranBandFilteringLowPassCutOffFrequencyAttenuation = "LowPassCutOffFrequencyAttenuation";

		public const string Extraction = "Extraction";
	}
}
