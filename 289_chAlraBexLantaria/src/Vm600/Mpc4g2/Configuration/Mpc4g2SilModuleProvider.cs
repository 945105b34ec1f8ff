namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
	public static class Mpc4g2SilModuleProvider
	{
		public const string PROCESSING_BLOCK_PROTECTION_SECTION_NAME = "Mpc4g2SilProcessingBlockProtectionSection";

		public const string PROCESSING_BLOCK_MONITORING_SECTION_NAME = "Mpc4g2SilProcessingBlockMonitoringSection";

		public const string PROCESSING_BLOCK_PROTECTION_ABSOLUTE_VIBRATION_SECTION_NAME = "Mpc4g2SilBearingAbsoluteVibrationProcessingBlockProtectionSection";
	}
}
