namespace ch.AlraBex.Lantaria.DataManagement.Common.Properties
{
	public partial class Resources
	{
		public static string BackupOperationLabelForFilename
		{
			get { return ResourceManager.GetString(nameof(BackupOperationLabelForFilename), resourceCulture); }
		}

		public static string CompressionCommandLine_StartingCommand
		{
			get { return ResourceManager.GetString(nameof(CompressionCommandLine_StartingCommand), resourceCulture); }
		}

		public static string CompressionCommandLine_ErrorExecutingLogMessage
		{
			get { return ResourceManager.GetString(nameof(CompressionCommandLine_ErrorExecutingLogMessage), resourceCulture); }
		}

		public static string DMT_TimeRange_From_To_MustUseUTCTime
		{
			get { return ResourceManager.GetString(nameof(DMT_TimeRange_From_To_MustUseUTCTime), resourceCulture); }
		}
	}
}
