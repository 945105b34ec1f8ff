namespace ch.AlraBex.Lantaria.DataManagement.Winform.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager(typeof(Resource).FullName, typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string BatchFile_Extension
        {
            get { return ResourceManager.GetString("BatchFile_Extension", resourceCulture); }
        }

        internal static string BatchFile_SaveAsFilter
        {
            get { return ResourceManager.GetString("BatchFile_SaveAsFilter", resourceCulture); }
        }

        internal static string CopyDataReductionPage_Instruction
        {
            get { return ResourceManager.GetString("CopyDataReductionPage_Instruction", resourceCulture); }
        }

        internal static string CopyDataSelectionPage_Instruction
        {
            get { return ResourceManager.GetString("CopyDataSelectionPage_Instruction", resourceCulture); }
        }

        internal static string CopyDataSelectionPageError_NoActiveConfiguration
        {
            get { return ResourceManager.GetString("CopyDataSelectionPageError_NoActiveConfiguration", resourceCulture); }
        }

        internal static string CopyDataSelectionPageError_ReadingLastConfiguration
        {
            get { return ResourceManager.GetString("CopyDataSelectionPageError_ReadingLastConfiguration", resourceCulture); }
        }

        internal static string CopyDestinationSelectionPage_Instruction
        {
            get { return ResourceManager.GetString("CopyDestinationSelectionPage_Instruction", resourceCulture); }
        }

        internal static string CopyOutputOptions_CompressOutputFiles
        {
            get { return ResourceManager.GetString("CopyOutputOptions_CompressOutputFiles", resourceCulture); }
        }

        internal static string CopyOutputOptions_Keep
        {
            get { return ResourceManager.GetString("CopyOutputOptions_Keep", resourceCulture); }
        }

        internal static string CopyOutputOptions_KeepCombobox_Newest
        {
            get { return ResourceManager.GetString("CopyOutputOptions_KeepCombobox_Newest", resourceCulture); }
        }

        internal static string CopyOutputOptions_KeepCombobox_Oldest
        {
            get { return ResourceManager.GetString("CopyOutputOptions_KeepCombobox_Oldest", resourceCulture); }
        }

        internal static string CopyOutputOptions_LimitNumberOutputFiles
        {
            get { return ResourceManager.GetString("CopyOutputOptions_LimitNumberOutputFiles", resourceCulture); }
        }

        internal static string CopyOutputOptions_LimitNumberOutputFilesTooltip
        {
            get { return ResourceManager.GetString("CopyOutputOptions_LimitNumberOutputFilesTooltip", resourceCulture); }
        }

        internal static string CopyOutputOptions_RemoveOutputFiles
        {
            get { return ResourceManager.GetString("CopyOutputOptions_RemoveOutputFiles", resourceCulture); }
        }

        internal static string CopyOutputOptionsPage_Instruction
        {
            get { return ResourceManager.GetString("CopyOutputOptionsPage_Instruction", resourceCulture); }
        }

        internal static string CopyProgressPage_Error
        {
            get { return ResourceManager.GetString("CopyProgressPage_Error", resourceCulture); }
        }

        internal static string CopyProgressPage_Instruction
        {
            get { return ResourceManager.GetString("CopyProgressPage_Instruction", resourceCulture); }
        }

        internal static string CopyProgressPage_KeepPartialResult
        {
            get { return ResourceManager.GetString("CopyProgressPage_KeepPartialResult", resourceCulture); }
        }

        internal static string CopySourceSelectionPage_Instruction
        {
            get { return ResourceManager.GetString("CopySourceSelectionPage_Instruction", resourceCulture); }
        }

        internal static string CopySummaryWizardControl_Copy
        {
            get { return ResourceManager.GetString("CopySummaryWizardControl_Copy", resourceCulture); }
        }

        internal static string CopyTimeRangeSelection_AlignToFullPeriods_Tooltip
        {
            get { return ResourceManager.GetString("CopyTimeRangeSelection_AlignToFullPeriods_Tooltip", resourceCulture); }
        }

        internal static string CopyTimeRangeSelection_CopyThis_Tooltip
        {
            get { return ResourceManager.GetString("CopyTimeRangeSelection_CopyThis_Tooltip", resourceCulture); }
        }

        internal static string CopyTimeRangeSelectionPage_Instruction
        {
            get { return ResourceManager.GetString("CopyTimeRangeSelectionPage_Instruction", resourceCulture); }
        }

        internal static string DatabaseDestination_Auto
        {
            get { return ResourceManager.GetString("DatabaseDestination_Auto", resourceCulture); }
        }

        internal static string DatabaseDestination_OverwriteFiles
        {
            get { return ResourceManager.GetString("DatabaseDestination_OverwriteFiles", resourceCulture); }
        }

        internal static string DataRepositoryFilenameSelectionError_FileExists
        {
            get { return ResourceManager.GetString("DataRepositoryFilenameSelectionError_FileExists", resourceCulture); }
        }

        internal static string Error_AdvancedStatisticsFile
        {
            get { return ResourceManager.GetString("Error_AdvancedStatisticsFile", resourceCulture); }
        }

        internal static string Error_DataRepositoryNameEmpty
        {
            get { return ResourceManager.GetString("Error_DataRepositoryNameEmpty", resourceCulture); }
        }

        internal static string Error_DestinationFileInUse
        {
            get { return ResourceManager.GetString("Error_DestinationFileInUse", resourceCulture); }
        }

        internal static string Error_DestinationPathInvalid
        {
            get { return ResourceManager.GetString("Error_DestinationPathInvalid", resourceCulture); }
        }

        internal static string OutputOptions_CommandLine
        {
            get { return ResourceManager.GetString("OutputOptions_CommandLine", resourceCulture); }
        }

        internal static string OutputOptions_CompressOutputFilesTooltip
        {
            get { return ResourceManager.GetString("OutputOptions_CompressOutputFilesTooltip", resourceCulture); }
        }

        internal static string OutputOptions_CreateLogReportFile
        {
            get { return ResourceManager.GetString("OutputOptions_CreateLogReportFile", resourceCulture); }
        }

        internal static string OutputOptions_CreateSummaryFile
        {
            get { return ResourceManager.GetString("OutputOptions_CreateSummaryFile", resourceCulture); }
        }

        internal static string OutputOptions_CustomCompressionTool
        {
            get { return ResourceManager.GetString("OutputOptions_CustomCompressionTool", resourceCulture); }
        }

        internal static string OutputOptions_CustomCompressionToolTooltip
        {
            get { return ResourceManager.GetString("OutputOptions_CustomCompressionToolTooltip", resourceCulture); }
        }

        internal static string OutputOptions_NativeCompression
        {
            get { return ResourceManager.GetString("OutputOptions_NativeCompression", resourceCulture); }
        }

        internal static string ProgressPage_Canceled
        {
            get { return ResourceManager.GetString("ProgressPage_Canceled", resourceCulture); }
        }

        internal static string ProgressPage_Completed
        {
            get { return ResourceManager.GetString("ProgressPage_Completed", resourceCulture); }
        }

        internal static string ProgressPage_Error
        {
            get { return ResourceManager.GetString("ProgressPage_Error", resourceCulture); }
        }

        internal static string PurgeOutputOptionsPage_Instruction
        {
            get { return ResourceManager.GetString("PurgeOutputOptionsPage_Instruction", resourceCulture); }
        }

        internal static string PurgeProgressPage_Error
        {
            get { return ResourceManager.GetString("PurgeProgressPage_Error", resourceCulture); }
        }

        internal static string PurgeProgressPage_Instruction
        {
            get { return ResourceManager.GetString("PurgeProgressPage_Instruction", resourceCulture); }
        }

        internal static string PurgeSummaryWizardControl_Purge
        {
            get { return ResourceManager.GetString("PurgeSummaryWizardControl_Purge", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelection_AlignToFullPeriods_Tooltip
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelection_AlignToFullPeriods_Tooltip", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelection_Error_AtLeastOneSelection
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelection_Error_AtLeastOneSelection", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelection_PurgeAll
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelection_PurgeAll", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelection_PurgeFrom
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelection_PurgeFrom", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelection_PurgeLast
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelection_PurgeLast", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelection_PurgeThis
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelection_PurgeThis", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelection_PurgeThis_Tooltip
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelection_PurgeThis_Tooltip", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelection_PurgeTo
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelection_PurgeTo", resourceCulture); }
        }

        internal static string PurgeTimeRangeSelectionPage_Instruction
        {
            get { return ResourceManager.GetString("PurgeTimeRangeSelectionPage_Instruction", resourceCulture); }
        }

        internal static string Statistics_SourceTypeSelectionInstruction
        {
            get { return ResourceManager.GetString("Statistics_SourceTypeSelectionInstruction", resourceCulture); }
        }

        internal static string StatisticsOutputOptionsPage_Instruction
        {
            get { return ResourceManager.GetString("StatisticsOutputOptionsPage_Instruction", resourceCulture); }
        }

        internal static string StatisticsProgressPage_Error
        {
            get { return ResourceManager.GetString("StatisticsProgressPage_Error", resourceCulture); }
        }

        internal static string StatisticsProgressPage_Instruction
        {
            get { return ResourceManager.GetString("StatisticsProgressPage_Instruction", resourceCulture); }
        }

        internal static string StatisticsSummaryWizardControl_Statistics
        {
            get { return ResourceManager.GetString("StatisticsSummaryWizardControl_Statistics", resourceCulture); }
        }

        internal static string StatisticsTimeRangeSelection_AlignToFullPeriods_Tooltip
        {
            get { return ResourceManager.GetString("StatisticsTimeRangeSelection_AlignToFullPeriods_Tooltip", resourceCulture); }
        }

        internal static string StatisticsTimeRangeSelection_Error_TimeSliceDurationTooSmall
        {
            get { return ResourceManager.GetString("StatisticsTimeRangeSelection_Error_TimeSliceDurationTooSmall", resourceCulture); }
        }

        internal static string StatisticsTimeRangeSelection_StatisticsThis_Tooltip
        {
            get { return ResourceManager.GetString("StatisticsTimeRangeSelection_StatisticsThis_Tooltip", resourceCulture); }
        }

        internal static string StatisticsTimeRangeSelectionPage_Instruction
        {
            get { return ResourceManager.GetString("StatisticsTimeRangeSelectionPage_Instruction", resourceCulture); }
        }

        internal static string SummaryPage_Instruction
        {
            get { return ResourceManager.GetString("SummaryPage_Instruction", resourceCulture); }
        }

        internal static string SummaryWizardControl_Execute
        {
            get { return ResourceManager.GetString("SummaryWizardControl_Execute", resourceCulture); }
        }

        internal static string TimeRangeSelection_AbsoluteTimeRange
        {
            get { return ResourceManager.GetString("TimeRangeSelection_AbsoluteTimeRange", resourceCulture); }
        }

        internal static string TimeRangeSelection_AlignToFullPeriods
        {
            get { return ResourceManager.GetString("TimeRangeSelection_AlignToFullPeriods", resourceCulture); }
        }

        internal static string TimeRangeSelection_AlignToFullPeriods_ToolTip
        {
            get { return ResourceManager.GetString("TimeRangeSelection_AlignToFullPeriods_ToolTip", resourceCulture); }
        }

        internal static string TimeRangeSelection_All
        {
            get { return ResourceManager.GetString("TimeRangeSelection_All", resourceCulture); }
        }

        internal static string TimeRangeSelection_Error_Incremental_Duration
        {
            get { return ResourceManager.GetString("TimeRangeSelection_Error_Incremental_Duration", resourceCulture); }
        }

        internal static string TimeRangeSelection_Error_InvalidIncrement
        {
            get { return ResourceManager.GetString("TimeRangeSelection_Error_InvalidIncrement", resourceCulture); }
        }

        internal static string TimeRangeSelection_Error_InvalidValue
        {
            get { return ResourceManager.GetString("TimeRangeSelection_Error_InvalidValue", resourceCulture); }
        }

        internal static string TimeRangeSelection_Error_InvalidValueForMinutes
        {
            get { return ResourceManager.GetString("TimeRangeSelection_Error_InvalidValueForMinutes", resourceCulture); }
        }

        internal static string TimeRangeSelection_From
        {
            get { return ResourceManager.GetString("TimeRangeSelection_From", resourceCulture); }
        }

        internal static string TimeRangeSelection_Last
        {
            get { return ResourceManager.GetString("TimeRangeSelection_Last", resourceCulture); }
        }

        internal static string TimeRangeSelection_This
        {
            get { return ResourceManager.GetString("TimeRangeSelection_This", resourceCulture); }
        }

        internal static string TimeRangeSelection_To
        {
            get { return ResourceManager.GetString("TimeRangeSelection_To", resourceCulture); }
        }

        internal static string TimeRangeSelection_Warning_RelativeTimeOption
        {
            get { return ResourceManager.GetString("TimeRangeSelection_Warning_RelativeTimeOption", resourceCulture); }
        }
    }
}
