namespace ch.AlraBex.Lantaria.DataManagement.Properties
{
	internal partial class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.DataManagement.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string BackupRestore_NameCancelling
		{
			get { return ResourceManager.GetString("BackupRestore_NameCancelling", resourceCulture); }
		}

		internal static string BackupSubTask_BackupData
		{
			get { return ResourceManager.GetString("BackupSubTask_BackupData", resourceCulture); }
		}

		internal static string Backup_FinishedMessage
		{
			get { return ResourceManager.GetString("Backup_FinishedMessage", resourceCulture); }
		}

		internal static string Backup_Name
		{
			get { return ResourceManager.GetString("Backup_Name", resourceCulture); }
		}

		internal static string Backup_StartingMessage
		{
			get { return ResourceManager.GetString("Backup_StartingMessage", resourceCulture); }
		}

		internal static string CollectingStatistics_VerboseMessage
		{
			get { return ResourceManager.GetString("CollectingStatistics_VerboseMessage", resourceCulture); }
		}

		internal static string CopyJobFile_Date_Percentage_Log
		{
			get { return ResourceManager.GetString("CopyJobFile_Date_Percentage_Log", resourceCulture); }
		}

		internal static string CopyJobFile_Incremental_Copy
		{
			get { return ResourceManager.GetString("CopyJobFile_Incremental_Copy", resourceCulture); }
		}

		internal static string CopyJobFile_Incremental_Copy_Spacer
		{
			get { return ResourceManager.GetString("CopyJobFile_Incremental_Copy_Spacer", resourceCulture); }
		}

		internal static string CopyJobIdentifierAlreadyAdded
		{
			get { return ResourceManager.GetString("CopyJobIdentifierAlreadyAdded", resourceCulture); }
		}

		internal static string CopyOperations_CopyFromOpenedReapository_CannotOpenSourceRepository
		{
			get { return ResourceManager.GetString("CopyOperations_CopyFromOpenedReapository_CannotOpenSourceRepository", resourceCulture); }
		}

		internal static string CopySubTask_CompressingOutputFiles
		{
			get { return ResourceManager.GetString("CopySubTask_CompressingOutputFiles", resourceCulture); }
		}

		internal static string CopySubTask_CopyingConfigurations
		{
			get { return ResourceManager.GetString("CopySubTask_CopyingConfigurations", resourceCulture); }
		}

		internal static string CopySubTask_CopyingData
		{
			get { return ResourceManager.GetString("CopySubTask_CopyingData", resourceCulture); }
		}

		internal static string CopySubTask_CreatingDestinationDataRepository
		{
			get { return ResourceManager.GetString("CopySubTask_CreatingDestinationDataRepository", resourceCulture); }
		}

		internal static string CopySubTask_DeletingOldestOutputFiles
		{
			get { return ResourceManager.GetString("CopySubTask_DeletingOldestOutputFiles", resourceCulture); }
		}

		internal static string CopySubTask_FlaggingFile
		{
			get { return ResourceManager.GetString("CopySubTask_FlaggingFile", resourceCulture); }
		}

		internal static string CopySubTask_LoadingEntities
		{
			get { return ResourceManager.GetString("CopySubTask_LoadingEntities", resourceCulture); }
		}

		internal static string CopySubTask_LogHeader
		{
			get { return ResourceManager.GetString("CopySubTask_LogHeader", resourceCulture); }
		}

		internal static string CopySummaryFile_CountHeading
		{
			get { return ResourceManager.GetString("CopySummaryFile_CountHeading", resourceCulture); }
		}

		internal static string CopySummaryFile_TotalHeading
		{
			get { return ResourceManager.GetString("CopySummaryFile_TotalHeading", resourceCulture); }
		}

		internal static string Copy_Name
		{
			get { return ResourceManager.GetString("Copy_Name", resourceCulture); }
		}

		internal static string CopyingData_VerboseMessage
		{
			get { return ResourceManager.GetString("CopyingData_VerboseMessage", resourceCulture); }
		}

		internal static string DataBackup_Cancelling
		{
			get { return ResourceManager.GetString("DataBackup_Cancelling", resourceCulture); }
		}

		internal static string DataCopy_Cancelling
		{
			get { return ResourceManager.GetString("DataCopy_Cancelling", resourceCulture); }
		}

