/*
 * Schedules recurring database backup jobs. The constructor picks the first start time that is not
 * in the past, and each RunNextJobAsync call starts one backup and moves that time on by one
 * period. A scheduler loop is expected to poll NextJobExecutionTime and call RunNextJobAsync once
 * it is due.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.Server.Common;

using Lantaria.DataManagement.Hdf.Copy.Options;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    class DataBaseBackupSchedulerTask : IDataManagementJobScheduler
    {
        #region fields

        private readonly IDataManagementManager m_dataManagementManager;
        private readonly IStorageManager m_storageManager;
        private readonly Duration m_jobFrequency;

        #endregion fields

        #region properties

        public DatabaseBackup DatabaseBackup { get; }
        public DateTime NextJobExecutionTime { get; private set; }

        #endregion properties

        #region constructor

        public DataBaseBackupSchedulerTask(IDataManagementManager dataManagementManager, IStorageManager storageManager, DatabaseBackup backup)
        {
            DatabaseBackup = backup;
            m_dataManagementManager = dataManagementManager;
            m_storageManager = storageManager;
            m_jobFrequency = backup.BackupPeriodicity;

            // The first candidate is today's StartBackupAt time, and the loop steps it forward by
            // whole periods until it is no earlier than now. With StartBackupAt 02:00, a 6 hour
            // period and now at 09:30, it goes 02:00, 08:00, 14:00. A time exactly equal to now is
            // kept, so the job runs on the first poll.
            this.NextJobExecutionTime = LantariaEnvironment.Instance.Now.Date + backup.StartBackupAt;
            while (this.NextJobExecutionTime < LantariaEnvironment.Instance.Now) {
                this.NextJobExecutionTime += (TimeSpan)m_jobFrequency;
            }
        }

        #endregion constructor

        #region methods

        public void RunNextJobAsync()
        {
            IDataManagementBackupJob job;
            BackupDataManagementJobOptions options = this.CreateBackupDataManagementJobOptions();
            // The job is stamped with the planned time, not the moment the call happens, so a late
            // poll does not shift the backup's timestamp.
            options.SetExecutionTime(this.NextJobExecutionTime);
            job = m_dataManagementManager.CreateBackupJob(options);
            // The time is advanced before the job starts, so the schedule stays on the original
            // grid however long the backup takes.
            this.NextJobExecutionTime += (TimeSpan)m_jobFrequency;
            // The job is not awaited; ContinueWith disposes it once the backup task ends, whether
            // it succeeded or failed.
            m_dataManagementManager.RunBackupAsync(job).ContinueWith(t => job.Dispose());
        }

        private BackupDataManagementJobOptions CreateBackupDataManagementJobOptions()
        {
            var backupDataManagementJobOptions = new BackupDataManagementJobOptions();
            HdfDataRepositorySourceOptions source = new HdfDataRepositorySourceOptions() {
                SourceDataRepositoryIdentifier = m_storageManager.DataRepository.Identifier,
            };
            backupDataManagementJobOptions.PopulateFrom(DatabaseBackup, source);
            return backupDataManagementJobOptions;
        }

        #endregion methods
    }
}
