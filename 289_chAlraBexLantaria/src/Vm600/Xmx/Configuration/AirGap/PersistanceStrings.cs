namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.AirGap
{
	internal static class PersistanceStrings
	{
		public const string XmxAirGapProcessingBlockMonitoringSection = "XmxAirGapProcessingBlockMonitoringSection";

		public const string XmxAirGapProcessingBlockStandardDynamicProcessing = "XmxAirGapProcessingBlockStandardDynamicProcessing";

		public const string SensorThickness = "SensorThickness";

		public const string Probe = "Probe";
	}
}
