using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement.Purge
{
    public class DataManagementPurgeJobExecution : DataManagementWorkerJobExecution
    {
        private readonly ILantariaDataManagementService _dataManagementService;

        private readonly DataManagementPurgeJob _purgeJob;

        private readonly IDataRepository _sourceDataRepository;

        public DataManagementPurgeJobExecution(ILantariaDataManagementService dataManagementService, DataManagementPurgeJob purgeJob, IDataRepository sourceDataRepository)
        {
            _dataManagementService = dataManagementService ?? throw new System.ArgumentNullException(nameof(dataManagementService));
            _purgeJob = purgeJob ?? throw new System.ArgumentNullException(nameof(purgeJob));
            _sourceDataRepository = sourceDataRepository;
        }

        public override IDataManagementJob DataManagementJob => _purgeJob;

        public override int JobExecutionOccurenceNumber => 0;

        protected override IDataManagementJobWorker CreateJobWorker()
        {
            return _dataManagementService.PurgeOperations.CreateDataRepositoryPurgeBackgroundWorker(_purgeJob.DataPurgeOptions, _sourceDataRepository);
        }
    }
}