		internal static string DataCopy_ConnectionLost
		{
			get { return ResourceManager.GetString("DataCopy_ConnectionLost", resourceCulture); }
		}

		internal static string DataManagementOperation_CopyData
		{
			get { return ResourceManager.GetString("DataManagementOperation_CopyData", resourceCulture); }
		}

		internal static string DataManagementOperation_DataRepositorySummary
		{
			get { return ResourceManager.GetString("DataManagementOperation_DataRepositorySummary", resourceCulture); }
		}

		internal static string DataManagementOperation_PurgeData
		{
			get { return ResourceManager.GetString("DataManagementOperation_PurgeData", resourceCulture); }
		}

		internal static string DataPurge_Cancelling
		{
			get { return ResourceManager.GetString("DataPurge_Cancelling", resourceCulture); }
		}

		internal static string DataSummary_Cancelling
		{
			get { return ResourceManager.GetString("DataSummary_Cancelling", resourceCulture); }
		}

		internal static string DestinationRepositoryAlreadyInUse
		{
			get { return ResourceManager.GetString("DestinationRepositoryAlreadyInUse", resourceCulture); }
		}

		internal static string Error_RepositoryIdentifierAccessError
		{
			get { return ResourceManager.GetString("Error_RepositoryIdentifierAccessError", resourceCulture); }
		}

		internal static string Error_RepositoryUnavailable
		{
			get { return ResourceManager.GetString("Error_RepositoryUnavailable", resourceCulture); }
		}

		internal static string ExceptionMessageInvalidMagnitudeFormat
		{
			get { return ResourceManager.GetString("ExceptionMessageInvalidMagnitudeFormat", resourceCulture); }
		}

		internal static string FlagingFile
		{
			get { return ResourceManager.GetString("FlagingFile", resourceCulture); }
		}

		internal static string LogHeader_CymeDorVersion
		{
			get { return ResourceManager.GetString("LogHeader_CymeDorVersion", resourceCulture); }
		}

		internal static string LogHeader_FromTo
		{
			get { return ResourceManager.GetString("LogHeader_FromTo", resourceCulture); }
		}

		internal static string LogReport_Backup
		{
			get { return ResourceManager.GetString("LogReport_Backup", resourceCulture); }
		}

		internal static string LogReport_Purging
		{
			get { return ResourceManager.GetString("LogReport_Purging", resourceCulture); }
		}

		internal static string NotApplicable
		{
			get { return ResourceManager.GetString("NotApplicable", resourceCulture); }
		}

		internal static string PurgeSubTask_PurgingConfigurations
		{
			get { return ResourceManager.GetString("PurgeSubTask_PurgingConfigurations", resourceCulture); }
		}

		internal static string PurgeSubTask_PurgingData
		{
			get { return ResourceManager.GetString("PurgeSubTask_PurgingData", resourceCulture); }
		}

		internal static string PurgeSummaryFile_CountHeading
		{
			get { return ResourceManager.GetString("PurgeSummaryFile_CountHeading", resourceCulture); }
		}

		internal static string PurgeSummaryFile_TotalHeading
		{
			get { return ResourceManager.GetString("PurgeSummaryFile_TotalHeading", resourceCulture); }
		}

		internal static string Purge_ConnectionLost
		{
			get { return ResourceManager.GetString("Purge_ConnectionLost", resourceCulture); }
		}

		internal static string Purge_Name
		{
			get { return ResourceManager.GetString("Purge_Name", resourceCulture); }
		}

		internal static string PurgingConfigurations_VerboseMessage
		{
			get { return ResourceManager.GetString("PurgingConfigurations_VerboseMessage", resourceCulture); }
		}

		internal static string PurgingConfigurations_ZeroPurged
		{
			get { return ResourceManager.GetString("PurgingConfigurations_ZeroPurged", resourceCulture); }
		}

		internal static string PurgingData_FinishedMessage
		{
			get { return ResourceManager.GetString("PurgingData_FinishedMessage", resourceCulture); }
		}

		internal static string PurgingData_StartingMessage
		{
			get { return ResourceManager.GetString("PurgingData_StartingMessage", resourceCulture); }
		}

		internal static string PurgingData_VerboseMessage
		{
			get { return ResourceManager.GetString("PurgingData_VerboseMessage", resourceCulture); }
		}

