/*
 * Schedules periodic database backups. The constructor sets the first run time, and each
 * RunNextJobAsync call creates a backup job for that time, moves the schedule forward one period
 * and runs the backup through the data-management manager.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.Server.Common;
using System;
namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal class HealthSurveillanceWorker : IDataManagementJobScheduler
    {
        private readonly IDataManagementManager m_dataManagementManager;
        private readonly IStorageManager m_storageManager;
        private readonly Duration m_jobFrequency;
        public DatabaseBackup DatabaseBackup { get; }
        public DateTime NextJobExecutionTime { get; private set; }
        public HealthSurveillanceWorker(IDataManagementManager dataManagementManager, IStorageManager storageManager, DatabaseBackup backup)
        {
            DatabaseBackup = backup;
            m_dataManagementManager = dataManagementManager;
            m_storageManager = storageManager;
            m_jobFrequency = backup.BackupPeriodicity;
            NextJobExecutionTime = LantariaEnvironment.Instance.Now.Date + backup.StartBackupAt;
            // Moves the start forward by whole periods until it is not in the past. For example,
            // with a start at 02:00, a period of 6 h and the current time 09:30, the candidates
            // are 02:00, 08:00 and 14:00, and 14:00 is kept.
            while (NextJobExecutionTime < LantariaEnvironment.Instance.Now)
            {
                NextJobExecutionTime += (TimeSpan)m_jobFrequency;
            }
        }
        public void RunNextJobAsync()
        {
            var job = CreateBackupDataManagementJobOptions();
            job.SetExecutionTime(NextJobExecutionTime);

            var backupJob = m_dataManagementManager.CreateBackupJob(job);
            // The schedule advances before the backup runs, so the next time does not depend on
            // when this backup ends.
            NextJobExecutionTime += (TimeSpan)m_jobFrequency;
            // ContinueWith runs whether the backup task succeeds or faults, so the job is always
            // disposed after it finishes.
            m_dataManagementManager.RunBackupAsync(backupJob).ContinueWith(t => { backupJob.Dispose(); });
        }
        private BackupDataManagementJobOptions CreateBackupDataManagementJobOptions()
        {
            var options = new BackupDataManagementJobOptions();
            var sourceDataRepositoryOptions = new global::Lantaria.DataManagement.Hdf.Copy.Options.HdfDataRepositorySourceOptions() { SourceDataRepositoryIdentifier = m_storageManager.DataRepository.Identifier };
            options.PopulateFrom(DatabaseBackup, sourceDataRepositoryOptions);
            return options;
        }
    }
}
