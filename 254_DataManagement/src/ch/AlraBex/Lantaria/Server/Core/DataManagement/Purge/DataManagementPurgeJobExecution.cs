using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement.Purge
{
    public class DataManagementPurgeJobExecution : DataManagementWorkerJobExecution, IDataManagementPurgeJobExecution
    {
        private readonly ILantariaDataManagementService _dataManagementService;

        private readonly DataManagementPurgeJob _purgeJob;

        private readonly IDataRepository _sourceDataRepository;

        public DataManagementPurgeJobExecution(ILantariaDataManagementService dataManagementService, DataManagementPurgeJob purgeJob, IDataRepository sourceDataRepository)
        {
            _dataManagementService = dataManagementService ?? throw new System.ArgumentNullException(nameof(dataManagementService));
            _purgeJob = purgeJob ?? throw new System.ArgumentNullException(nameof(purgeJob));
            _sourceDataRepository = sourceDataRepository;
            PurgeTimeRange = DataManagementHelper.CalculateAbsoluteUtcTimeRange(purgeJob.DataPurgeOptions.TimeRangeOptions, purgeJob.DataPurgeOptions.ExecutionTime);
        }

        public override IDataManagementJob DataManagementJob => _purgeJob;

        IDataManagementPurgeJob IDataManagementPurgeJobExecution.DataManagementJob => _purgeJob;

        public TimeRange PurgeTimeRange { get; }

        public override int JobExecutionOccurenceNumber => 0;

        protected override IDataManagementJobWorker CreateJobWorker()
        {
            return _dataManagementService.PurgeOperations.CreateDataRepositoryPurgeBackgroundWorker(_purgeJob.DataPurgeOptions, _sourceDataRepository);
        }
    }
}
