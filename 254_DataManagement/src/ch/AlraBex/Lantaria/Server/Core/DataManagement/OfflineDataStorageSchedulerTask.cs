/*
 * Runs copy jobs from the storage manager's repository to one offline data storage target, spaced
 * by the configured data file time span. The constructor builds copy options only to work out the
 * configured time range from the current time. The first run then comes after that range, plus the
 * manager's delay that lets pending data reach the streams. Each RunNextJobAsync builds fresh
 * options and stamps them with the due time. It then creates the job, turns on a JSON summary if
 * the server configuration asks for one, advances the next time by one file span, and starts the
 * copy, disposing the job once it finishes.
 */
#region Using Directives

using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.Server.Common;
using Lantaria.DataManagement.Hda.Copy.Options;
using Lantaria.DataManagement.Hdf.Copy.Options;

#endregion

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal class OfflineDataStorageSchedulerTask : IDataManagementJobScheduler
    {
        private readonly IDataManagementManager _dataManagementManager;
        private readonly IStorageManager _storageManager;

        private readonly TimeSpan _jobFrequency;
        private readonly IServerConfigurationManager _serverConfigurationManager;

        public OfflineDataStorage OfflineDataStorage { get; }

        public DateTime NextJobExecutionTime { get; private set; }

        public OfflineDataStorageSchedulerTask(IDataManagementManager dataManagementManager, IStorageManager storageManager, OfflineDataStorage offlineDataStorage, IServerConfigurationManager serverConfigurationManager)
        {
            _dataManagementManager = dataManagementManager ?? throw new ArgumentNullException("dataManagementManager");
            _storageManager = storageManager ?? throw new ArgumentNullException("storageManager");
            _serverConfigurationManager = serverConfigurationManager;
            OfflineDataStorage = offlineDataStorage ?? throw new ArgumentNullException("offlineDataStorage");

            var copyDataManagementJobOptions = CreateCopyDataManagementJobOptions();
            var timeRange = copyDataManagementJobOptions.CopyDefinition.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);

            // The same span sets both the first-run offset and the interval between all later
            // runs.
            _jobFrequency = (TimeSpan)offlineDataStorage.DataFileTimeSpan;

            if (copyDataManagementJobOptions.CopyDefinition.IncrementalCopy)
            {
                // Incremental copies start from the range's lower bound plus the shorter of the
                // file span and the incremental period. For example, with a minimum of 00:00, a
                // one-day span, a six-hour period and a five-minute delay, the first run is at
                // 06:05.
                NextJobExecutionTime = timeRange.Min
                                       + (_jobFrequency < copyDataManagementJobOptions.CopyDefinition.IncrementalCopyPeriod ? _jobFrequency : copyDataManagementJobOptions.CopyDefinition.IncrementalCopyPeriod)
                                       + dataManagementManager.DelayEnsuringAllDataAreWrittenToStreams;
            }
            else
            {
                // Non-incremental copies wait for the whole range to end. With a maximum of 12:00
                // and a five-minute delay, the first run is at 12:05.
                NextJobExecutionTime = timeRange.Max + dataManagementManager.DelayEnsuringAllDataAreWrittenToStreams;
            }
        }

        public void RunNextJobAsync()
        {
            var copyDataManagementJobOptions = CreateCopyDataManagementJobOptions();
            copyDataManagementJobOptions.SetExecutionTime(NextJobExecutionTime);

            var job = _dataManagementManager.CreateCopyJob(copyDataManagementJobOptions, null);

            // This setting is read on every run, so a change to it affects later jobs without
            // recreating the task.
            if (_serverConfigurationManager.EditableServerConfiguration.CopyOperationSummaryFileInJson)
            {
                job.DataCopyOptions.DestinationOptions.SaveSummaryFileInJson = true;
            }

            // Later runs are spaced by the file span alone, not by the incremental period. With a
            // one-day span, a first run at 06:05 is followed by one at 06:05 the next day.
            NextJobExecutionTime += _jobFrequency;

            // The job is disposed when the copy task finishes, whether it succeeds or fails. The
            // scheduler thread does not wait for it.
            _dataManagementManager.RunCopyAsync(job).ContinueWith(t => job.Dispose());
        }

        private CopyDataManagementJobOptions CreateCopyDataManagementJobOptions()
        {
            var copyDataManagementJobOptions = new CopyDataManagementJobOptions(CopyJobTriggerType.Automatic);

            var dataRepositorySourceOptions = new HdfDataRepositorySourceOptions
                                              {
                                                  SourceDataRepositoryIdentifier = _storageManager.DataRepository.Identifier,
                                              };

            copyDataManagementJobOptions.PopulateFrom(OfflineDataStorage, dataRepositorySourceOptions, new HdaDataCopyDestinationOptions());
            // The destination options are filled from the same offline storage entry after the
            // general population step.
            copyDataManagementJobOptions.DestinationOptions.PopulateFrom(OfflineDataStorage);

            return copyDataManagementJobOptions;
        }
    }
}
