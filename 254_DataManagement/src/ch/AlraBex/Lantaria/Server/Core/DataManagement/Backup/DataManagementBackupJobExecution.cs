using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement.Backup
{
    public class DataManagementBackupJobExecution : DataManagementWorkerJobExecution, IDataManagementBackupJobExecution
    {
        private readonly ILantariaDataManagementService _dataManagementService;

        private readonly DataManagementBackupJob _backupJob;

        private readonly IDataRepository _sourceDataRepository;

        public DataManagementBackupJobExecution(ILantariaDataManagementService dataManagementService, DataManagementBackupJob backupJob, IDataRepository sourceDataRepository)
        {
            _dataManagementService = dataManagementService ?? throw new System.ArgumentNullException(nameof(dataManagementService));
            _backupJob = backupJob ?? throw new System.ArgumentNullException(nameof(backupJob));
            _sourceDataRepository = sourceDataRepository;
        }

        public override IDataManagementJob DataManagementJob => _backupJob;

        IDataManagementBackupJob IDataManagementBackupJobExecution.DataManagementJob => _backupJob;

        public override int JobExecutionOccurenceNumber => 0;

        protected override IDataManagementJobWorker CreateJobWorker()
        {
            return _dataManagementService.BackupOperations.CreateDataRepositoryBackupBackgroundWorker(_backupJob.DataBackupOptions, _sourceDataRepository);
        }
    }
}
