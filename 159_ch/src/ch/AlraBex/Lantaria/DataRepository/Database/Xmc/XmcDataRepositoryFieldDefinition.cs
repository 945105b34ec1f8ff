namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	public static class XmcDataRepositoryFieldDefinition
	{
		public const string SCALARDATA_XMC_ID_FIELD_ALIAS = "Id";

		public const string SCALARDATA_TIME_FIELD_ALIAS = "Timestamp";

		public const string SCALARDATA_CHANNEL_ID_FIELD_ALIAS = "ChannelId";

		public const string SPECTRUMDATA_XMC_ID_FIELD_ALIAS = "Id";

		public const string PHASORDATA_XMC_ID_FIELD_ALIAS = "Id";

		public const string SPECTRUMDATA_ONE1X_AMPLITUDE_FIELD_ALIAS = "One1XAmplitude";

		public const string SPECTRUMDATA_ONE1X_PHASE_FIELD_ALIAS = "One1XPhase";

		public const string SPECTRUMDATA_ONE1X_STATUS_FIELD_ALIAS = "One1XStatus";

		public const string SPECTRUMDATA_TWO2X_AMPLITUDE_FIELD_ALIAS = "Two2XAmplitude";

		public const string SPECTRUMDATA_TWO2X_PHASE_FIELD_ALIAS = "Two2XPhase";

		public const string SPECTRUMDATA_ONE2X_STATUS_FIELD_ALIAS = "One2XStatus";

		public const string SPECTRUMDATA_HALFX_STATUS_FIELD_ALIAS = "HalfXStatus";

		public const string SPECTRUMDATA_REENGX_STATUS_FIELD_ALIAS = "ReengXStatus";

		public const string SPECTRUMDATA_SMAX_STATUS_FIELD_ALIAS = "SmaxStatus";

		public const string BLOCKSIZE_XMC_FIELD_ALIAS = "BlockSize";

		public const string DELTA_FREQUENCY_XMC_FIELD_ALIAS = "DeltaFrequency";

		public const string AVERAGE_INDEX_FIELD_ALIAS = "AverageIndex";

		public const string SPECTRUM_TIMING_XMC_FIELD_ALIAS = "SpectrumTiming";

		public const string UNITS_FIELD_ALIAS = "Units";

		public const string OVERALL_VALUE_XMC_FIELD_ALIAS = "OverallValue";

		public const string GAP_VALUE_XMC_FIELD_ALIAS = "GapValue";

		public const string GAP_CALCULATION_MODULO_FIELD_ALIAS = "GapCalculationModulo";

		public const string C1_PART1_TACHOVOLTAGE_FIELD_ALIAS = "C1Part1TachoVoltage";

		public const string C1_PART2_DCVOLTAGE_FIELD_ALIAS = "C1Part2DcVoltage";

		public const string TRIGGER_SLOPE_XMC_FIELD_ALIAS = "TriggerSlope";

		public const string FREQUENCY_RANGE_MAX_FIELD_ALIAS = "FrequencyRangeMax";

		public const string LOWESTMAX = "LowestMax";

		public const string AVGMAX = "AvgMax";

		public const string LOADMAX = "LoadMax";

		public const string HIGHESTMAX = "HighestMax";

		public const string LOADSUM = "LoadSum";

		public const string LOADPEAKPEAK = "LoadPeakPeak";

		public const string LOADAVG = "LoadAvg";

		public const string LOADRMS = "LoadRms";

		public const string UNLOWESTMAX = "UnLowestMax";

		public const string UNAVGMAX = "UnAvgMax";
	}
}