		internal static string SubTask_Finished
		{
			get { return ResourceManager.GetString("SubTask_Finished", resourceCulture); }
		}

		internal static string SubTask_Started
		{
			get { return ResourceManager.GetString("SubTask_Started", resourceCulture); }
		}

		internal static string SubTask_WritingSummaryFile
		{
			get { return ResourceManager.GetString("SubTask_WritingSummaryFile", resourceCulture); }
		}

		internal static string SummaryFile_CopyTimeRangeFromTo
		{
			get { return ResourceManager.GetString("SummaryFile_CopyTimeRangeFromTo", resourceCulture); }
		}

		internal static string SummaryFile_CreationTime
		{
			get { return ResourceManager.GetString("SummaryFile_CreationTime", resourceCulture); }
		}

		internal static string SummaryFile_CymeDorVersion
		{
			get { return ResourceManager.GetString("SummaryFile_CymeDorVersion", resourceCulture); }
		}

		internal static string SummaryFile_HeadingConfiguration
		{
			get { return ResourceManager.GetString("SummaryFile_HeadingConfiguration", resourceCulture); }
		}

		internal static string SummaryFile_HeadingCount
		{
			get { return ResourceManager.GetString("SummaryFile_HeadingCount", resourceCulture); }
		}

		internal static string SummaryFile_HeadingFirstEntry
		{
			get { return ResourceManager.GetString("SummaryFile_HeadingFirstEntry", resourceCulture); }
		}

		internal static string SummaryFile_HeadingLastEntry
		{
			get { return ResourceManager.GetString("SummaryFile_HeadingLastEntry", resourceCulture); }
		}

		internal static string SummaryFile_HeadingMeasurementData
		{
			get { return ResourceManager.GetString("SummaryFile_HeadingMeasurementData", resourceCulture); }
		}

		internal static string SummaryFile_HeadingStateAndRefData
		{
			get { return ResourceManager.GetString("SummaryFile_HeadingStateAndRefData", resourceCulture); }
		}

		internal static string SummaryFile_HeadingTotal
		{
			get { return ResourceManager.GetString("SummaryFile_HeadingTotal", resourceCulture); }
		}

		internal static string SummaryFile_PurgeTimeRangeFromTo
		{
			get { return ResourceManager.GetString("SummaryFile_PurgeTimeRangeFromTo", resourceCulture); }
		}

		internal static string SummaryFile_SummaryTimeRangeFromTo
		{
			get { return ResourceManager.GetString("SummaryFile_SummaryTimeRangeFromTo", resourceCulture); }
		}

		internal static string SummarySubTask_CollectingConfigStatistics
		{
			get { return ResourceManager.GetString("SummarySubTask_CollectingConfigStatistics", resourceCulture); }
		}

		internal static string SummarySubTask_CollectingDataStatistics
		{
			get { return ResourceManager.GetString("SummarySubTask_CollectingDataStatistics", resourceCulture); }
		}

		internal static string SummarySubTask_GeneratingAdvancedStatistics
		{
			get { return ResourceManager.GetString("SummarySubTask_GeneratingAdvancedStatistics", resourceCulture); }
		}

		internal static string Summary_Name
		{
			get { return ResourceManager.GetString("Summary_Name", resourceCulture); }
		}

		internal static string Summary_RepositoryIsInUseElsewhere
		{
			get { return ResourceManager.GetString("Summary_RepositoryIsInUseElsewhere", resourceCulture); }
		}

		internal static string Word_Active
		{
			get { return ResourceManager.GetString("Word_Active", resourceCulture); }
		}

		internal static string CopyFormat_CopyFormat
		{
			get { return ResourceManager.GetString("CopyFormat_CopyFormat", resourceCulture); }
		}

		internal static string CopyFormat_CsvCopyFormatId
		{
			get { return ResourceManager.GetString("CopyFormat_CsvCopyFormatId", resourceCulture); }
		}

		internal static string CopyFormat_CsvCopyFormatName
		{
			get { return ResourceManager.GetString("CopyFormat_CsvCopyFormatName", resourceCulture); }
		}

		internal static string CopyFormatManager_RegisterRepositoryFormat_Duplicate
		{
			get { return ResourceManager.GetString("CopyFormatManager_RegisterRepositoryFormat_Duplicate", resourceCulture); }
		}
	}
}
