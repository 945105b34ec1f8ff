/*
 * Holds the settings of one backup job (incremental or full, destination folder, source
 * repository, and whether a log report and a summary file are made), and the ProtoMember
 * properties are serialized with protobuf-net. An execution time is captured at construction or
 * set later, and both output file names reuse it so they share one timestamp. File names are built
 * by DataManagementHelper inside the directory of the source repository's start file.
 * PopulateFrom, or a direct set of SourceOptions, must come before the filename, summary and
 * destination methods, since each of them dereferences SourceOptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.DataManagement.Common.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Backup
{
    using Resources = ch.AlraBex.Lantaria.DataManagement.Common.Properties.Resources;
    [ProtoContract]
    public sealed class BackupDataManagementJobOptions : IDataManagementJobOptions
    {
        /// <summary>
        /// The postfix is the only argument that differs between the log and summary filename
        /// calls, so it alone keeps the two files apart.
        /// </summary>
        private const string LOGFILE_POSTFIX = "_BackupJob.txt";
        private const string SUMMARYFILE_POSTFIX = "_BackupSummary.txt";

        /// <summary>
        /// Carries no ProtoMember attribute, so the timestamp is not part of the serialized
        /// options.
        /// </summary>
        private DateTime? m_executionStartTime;

        public DateTime ExecutionTime
        {
            // The ??= stores the current time on the first read while the field is null, so later
            // reads return that same value.
            get { return m_executionStartTime ??= LantariaEnvironment.Instance.Now; }
            private set => m_executionStartTime = value;
        }

        [ProtoMember(1)]
        public bool IncrementalBackup { get; set; }

        [ProtoMember(2)]
        public string DestinationFolder { get; set; }

        [ProtoMember(3)]
        public bool IsServerRunningRequired { get; set; }

        [ProtoMember(4)]
        public DataRepositorySourceOptions SourceOptions { get; set; }

        [ProtoMember(5)]
        public bool CreateSummaryFile { get; set; }

        [ProtoMember(6)]
        public bool CreateLogReportFile { get; set; }

        #region Constructors

        /// <summary>
        /// CreateLogReportFile and IncrementalBackup default to true here, while CreateSummaryFile
        /// and IsServerRunningRequired keep their default of false.
        /// </summary>
        private BackupDataManagementJobOptions(DateTime executionStartTime)
        {
            CreateLogReportFile = true;
            m_executionStartTime = executionStartTime;
            IncrementalBackup = true;
        }

        public BackupDataManagementJobOptions()
            : this(LantariaEnvironment.Instance.Now)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// With replacePlaceholder false the helper receives a null time, and with true it receives
        /// ExecutionTime. The folder is the directory of StartFilePath, so C:\data\repo.db gives
        /// C:\data.
        /// </summary>
        public string GetLogReportFilename(bool replacePlaceholder, bool includePath)
        {
            IDataRepositoryIdentifier sourceDataRepositoryIdentifier = SourceOptions.SourceDataRepositoryIdentifier;
            string backupDbServerFolderPath = Path.GetDirectoryName(SourceOptions.SourceDataRepositoryIdentifier.StartFilePath);
            string operationLabelForFilename = Resources.BackupOperationLabelForFilename;
            bool includePath1 = includePath;
            DateTime? nullable;
            if (!replacePlaceholder)
            {
                DateTime? nullable1 = null;
                nullable = nullable1;
            }
            else
            {
#pragma warning disable IDE0004
                nullable = ExecutionTime;
#pragma warning restore IDE0004
            }

            return DataManagementHelper.BuildDataManagementOperationOutputFilename(sourceDataRepositoryIdentifier, backupDbServerFolderPath, operationLabelForFilename, includePath1, nullable, LOGFILE_POSTFIX);
        }

        /// <summary>
        /// Mirrors GetLogReportFilename, differing only in the summary postfix, so both names share
        /// folder, label and timestamp.
        /// </summary>
        public string GetSummaryFilename(bool replacePlaceholder, bool includePath)
        {
            IDataRepositoryIdentifier sourceDataRepositoryIdentifier = SourceOptions.SourceDataRepositoryIdentifier;
            string backupDbServerFolderPath = Path.GetDirectoryName(SourceOptions.SourceDataRepositoryIdentifier.StartFilePath);
            string operationLabelForFilename = Resources.BackupOperationLabelForFilename;
            bool includePath1 = includePath;
            DateTime? nullable;
            if (!replacePlaceholder)
            {
                DateTime? nullable1 = null;
                nullable = nullable1;
            }
            else
            {
#pragma warning disable IDE0004
                nullable = ExecutionTime;
#pragma warning restore IDE0004
            }

            return DataManagementHelper.BuildDataManagementOperationOutputFilename(sourceDataRepositoryIdentifier, backupDbServerFolderPath, operationLabelForFilename, includePath1, nullable, SUMMARYFILE_POSTFIX);
        }

        /// <summary>
        /// Returns three groups in a fixed order: source, log report, summary. File names are shown
        /// with the placeholder left in (replacePlaceholder false) and the path included, or the NA
        /// text when that file is not created.
        /// </summary>
        public IEnumerable<OptionGroupSummary> GetOptionGroupSummaries()
        {
            OptionGroupSummary dataRepositoryOptionGroupSummary = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_SourceRepository,
                Options = new List<string>
                {
                    Resources.DataRepositoryOperationsOptions_File__ + SourceOptions.SourceDataRepositoryIdentifier.StartFilePath
                }
            };

            OptionGroupSummary logFileOptionGroupSummary = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_LogReportFile,
                Options = new List<string>
                {
                    Resources.DataRepositoryOperationsOptions_Create_log_report_file__ + (CreateLogReportFile ? Resources.DataRepositoryOperationsOptions_Yes : Resources.DataRepositoryOperationsOptions_No),
                    Resources.DataRepositoryOperationsOptions_File__ + (CreateLogReportFile ? GetLogReportFilename(false, true) : Resources.DataRepositoryOperationsOptions_NA)
                }
            };

            OptionGroupSummary summaryReportOptionGroupSummary = new OptionGroupSummary
            {
                GroupTitle = Resources.DataRepositoryOperationsOptions_SummaryFile,
                Options = new List<string>
                {
                    Resources.DataRepositoryOperationsOptions_Create_summary_file__ + (CreateSummaryFile ? Resources.DataRepositoryOperationsOptions_Yes : Resources.DataRepositoryOperationsOptions_No),
                    Resources.DataRepositoryOperationsOptions_File__ + (CreateSummaryFile ? GetSummaryFilename(false, true) : Resources.DataRepositoryOperationsOptions_NA)
                }
            };

            return new List<OptionGroupSummary>
            {
                dataRepositoryOptionGroupSummary,
                logFileOptionGroupSummary,
                summaryReportOptionGroupSummary
            };
        }

        /// <summary>
        /// Substitutes SourceOptions.SourceLocation for every occurrence of the helper's
        /// placeholder name in DestinationFolder, and a null DestinationFolder makes the Replace
        /// call throw NullReferenceException.
        /// </summary>
        public string GetDestinationBackupDirectory()
        {
            return DestinationFolder.Replace(DataManagementHelper.SOURCE_DATAREPOSITORY_PLACEHOLDERNAME, SourceOptions.SourceLocation);
        }

        /// <summary>
        /// Overrides the stored time, so filename calls made afterwards with replacePlaceholder
        /// true use this value.
        /// </summary>
        public void SetExecutionTime(DateTime executionTime)
        {
            ExecutionTime = executionTime;
        }

        public void PopulateFrom(DatabaseBackup databaseBackup, DataRepositorySourceOptions dataCopySourceOptions)
        {
            // databaseBackup is checked before any assignment, so a null leaves the options
            // unchanged.
            if (databaseBackup is null)
            {
                throw new ArgumentNullException(nameof(databaseBackup));
            }

            IncrementalBackup = databaseBackup.IncrementalBackup;
            // Set to true regardless of the configuration, because DatabaseBackup supplies no
            // value for it here.
            IsServerRunningRequired = true;
            CreateLogReportFile = databaseBackup.CreateLogReportFile;
            // This check runs after three properties are already assigned, so a null here leaves
            // them updated while SourceOptions and DestinationFolder keep their old values.
            // CreateSummaryFile is never touched by this method.
            SourceOptions = dataCopySourceOptions ?? throw new ArgumentNullException(nameof(dataCopySourceOptions));
            DestinationFolder = databaseBackup.Folder;
        }

        #endregion
    }
}
