/*
 * Runs purge jobs for one purge configuration at a fixed frequency. The first execution time is
 * aligned from the current time and the frequency. Each RunNextJobAsync builds fresh options from
 * the configuration and the storage manager's repository, stamps them with the due time, and
 * creates and starts the job without waiting for it. It then advances the next time by one
 * frequency and disposes the job once it completes.
 */
#region Using Directives

using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.Server.Common;
using Lantaria.DataManagement.Hdf.Copy.Options;

#endregion

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal class DataPurgeSchedulerTask : IDataManagementJobScheduler
    {
        private readonly IDataManagementManager m_dataManagementManager;

        private readonly IStorageManager m_storageManager;
        private readonly TimeSpan m_jobFrequency;

        public DataPurge DataPurge { get; }

        public DateTime NextJobExecutionTime { get; private set; }

        public DataPurgeSchedulerTask(IDataManagementManager dataManagementManager, IStorageManager storageManager, DataPurge dataPurge, TimeSpan jobFrequency)
        {
            DataPurge = dataPurge;
            m_dataManagementManager = dataManagementManager;
            m_storageManager = storageManager;
            m_jobFrequency = jobFrequency;

            NextJobExecutionTime = LantariaEnvironment.Instance.Now.GetNextAlignedOn(m_jobFrequency);
        }

        public void RunNextJobAsync()
        {
            var options = CreatePurgeDataManagementJobOptions();
            // The job carries the slot it was due for, even when the worker triggers it late.
            options.SetExecutionTime(NextJobExecutionTime);

            var job = m_dataManagementManager.CreatePurgeJob(options);

            // The time is advanced before the job starts, so the scheduler sees the next slot as
            // soon as this call returns. With a one-hour frequency, 10:00 becomes 11:00.
            NextJobExecutionTime += m_jobFrequency;

            // ContinueWith runs whether the purge succeeds or fails, so the job is disposed either
            // way. The scheduler thread does not wait for it.
            m_dataManagementManager.RunPurgeAsync(job).ContinueWith(t => job.Dispose());
        }

        private PurgeDataManagementJobOptions CreatePurgeDataManagementJobOptions()

        {
            var purgeDataManagementJobOptions = new PurgeDataManagementJobOptions();


            // The options are rebuilt on every run, so the repository identifier is read from the
            // storage manager each time.
            var dataRepositorySourceOptions = new HdfDataRepositorySourceOptions
                                              {
                                                  SourceDataRepositoryIdentifier = m_storageManager.DataRepository.Identifier,
                                              };

            purgeDataManagementJobOptions.PopulateFrom(DataPurge, dataRepositorySourceOptions);

            return purgeDataManagementJobOptions;
        }
    }
}
