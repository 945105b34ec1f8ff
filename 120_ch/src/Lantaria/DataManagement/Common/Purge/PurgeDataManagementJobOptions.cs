/*
 * Holds the settings of a purge job over one data repository. It is filled either by the
 * constructor defaults or by PopulateFrom from a purge configuration plus the copy source options;
 * either way the time range decides what gets purged. Log and summary file names are built from
 * the source repository's start file and, when placeholders are replaced, from the execution time
 * fixed on the instance, and GetOptionGroupSummaries reuses those names to describe the job.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Common.Purge
{
    using ProtoBuf;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;

    using Common.Properties;

    using Lantaria.Common.Configuration;
    using Lantaria.Common.Configuration.DataStorage.DataManagement;
    using Lantaria.DataRepository;

    /// <summary>
    /// protobuf-net serializes it through the tags below and as a registered subtype of the job
    /// options interface.
    /// </summary>
    [ProtoContract, DataContract]
    public sealed class PurgeDataManagementJobOptions : IDataManagementJobOptions
    {
        #region Fields

        private const string LOGFILE_POSTFIX = "_PurgeJob.txt";
        private const string SUMMARY_FILE_POSTFIX = "_PurgeSummary.txt";
        /// <summary>
        /// Not a proto member, so the execution time is not part of the serialized form.
        /// </summary>
        private DateTime? _executionStartTime;

        #endregion Fields

        #region Constructors

        public PurgeDataManagementJobOptions()
        {
            CreateLogReportFile = true;
            _executionStartTime = LantariaEnvironment.Instance.Now;
            // The default range runs from local midnight today to now, both as UTC. Because the
            // option is SpecifiedTimeRange, the inversion flag and the one-day LastXValue only
            // take effect if the option is later switched to a relative one.
            TimeRangeOptions = new TimeRangeOptions
            {
                ToTime = LantariaEnvironment.Instance.Now.ToUniversalTime(),
                FromTime = DateTime.Today.ToUniversalTime(),
                TimeRangeOption = TimeRangeOption.SpecifiedTimeRange,
                LastXValue = new Duration(1, DurationUnit.Day),
                AlignRelativeTimePeriods = false,
                IsRelativeTimeRangeInverted = true
            };
            PurgeFilesPartially = false;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Read-only to callers except through SetExecutionTime; on the first read of an unset
        /// value it takes the current environment time and keeps it, so repeated reads agree.
        /// </summary>
        public DateTime ExecutionTime
        {
            get
            {
                if (!_executionStartTime.HasValue)
                {
                    _executionStartTime = LantariaEnvironment.Instance.Now;
                }

                return _executionStartTime.Value;
            }
            private set
            {
                _executionStartTime = value;
            }
        }

        [ProtoMember(1)]
        public bool PurgeFilesPartially { get; set; }

        [ProtoMember(2)]
        public bool IsServerRunningRequired { get; set; }

        [ProtoMember(4)]
        public DataRepositorySourceOptions SourceOptions { get; set; }

        [ProtoMember(5)]
        public bool CreateSummaryFile { get; set; }

        [ProtoMember(6)]
        public bool CreateLogReportFile { get; set; }

        [ProtoMember(7)]
        public TimeRangeOptions TimeRangeOptions { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the log report filename, optionally replacing any placeholders.
        /// </summary>
        /// <param name="replacePlaceholder">If true, any placeholders (eg: time, session) are replaced.</param>
        /// <param name="includePath">If true, the destination directory (and server) is included in the path</param>
        /// <returns>The filename of the report</returns>
        public string GetLogReportFilename(
            bool replacePlaceholder,
            bool includePath)
        {
            // Files go in the directory of the repository's start file, so SourceOptions must be
            // set first. Without placeholder replacement, null is passed instead of the execution
            // time.
            return DataManagementHelper.BuildDataManagementOperationOutputFilename(
                SourceOptions.SourceDataRepositoryIdentifier,
                Path.GetDirectoryName(SourceOptions.SourceDataRepositoryIdentifier.StartFilePath),
                "_PurgeJobTask",
                includePath,
                replacePlaceholder ? ExecutionTime : null,
                LOGFILE_POSTFIX);
        }

        public string GetSummaryFilename(
            bool replacePlaceholder,
            bool includePath)
        {
            return DataManagementHelper.BuildDataManagementOperationOutputFilename(
                SourceOptions.SourceDataRepositoryIdentifier,
                Path.GetDirectoryName(SourceOptions.SourceDataRepositoryIdentifier.StartFilePath),
                "_PurgeJobTask_Summary",
                includePath,
                replacePlaceholder ? ExecutionTime : null, 
                SUMMARY_FILE_POSTFIX);
        }

        /// <summary>
        /// Returns four groups in a fixed order: source file, purge time range, log report file and
        /// summary file. File names are shown with their path but without placeholder replacement,
        /// and a file shows the not-applicable text when its creation is switched off.
        /// </summary>
        public IEnumerable<OptionGroupSummary> GetOptionGroupSummaries()
        {
            var sourceRepository = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_SourceRepository,
                Options = new List<string> { Resources.DataRepositoryOperationsOptions_File__ + SourceOptions.SourceDataRepositoryIdentifier.StartFilePath }
            };

            var summaryTimeRange = OptionsSummaryHelper.GetTimeOptionsSummary(
                TimeRangeOptions,
                Resources.DataRepositoryPurgeOptions_Purge_all,
                Resources.DataRepositoryPurgeOptions_Keep_last_,
                Resources.DataRepositoryPurgeOptions_Keep_this_,
                Resources.DataRepositoryPurgeOptions_Purge_from__,
                Resources.DataRepositoryPurgeOptions_Purge_to__,
                true);

            var logReportFile = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_LogReportFile,
                Options = new List<string>
                {
                    Resources.DataRepositoryOperationsOptions_Create_log_report_file__
                        + (CreateLogReportFile ? Resources.DataRepositoryOperationsOptions_Yes : Resources.DataRepositoryOperationsOptions_No),
                    Resources.DataRepositoryOperationsOptions_File__
                        + (CreateLogReportFile
                               ? GetLogReportFilename(false, true)
                               : Resources.DataRepositoryOperationsOptions_NA)
                }
            };

            var summary = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_SummaryFile,
                Options = new List<string>
                    {
                        Resources.DataRepositoryOperationsOptions_Create_summary_file__
                        + (CreateSummaryFile ? Resources.DataRepositoryOperationsOptions_Yes : Resources.DataRepositoryOperationsOptions_No),
                        Resources.DataRepositoryOperationsOptions_File__ + (CreateSummaryFile ? GetSummaryFilename(false, true) : Resources.DataRepositoryOperationsOptions_NA)
                    }
            };
            return new List<OptionGroupSummary> { sourceRepository, summaryTimeRange, logReportFile, summary };
        }

        /// <summary>
        /// Set the ExecutionTime of the Job.
        /// </summary>
        /// <param name="executionTime">Time of the Job Execution</param>
        public void SetExecutionTime(DateTime executionTime)
        {
            // Goes through the private setter, so the value overrides the time taken at
            // construction for all later filename calls.
            this.ExecutionTime = executionTime;
        }

        /// <summary>
        /// Fills the job from a purge configuration; both arguments must be non-null, and an
        /// ArgumentNullException is thrown before anything on the instance is changed.
        /// </summary>
        public void PopulateFrom(
            DataPurge dataPurge, 
            DataRepositorySourceOptions dataCopySourceOptions)
        {
            if(dataPurge == null) throw new ArgumentNullException(nameof(dataPurge));
            // the repository must be defined in the DataCopy settings
            SourceOptions = dataCopySourceOptions ?? throw new ArgumentNullException(nameof(dataCopySourceOptions));

            // Fixed here rather than read from the configuration.
            PurgeFilesPartially = false;
            IsServerRunningRequired = true;
            // A relative, inverted, unaligned range: CalculateUtcTimeRange takes the last
            // OnlineDatabaseTimeSpan window from Utils.ComputeTimeRange and then inverts it, so
            // the range runs from the earliest time up to the start of that window. For a 30-day
            // window ending at execution, data older than 30 days falls in the purge range and the
            // last 30 days are kept.
            TimeRangeOptions = new TimeRangeOptions
            {
                AlignRelativeTimePeriods = false,
                TimeRangeOption = TimeRangeOption.LastXDuration,
                LastXValue = dataPurge.OnlineDatabaseTimeSpan,
                IsRelativeTimeRangeInverted = true
            };

            // Of the configuration's settings, only the retained span and these two output flags
            // are used.
            CreateSummaryFile = dataPurge.CreateSummaryFile;
            CreateLogReportFile = dataPurge.CreateLogReportFile;
        }

        #endregion Methods
    }
}
