namespace ch.AlraBex.Lantaria.Configuration.ImportExport
{
	internal static class ConfigurationConstants
	{
		public const string ModbusEntityDefaultName = "ModbusEntity";
		public const string ModbusProcessingBlockDefaultName = "ModbusProcessingBlock";
		public const string FtpProcessingBlockDefaultName = "{0} {1}";
	}

	internal static class LantariaConfigurationConstants
	{
		public const string CopyPasteSuffix = "{0} {1}";
	}
}
