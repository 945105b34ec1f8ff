using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.FileRollManagement;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement.Copy
{
    public class DataManagementCopyJobExecution : DataManagementWorkerJobExecution, IDataManagementCopyJobExecution
    {
        private readonly ILantariaDataManagementService _dataManagementService;

        private readonly DataManagementCopyJob _copyJob;

        private readonly IEnumerable<string> _headerLines;

        private readonly IDataRepository _sourceDataRepository;

        private readonly IFileRollManager _fileRollManager;

        private readonly int _jobExecutionOccurenceNumber;

        public DataManagementCopyJobExecution(ILantariaDataManagementService dataManagementService, DataManagementCopyJob copyJob, int jobExecutionOccurenceNumber, IEnumerable<string> headerLines, IDataRepository sourceDataRepository, IFileRollManager fileRollManager)
        {
            _dataManagementService = dataManagementService ?? throw new ArgumentNullException(nameof(dataManagementService));
            _copyJob = copyJob ?? throw new ArgumentNullException(nameof(copyJob));
            _jobExecutionOccurenceNumber = jobExecutionOccurenceNumber;
            _headerLines = headerLines;
            _sourceDataRepository = sourceDataRepository;
            _fileRollManager = fileRollManager;
            CopyTimeRange = copyJob.DataCopyOptions.CopyDefinition.TimeRangeOptions.GetExportRange(sourceDataRepository, copyJob.DataCopyOptions.ExecutionTime, copyJob.DataCopyOptions.CopyDefinition.IncrementalCopy, jobExecutionOccurenceNumber, copyJob.DataCopyOptions.CopyDefinition.IncrementalCopyPeriod);
        }

        public override IDataManagementJob DataManagementJob => _copyJob;

        IDataManagementCopyJob IDataManagementCopyJobExecution.DataManagementJob => _copyJob;

        public bool AlarmDetectedInFile { get; private set; }

        public TimeRange CopyTimeRange { get; }

        public override int JobExecutionOccurenceNumber => _jobExecutionOccurenceNumber;

        protected override IDataManagementJobWorker CreateJobWorker()
        {
            return _dataManagementService.CopyOperations.CreateDataRepositoryCopyBackgroundWorker(_copyJob.DataCopyOptions, _fileRollManager, _jobExecutionOccurenceNumber, _copyJob.TotalNumberOfExecution, _headerLines, _sourceDataRepository);
        }

        protected override void OnJobWorkerCompleted(IDataManagementJobWorker jobWorker)
        {
            if (jobWorker is IDataManagementCopyJobWorker copyJobWorker)
            {
                AlarmDetectedInFile = copyJobWorker.AlarmDetectedInFile;
                if (AlarmDetectedInFile)
                {
                    _copyJob.AlarmDetectedInCreatedFile = true;
                }
                if (copyJobWorker.DestinationRepository != null)
                {
                    _copyJob.DestinationDataRepository = copyJobWorker.DestinationRepository;
                }
            }
        }
    }
}
