using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.FileRollManagement;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement.Copy
{
    public class DataManagementCopyJob : IDataManagementTransferJob
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataManagementJobPrimitives");

        private readonly ILantariaDataManagementService _dataManagementService;

        private readonly IConfigurationManager _configurationManager;

        private readonly IDataEntity[] _dataEntities;

        private readonly IEnumerable<string> _headerLines;

        private readonly IDataRepository _sourceDataRepository;

        private readonly IFileRollManager _fileRollManager;

        private readonly IServerGateway[] _serverGateways;

        private readonly IEditableServerConfiguration _editableServerConfiguration;

        private readonly TimeSpan _delayEnsuringAllDataAreWrittenToStreams;

        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        private readonly AutoResetEvent _executionEndedEvent = new AutoResetEvent(false);

        private readonly object _syncLock = new object();

        private DataManagementCopyJobExecution _jobExecution;

        private bool _jobCompleted;

        private bool _isDisposed;

        public DataManagementCopyJob(ILantariaDataManagementService dataManagementService, IConfigurationManager configurationManager, IEnumerable<IDataEntity> dataEntities, CopyDataManagementJobOptions options, IEnumerable<string> headerLines, IDataRepository sourceDataRepository, IFileRollManager fileRollManager, IServerGateway[] serverGateways, IEditableServerConfiguration editableServerConfiguration, TimeSpan delayEnsuringAllDataAreWrittenToStreams)
        {
            _dataManagementService = dataManagementService ?? throw new ArgumentNullException(nameof(dataManagementService));
            _configurationManager = configurationManager ?? throw new ArgumentNullException(nameof(configurationManager));
            DataCopyOptions = options ?? throw new ArgumentNullException(nameof(options));
            _dataEntities = (dataEntities ?? Enumerable.Empty<IDataEntity>()).ToArray();
            _headerLines = headerLines;
            _sourceDataRepository = sourceDataRepository ?? throw new ArgumentNullException(nameof(sourceDataRepository));
            _fileRollManager = fileRollManager;
            _serverGateways = serverGateways ?? new IServerGateway[0];
            _editableServerConfiguration = editableServerConfiguration;
            _delayEnsuringAllDataAreWrittenToStreams = delayEnsuringAllDataAreWrittenToStreams;
            if (DataCopyOptions.ExecutionTime == default(DateTime))
            {
                DataCopyOptions.SetExecutionTime(LantariaEnvironment.Instance.Now);
            }
            if (DataCopyOptions.ReadConfiguration == null)
            {
                DataCopyOptions.ReadConfiguration = _configurationManager.ActiveConfiguration;
            }
            var copyDefinition = DataCopyOptions.CopyDefinition;
            CopyTimeRange = copyDefinition.TimeRangeOptions.GetExportRange(_sourceDataRepository, DataCopyOptions.ExecutionTime, false, 0, copyDefinition.IncrementalCopyPeriod);
            if (copyDefinition.IncrementalCopy && copyDefinition.IncrementalCopyPeriod > TimeSpan.Zero)
            {
                var rangeTicks = (CopyTimeRange.Max - CopyTimeRange.Min).Ticks;
                TotalNumberOfExecution = Math.Max(1, (int)((rangeTicks + copyDefinition.IncrementalCopyPeriod.Ticks - 1) / copyDefinition.IncrementalCopyPeriod.Ticks));
            }
            else
            {
                TotalNumberOfExecution = 1;
            }
        }

        public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<DataManagementJobCompletedEventArgs> Completed;

        public event EventHandler<string> InformationGenerated;

        public event EventHandler<EventArgs<IDataManagementJobExecution>> JobExecutionCreated;

        public Guid Id { get; } = Guid.NewGuid();

        public DataManagementJobTypeDefinition Type { get; } = DataManagementJobTypeDefinition.CopyDataManagementJobTypeDefinition;

        public DataManagementJobStatusDefinition JobStatus { get; private set; } = DataManagementJobStatusDefinition.Queued;

        public CopyDataManagementJobOptions DataCopyOptions { get; }

        public TimeRange CopyTimeRange { get; }

        public int TotalNumberOfExecution { get; }

        public int NumberOfCreatedExecution { get; private set; }

        public bool AlarmDetectedInCreatedFile { get; set; }

        public IDataRepository DestinationDataRepository { get; set; }

        public bool IsTrashable
        {
            get
            {
                var jobExecution = _jobExecution;
                return !_jobCompleted && jobExecution != null && jobExecution.JobStatus == DataManagementJobStatusDefinition.Queued;
            }
        }

        public IEnumerable<IDataManagementJobExecution> TrashedOrCancelledExecutions { get; private set; } = Enumerable.Empty<IDataManagementJobExecution>();

        public void Run()
        {
            lock (_syncLock)
            {
                if (JobStatus == DataManagementJobStatusDefinition.Queued)
                {
                    JobStatus = DataManagementJobStatusDefinition.Running;
                }
                else
                {
                    return;
                }
            }
            MonitoredTask.ExecuteTask(CreateExecutions, "Copy job executions");
        }

        public Task CancelAsync()
        {
            return StopAsync(DataManagementJobStatusDefinition.Cancelled);
        }

        public Task TrashAsync()
        {
            return StopAsync(DataManagementJobStatusDefinition.Trashed);
        }

        public ICompressionData GetCompressionData()
        {
            return null;
        }

        public void Dispose()
        {
            CancelAsync().Wait();
        }

        private void CreateExecutions()
        {
            var copyDefinition = DataCopyOptions.CopyDefinition;
            var cancellationToken = _cancellationTokenSource.Token;
            for (int executionOccurence = 0; executionOccurence < TotalNumberOfExecution; executionOccurence++)
            {
                var executionRangeEnd = CopyTimeRange.Max;
                if (copyDefinition.IncrementalCopy && copyDefinition.IncrementalCopyPeriod > TimeSpan.Zero)
                {
                    var incrementEnd = CopyTimeRange.Min + TimeSpan.FromTicks(copyDefinition.IncrementalCopyPeriod.Ticks * (executionOccurence + 1));
                    if (incrementEnd < executionRangeEnd)
                    {
                        executionRangeEnd = incrementEnd;
                    }
                }
                if (!WaitUntil(executionRangeEnd + _delayEnsuringAllDataAreWrittenToStreams, cancellationToken))
                {
                    return;
                }
                DataManagementCopyJobExecution jobExecution;
                lock (_syncLock)
                {
                    if (_jobCompleted || cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }
                    jobExecution = new DataManagementCopyJobExecution(_dataManagementService, this, executionOccurence, _headerLines, _sourceDataRepository, _fileRollManager);
                    jobExecution.Completed += OnExecutionCompleted;
                    jobExecution.ProgressChanged += OnProgressChanged;
                    jobExecution.InformationGenerated += OnInformationGenerated;
                    _jobExecution = jobExecution;
                    NumberOfCreatedExecution++;
                }
                JobExecutionCreated?.Invoke(this, new EventArgs<IDataManagementJobExecution>(jobExecution));
                WaitHandle.WaitAny(new[] { _executionEndedEvent, cancellationToken.WaitHandle });
                if (_jobCompleted || cancellationToken.IsCancellationRequested)
                {
                    return;
                }
            }
            JobStatus = DataManagementJobStatusDefinition.Finished;
            NotifyJobCompleted();
        }

        private static bool WaitUntil(DateTime dueTime, CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                var waitTime = dueTime - LantariaEnvironment.Instance.Now;
                if (waitTime <= TimeSpan.Zero)
                {
                    return true;
                }
                if (waitTime.TotalMilliseconds > int.MaxValue)
                {
                    waitTime = TimeSpan.FromMilliseconds(int.MaxValue);
                }
                cancellationToken.WaitHandle.WaitOne(waitTime);
            }
            return false;
        }

        private async Task StopAsync(DataManagementJobStatusDefinition status)
        {
            lock (_syncLock)
            {
                if (_isDisposed)
                {
                    return;
                }
                _isDisposed = true;
            }
            if (_jobCompleted)
            {
                return;
            }
            JobStatus = DataManagementJobStatusDefinition.Cancelling;
            _cancellationTokenSource.Cancel();
            var jobExecution = _jobExecution;
            await MonitoredTask.ExecuteTask(() =>
            {
                if (jobExecution != null)
                {
                    TrashedOrCancelledExecutions = new IDataManagementJobExecution[] { jobExecution };
                    jobExecution.CancelAsync().Wait();
                }
                JobStatus = status;
                NotifyJobCompleted();
            }).ConfigureAwait(false);
        }

        private void NotifyJobCompleted(Exception copyException = null)
        {
            lock (_syncLock)
            {
                if (_jobCompleted)
                {
                    return;
                }
                _jobCompleted = true;
            }
            try
            {
                Completed?.Invoke(this, new DataManagementJobCompletedEventArgs(JobStatus, copyException));
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Exception in 'DataCopyJob Completed'");
            }
        }

        private void OnExecutionCompleted(object sender, DataManagementJobCompletedEventArgs completionProgressChangedEventArgs)
        {
            var jobExecution = (DataManagementCopyJobExecution)sender;
            jobExecution.Completed -= OnExecutionCompleted;
            jobExecution.ProgressChanged -= OnProgressChanged;
            jobExecution.InformationGenerated -= OnInformationGenerated;
            jobExecution.Dispose();
            if (completionProgressChangedEventArgs.Status != DataManagementJobStatusDefinition.Finished && JobStatus != DataManagementJobStatusDefinition.Cancelling)
            {
                JobStatus = completionProgressChangedEventArgs.Status;
                NotifyJobCompleted(completionProgressChangedEventArgs.Error);
            }
            _executionEndedEvent.Set();
        }

        private void OnProgressChanged(object sender, VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            ProgressChanged?.Invoke(this, verboseProgressChangedEventArgs);
        }

        private void OnInformationGenerated(object sender, string information)
        {
            InformationGenerated?.Invoke(this, information);
        }
    }
}
