using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement.Backup
{
    public class DataManagementBackupJob : IDataManagementBackupJob, IDataManagementRunnableJob
    {
        private readonly IDataRepository _sourceDataRepository;
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataManagementJobPrimitives");

        private readonly ILantariaDataManagementService _dataManagementService;

        private DataManagementBackupJobExecution _jobExecution;

        private bool _jobCompleted;

        private bool _isDisposed;
        private readonly Object _syncLock = new Object();

        public DataManagementBackupJob(ILantariaDataManagementService dataManagementService, BackupDataManagementJobOptions options, IDataRepository sourceDataRepository)
        {
            DataBackupOptions = options ?? throw new ArgumentNullException(nameof(options));
            _sourceDataRepository = sourceDataRepository ?? throw new ArgumentNullException(nameof(sourceDataRepository));
            this._dataManagementService = dataManagementService;
        }


        public Guid Id { get; } = Guid.NewGuid();

        public DataManagementJobTypeDefinition Type { get; } = DataManagementJobTypeDefinition.BackupDataManagementJobTypeDefinition;

        public DataManagementJobStatusDefinition JobStatus { get; private set; } = DataManagementJobStatusDefinition.Queued;
        public int TotalNumberOfExecution { get; } = 1;


        public void Run()
        {
            lock (_syncLock)
            {
                if (JobStatus == DataManagementJobStatusDefinition.Queued)
                {
                    JobStatus = DataManagementJobStatusDefinition.Running;
                }
                else if (JobStatus != DataManagementJobStatusDefinition.Running)
                {
                    return;
                }
            }
            _jobExecution = new DataManagementBackupJobExecution(_dataManagementService, this, _sourceDataRepository);
            _jobExecution.Completed += OnExecutionCompleted;
            _jobExecution.ProgressChanged += OnProgressChanged;
            _jobExecution.InformationGenerated += OnInformationGenerated;

            JobExecutionCreated?.Invoke(this, new EventArgs<IDataManagementJobExecution>(_jobExecution));
        }

        public async Task CancelAsync()
        {
            lock (_syncLock)
            {
                if (_isDisposed) return;
                _isDisposed = true;
            }
            if (_jobCompleted) return;
            JobStatus = DataManagementJobStatusDefinition.Cancelling;
            var jobExecution = _jobExecution;
            await MonitoredTask.ExecuteTask(() =>
            {
                if (jobExecution != null)
                {
                    TrashedOrCancelledExecutions = new[] { jobExecution };
                    jobExecution.CancelAsync().Wait();
                }
                JobStatus = DataManagementJobStatusDefinition.Cancelled;
                NotifyJobCompleted();
            }).ConfigureAwait(false);
        }

        public Task TrashAsync()
        {
            throw new NotSupportedException();
        }

        public ICompressionData GetCompressionData()
        {
            return null;
        }

        public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<DataManagementJobCompletedEventArgs> Completed;
        public event EventHandler<string> InformationGenerated;
        public event EventHandler<EventArgs<IDataManagementJobExecution>> JobExecutionCreated;

        public bool IsTrashable
        {
            get;
        }
        public IEnumerable<IDataManagementJobExecution> TrashedOrCancelledExecutions
        {
            get;
            private set;
        }

        public BackupDataManagementJobOptions DataBackupOptions { get; }

        private void NotifyJobCompleted(Exception backupExceptionMessage = null)
        {
            if (!_jobCompleted)
            {
                _jobCompleted = true;

                try
                {
                    Completed?.Invoke(this, new DataManagementJobCompletedEventArgs(JobStatus, backupExceptionMessage));
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Exception in 'DataBackupJob Completed'");
                }
            }
        }

        public void Dispose()
        {
            CancelAsync().Wait();
        }


        private void OnExecutionCompleted(object sender, DataManagementJobCompletedEventArgs completionProgressChangedEventArgs)
        {
            _jobExecution.Dispose();

            JobStatus = completionProgressChangedEventArgs.Status;

            NotifyJobCompleted(completionProgressChangedEventArgs.Error);
        }

        private void OnProgressChanged(object sender, VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            ProgressChanged?.Invoke(this, verboseProgressChangedEventArgs);
        }

        private void OnInformationGenerated(object sender, string s)
        {
            InformationGenerated?.Invoke(this, s);
        }
    }
}
