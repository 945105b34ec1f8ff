/*
 * Schedules recurring purge jobs at a fixed frequency supplied by the caller. The first time is
 * the current time aligned on that frequency through GetNextAlignedOn. Each RunNextJobAsync call
 * starts one purge for the configured entry and moves the time on by one period.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.Server.Common;

using Lantaria.DataManagement.Hdf.Copy.Options;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    class DataPurgeSchedulerTask : DataManagementSchedulerTask
    {
        #region fields

        private readonly IDataManagementManager m_dataManagementManager;
        private readonly IStorageManager m_storageManager;
        private readonly TimeSpan m_jobFrequency;

        #endregion fields

        #region properties

        public DataPurge DataPurge { get; }
        public DateTime NextJobExecutionTime { get; private set; }

        #endregion properties

        #region constructor

        public DataPurgeSchedulerTask(IDataManagementManager dataManagementManager, IStorageManager storageManager, DataPurge dataPurge, TimeSpan jobFrequency)
        {
            DataPurge = dataPurge;
            m_dataManagementManager = dataManagementManager;
            m_storageManager = storageManager;
            m_jobFrequency = jobFrequency;
            // Alignment keeps every purge on the same grid no matter when the server started.
            NextJobExecutionTime = LantariaEnvironment.Instance.Now.GetNextAlignedOn(m_jobFrequency);
        }

        #endregion constructor

        #region methods

        public void RunNextJobAsync()
        {
            IDataManagementPurgeJob job;
            PurgeDataManagementJobOptions options = CreatePurgeDataManagementJobOptions();
            // The planned time is recorded on the job rather than the actual start time.
            options.SetExecutionTime(NextJobExecutionTime);
            job = m_dataManagementManager.CreatePurgeJob(options);
            // The time is advanced before the purge starts, so a slow purge does not delay the
            // next one.
            NextJobExecutionTime += m_jobFrequency;
            // The purge is not awaited; the job is disposed when its task ends, whether it
            // succeeded or failed.
            m_dataManagementManager.RunPurgeAsync(job).ContinueWith(t => job.Dispose());
        }

        private PurgeDataManagementJobOptions CreatePurgeDataManagementJobOptions()
        {
            // Options are rebuilt for every run, so each job gets its own object stamped with its
            // own execution time.
            var purgeDataManagementJobOptions = new PurgeDataManagementJobOptions();
            HdfDataRepositorySourceOptions source = new HdfDataRepositorySourceOptions() {
                SourceDataRepositoryIdentifier = m_storageManager.DataRepository.Identifier,
            };
            purgeDataManagementJobOptions.PopulateFrom(DataPurge, source);
            return purgeDataManagementJobOptions;
        }

        #endregion methods
    }
}
