/*
 * Holds the settings of a statistics job over one data repository. The execution start time is
 * fixed when the instance is made and feeds both the default time range and any placeholder
 * replacement in the log, summary and advanced statistics file names. All three files are placed
 * beside the repository's start file. GetOptionGroupSummaries reuses those name builders to
 * describe the job as titled groups.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Common.Statistics
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Common.Properties;

    using Lantaria.Common.Configuration;
    using Lantaria.DataRepository;

    public sealed class StatisticsDataManagementJobOptions : IDataManagementJobOptions
    {
        #region Fields

        private const string LOGFILE_POSTFIX = "_ExtractSummaryJob.txt";
        private const string SUMMARYFILE_POSTFIX = "_Summary.txt";
        /// <summary>
        /// Postfix of the advanced statistics output, a CSV file.
        /// </summary>
        private const string ADVANCEDSTATS_POSTFIX = "_AdvancedStatistics.csv";
        /// <summary>
        /// Set by every constructor; the filename methods pass it directly rather than through
        /// ExecutionTime.
        /// </summary>
        private DateTime? m_executionStartTime;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The default range runs from midnight of the execution date to the execution time itself;
        /// both take the given time's kind as is, with no UTC conversion. The one-day LastXValue
        /// only matters if the option is later switched to a relative one.
        /// </summary>
        public StatisticsDataManagementJobOptions(
            DateTime executionStartTime)
        {
            m_executionStartTime = executionStartTime;
            TimeRangeOptions = new TimeRangeOptions
            {
                ToTime = executionStartTime,
                FromTime = executionStartTime.Date,
                TimeRangeOption = TimeRangeOption.SpecifiedTimeRange,
                LastXValue = new Duration(1, DurationUnit.Day),
                AlignRelativeTimePeriods = false
            };
            // Created once here; the property has no setter, so callers change the advanced
            // settings on this instance.
            AdvancedStatisticsOptions = new DataRepositoryAdvancedStatisticsOptions();
            
            CreateLogReportFile = true;
        }

        /// <summary>
        /// Uses the environment's current time as the execution start.
        /// </summary>
        public StatisticsDataManagementJobOptions()
            : this(LantariaEnvironment.Instance.Now)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Falls back to DateTime.Now only if no start time is set, which the constructors never
        /// leave; it has no setter, so the start time cannot change after construction.
        /// </summary>
        public DateTime ExecutionTime
        {
            get
            {
                if (!m_executionStartTime.HasValue)
                {
                    m_executionStartTime = DateTime.Now;
                }

                return m_executionStartTime.Value;
            }
        }

        public bool CreateLogReportFile { get; set; }

        public DataRepositorySourceOptions SourceOptions { get; set; }

        public TimeRangeOptions TimeRangeOptions { get; set; }

        public DataRepositoryAdvancedStatisticsOptions AdvancedStatisticsOptions { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Names the log file in the directory of the repository's start file, so SourceOptions
        /// must be set first. When placeholders are not replaced, null is passed in place of the
        /// start time.
        /// </summary>
        public string GetLogReportFilename(
            bool replacePlaceholder,
            bool includePath)
        {
            return DataManagementHelper.BuildDataManagementOperationOutputFilename(
                SourceOptions.SourceDataRepositoryIdentifier,
                Path.GetDirectoryName(SourceOptions.SourceDataRepositoryIdentifier.StartFilePath),
                "_ExtractSummaryJobTask",
                includePath,
                replacePlaceholder
                    ? m_executionStartTime
                    : null,
                "_ExtractSummaryJob.txt");
        }

        public string GetSummaryFilename(
            bool replacePlaceholder,
            bool includePath)
        {
            return DataManagementHelper.BuildDataManagementOperationOutputFilename(
                SourceOptions.SourceDataRepositoryIdentifier,
                Path.GetDirectoryName(SourceOptions.SourceDataRepositoryIdentifier.StartFilePath),
                "_ExtractSummaryJobTask_Summary",
                includePath,
                replacePlaceholder
                    ? m_executionStartTime
                    : null,
                "_Summary.txt");
        }

        /// <summary>
        /// Unlike the other two names, the task part is built from the shared statistics operation
        /// name.
        /// </summary>
        public string GetAdvancedStatisticsFilename(
            bool replacePlaceholder,
            bool includePath)
        {
            return DataManagementHelper.BuildDataManagementOperationOutputFilename(
                SourceOptions.SourceDataRepositoryIdentifier,
                Path.GetDirectoryName(SourceOptions.SourceDataRepositoryIdentifier.StartFilePath), 
                DataManagementOperationNames.Statistics + "_AdvancedStabistics", 
                includePath,
                replacePlaceholder
                    ? m_executionStartTime
                    : null,
                ADVANCEDSTATS_POSTFIX);
        }

        /// <summary>
        /// Returns the source file, time range, log report and summary file groups in that order,
        /// with names shown with their path but unreplaced. The log file falls back to the
        /// not-applicable text when disabled; the summary file has no flag and is always listed.
        /// </summary>
        public IEnumerable<OptionGroupSummary> GetOptionGroupSummaries()
        {
            var sourceRepository = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_Repository,
                Options = new List<string>
                {
                    Resources.DataRepositoryOperationsOptions_File + SourceOptions
                        .SourceDataRepositoryIdentifier.StartFilePath
                }
            };

            // Same shared helper as the other jobs, fed with statistics wording for each time
            // range case.
            var summaryTimeRange = OptionsSummaryHelper.GetTimeOptionsSummary(
                TimeRangeOptions,
                Resources.DataRepositoryStatisticsOptions_Statistics_all,
                Resources.DataRepositoryStatisticsOptions_Statistics_last_,
                Resources.DataRepositoryStatisticsOptions_Statistics_this_,
                Resources.DataRepositoryStatisticsOptions_Statistics_from__,
                Resources.DataRepositoryStatisticsOptions_Statistics_to__,
                true);

            var logReportFile = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_LogReportFile,
                Options = new List<string>
                {
                    Resources.DataRepositoryOperationsOptions_Create_log_report_file__
                        + (CreateLogReportFile ? Resources.DataRepositoryOperationsOptions_Yes : Resources.DataRepositoryOperationsOptions_No),
                    Resources.DataRepositoryOperationsOptions_File + (CreateLogReportFile ? GetLogReportFilename(false, true) : Resources.DataRepositoryOperationsOptions_NA)
                }
            };

            var summary = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_SummaryFile,
                Options = new List<string> { Resources.DataRepositoryOperationsOptions_File + GetSummaryFilename(false, true) }
            };

            return new List<OptionGroupSummary>
            {
                sourceRepository,
                summaryTimeRange,
                logReportFile,
                summary
            };
        }
        #endregion Methods
    }
}
