/*
 * Schedules recurring copies of repository data to offline storage. The constructor works out the
 * copy time range at the current moment and sets the first run from it: after the range start for
 * incremental copies, or after the range end otherwise, plus a delay so that all data has been
 * written. After that, each RunNextJobAsync call starts one copy job and adds DataFileTimeSpan.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.Server.Common;

using Lantaria.DataManagement.Hda.Copy.Options;
using Lantaria.DataManagement.Hdf.Copy.Options;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    class OfflineDataStorageSchedulerTask : DataManagementSchedulerTask
    {
        #region fields

        private readonly IDataManagementManager _dataManagementManager;
        private readonly TimeSpan _jobFrequency;
        private readonly IStorageManager _storageManager;

        #endregion fields

        #region properties

        public OfflineDataStorage OfflineDataStorage { get; }
        public DateTime NextJobExecutionTime { get; private set; }

        #endregion properties

        #region constructor

        public OfflineDataStorageSchedulerTask(IDataManagementManager dataManagementManager, IStorageManager storageManager, OfflineDataStorage offlineDataStorage)
        {
            // Any null argument throws ArgumentNullException before any options are built.
            this._dataManagementManager = dataManagementManager ?? throw new ArgumentNullException(nameof(dataManagementManager));
            this._storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
            OfflineDataStorage = offlineDataStorage ?? throw new ArgumentNullException(nameof(offlineDataStorage));
            // These options are built only to compute the time range; each run builds a fresh set.
            CopyDataManagementJobOptions jobOptions = CreateCopyDataManagementJobOptions();
            var timeRange = jobOptions.CopyDefinition.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);
            this._jobFrequency = (TimeSpan)offlineDataStorage.DataFileTimeSpan;
            if (jobOptions.CopyDefinition.IncrementalCopy)
            {
                // Incremental copies first run after the shorter of the file span and the
                // incremental period, plus the delay. With the range starting at 10:00, a 1 hour
                // span, a 15 minute period and a 5 minute delay, that is 10:20. Later runs still
                // advance by the full file span.
                NextJobExecutionTime = timeRange.Min + (this._jobFrequency < jobOptions.CopyDefinition.IncrementalCopyPeriod ? this._jobFrequency : jobOptions.CopyDefinition.IncrementalCopyPeriod) + dataManagementManager.DelayEnsuringAllDataAreWrittenToStreams;
            } else
            {
                // A full copy waits until its whole range is over. A range ending at 11:00 with a
                // 5 minute delay gives 11:05.
                NextJobExecutionTime = timeRange.Max + dataManagementManager.DelayEnsuringAllDataAreWrittenToStreams;
            }
        }

        #endregion constructor

        #region methods

        public void RunNextJobAsync()
        {
            CopyDataManagementJobOptions jobOptions = CreateCopyDataManagementJobOptions();
            jobOptions.SetExecutionTime(NextJobExecutionTime);
            var job = _dataManagementManager.CreateCopyJob(jobOptions);
            // The time is advanced before the copy starts, keeping the period fixed regardless of
            // how long the copy takes.
            NextJobExecutionTime += this._jobFrequency;
            // The copy is not awaited; the job is disposed when its task ends.
            _dataManagementManager.RunCopyAsync(job).ContinueWith(t => job.Dispose());
        }

        private CopyDataManagementJobOptions CreateCopyDataManagementJobOptions()
        {
            var copyDataManagementJobOptions = new CopyDataManagementJobOptions(CopyJobTriggerType.Scheduled);
            HdfDataRepositorySourceOptions source = new HdfDataRepositorySourceOptions() {
                SourceDataRepositoryIdentifier = this._storageManager.DataRepository.Identifier,
            };
            copyDataManagementJobOptions.PopulateFrom(OfflineDataStorage, source, new HdaDataCopyDestinationOptions());
            // After PopulateFrom sets up the job, the destination options are filled from the same
            // storage entry in a separate step.
            copyDataManagementJobOptions.DestinationOptions.PopulateFrom(OfflineDataStorage);
            return copyDataManagementJobOptions;
        }

        #endregion methods
    }
}
