#region Using directives

using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;

using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;

using System;
using System.Threading;
using System.Threading.Tasks;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement
{
    /// <summary>
    /// A <see cref="IDataManagementBackupJobWorker"/> with a <see cref="IDataRepository"/>.
    /// </summary>
    public sealed class DataRepositoryDataManagementBackupWorker : DataManagementJobWorker,
        IDataManagementBackupJobWorker
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(Schema.ch_AlraBex_Lantaria_Data_Server._04_Diagnostic._02_Logging.DataRepositoryDataManagementBackupWorker);
        #region private fields

        private readonly BackupDataManagementJobOptions _backupOptions;
        private readonly IDataRepository _dataRepository;
        private DataRepositoryJobLog _dataRepositoryJobLog;
        private bool _cancellationPending;
        private bool _isBusy;
        private readonly bool _createRepository;
        private IDataRepositoryBackup _dataRepositoryBackup;

        private readonly ManualResetEvent _runFinishedManualResetEvent = new ManualResetEvent(false);
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        private readonly ILantariaDataManagementService _dataManagementService;
        #endregion

        #region public properties
        
        /// <summary>
        /// available <see cref="DataManagementJobWorker"/> events.
        /// </summary>
        #pragma warning disable 67
        public override event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
        #pragma warning restore 67

        #pragma warning disable 67
        public override event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;
        #pragma warning restore 67

        #pragma warning disable 67
        public override event EventHandler<string> InformationGenerated;
        #pragma warning restore 67

        /// <summary>
        /// Gets a value indicating whether cancellation is pending.
        /// </summary>
        /// <value>
        ///   <c>true</c> if cancellation is pending; otherwise, <c>false</c>.
        /// </value>
        public override bool CancellationPending
        {
            get { return _cancellationPending; }
        }

        /// <summary>
        /// Gets a value indicating whether this task is trashable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is trashable; otherwise, <c>false</c>.
        /// </value>
        public override bool IsTrashable { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        public override bool IsBusy
        {
            get { return _isBusy; }
        }

        /// <summary>
        /// Gets a value indicating whether this task shows determinate progress.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance reports determined progress; otherwise, <c>false</c>.
        /// </value>
        public override bool IsProgressDeterminate { get; } = true;
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="T:DataRepositoryDataManagementBackupWorker"/> class.
        /// </summary>
        /// <param name="dataManagementService">Data management service</param>
        /// <param name="backupOptions">The backup options.</param>
        /// <param name="dataRepository">The <see cref="IDataRepository"/>.</param>
        public DataRepositoryDataManagementBackupWorker(ILantariaDataManagementService dataManagementService, BackupDataManagementJobOptions backupOptions, IDataRepository dataRepository)
        {
            _backupOptions = backupOptions ?? throw new ArgumentNullException(nameof(backupOptions));
            // When no repository is passed in, the worker opens one itself from the source
            // identifier and owns it. It disposes only that repository when a run ends. A
            // repository passed in by the caller is never disposed here.
            _createRepository = dataRepository == null;
            _dataRepository = _createRepository ? CreateRepository() : dataRepository;
            _dataManagementService = dataManagementService;
        }
        #endregion
        
        #region public methods

        /// <summary>
        /// Starts execution of the backup process
        /// </summary>
        public override async Task RunAsync()
        {
            await MonitoredTask.ExecuteTask( () => {
                _isBusy = true;
                Exception exception = null;
                try
                {
                    // The token from this worker's own source is passed to the backup, so
                    // CancelAsync can reach a backup that is already running.
                    _dataRepositoryBackup = _dataManagementService.BackupOperations.GetDataRepositoryBackup(_dataRepository, _backupOptions, _cancellationTokenSource.Token);

                    if (_backupOptions.CreateLogReportFile)
                    {
                        // The log is created before anything is appended. Every later append
                        // either sits under the same CreateLogReportFile check or uses a
                        // null-conditional call.
                        _dataRepositoryJobLog = new DataRepositoryJobLog(_backupOptions.GetLogReportFilename(true, true), false);
                        _dataRepositoryJobLog.AppendLine(LogHeader(), false, 0);
                    }

                    NotifySubTaskStarted();

                    // The handler is detached in the finally block, so it is removed even when
                    // Backup throws.
                    _dataRepositoryBackup.ProgressChanged += OnDataRepositoryBackupProgressChanged;
                    try
                    {
                        _dataRepositoryBackup.Backup();
                    }
                    finally
                    {
                        _dataRepositoryBackup.ProgressChanged -= OnDataRepositoryBackupProgressChanged;
                    }

                    NotifySubTaskFinished();

                    if (_backupOptions.CreateLogReportFile)
                    {
                        _dataRepositoryJobLog.AppendLine(DataManagementHelper.GetLogReportFooter(Properties.Resources.BackupSubTask_BackupData), false, 0);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is recorded so its message can travel with the completion
                    // event. It is then rethrown unchanged.
                    exception = ex;
                    throw;
                }
                finally
                {
                    // Only a repository this worker opened itself is disposed.
                    if (_createRepository)
                        _dataRepository?.Dispose();

                    _dataRepositoryJobLog?.Dispose();

                    // The event is set before _isBusy is cleared, so a CancelAsync that saw
                    // _isBusy as true wakes up. The event is never reset, so once a run has ended,
                    // any later wait returns at once.
                    _runFinishedManualResetEvent.Set();
                    _isBusy = false;

                    // On success the message is null. The second argument reports whether
                    // cancellation was requested, even if the backup ran to the end.
                    RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(exception?.Message, CancellationPending));
                }

            }, nameof(RunAsync)).ConfigureAwait(false);
        }

        /// <summary>
        /// Cancels the process execution
        /// </summary>
        public override async Task CancelAsync()
        {
            // Both the flag and the token are set whether or not a run is active. If nothing is
            // running, no events are raised.
            _cancellationPending = true;
            _cancellationTokenSource.Cancel();

            if (_isBusy)
            {
                await MonitoredTask.ExecuteTask(() => {
                    NotifySubTaskCancelled();
                    _logger.Information("DataRepositoryDataManagementBackupWorker::CancelAsync => Wait for running loading to finish");
                    // This is checked again because the run may have ended between the first check
                    // and this point.
                    if (_isBusy)
                    {
                        _runFinishedManualResetEvent.WaitOne();
                        // This is raised after the wait, with no message and cancelled set to
                        // true. RunAsync raises the same event from its own finally block.
                        RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, true));
                    }
                }, nameof(CancelAsync)).ConfigureAwait(false);
            }
        }
        /// <summary>
        /// called when object is disposed
        /// </summary>
        public override void Dispose()
        {
            // This blocks until a running backup has released the wait event. Only then is the
            // token source disposed, because the running backup holds its token.
            CancelAsync().Wait();
            _cancellationTokenSource.Dispose();
        }

        #endregion
        #region private methods

        /// <summary>
        /// Create a new instance of <see cref="IDataRepository"/> based on the source data repository identifier
        /// </summary>
        /// <returns>A instance of <see cref="IDataRepository"/>.</returns>
        private IDataRepository CreateRepository()
        {
            // The repository is returned exactly as the out parameter leaves it. The call's own
            // return value is not used.
            DataRepositoryProvider.GetDataRepository(_backupOptions.SourceOptions.SourceDataRepositoryIdentifier, out var repository, null);
            return repository;
        }
        /// <summary>
        /// Notifies that a new subtask has started.
        /// </summary>
        private void NotifySubTaskStarted()
        {
            // A new subtask always starts at 0 percent.
            ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(0, Properties.Resources.BackupSubTask_BackupData, Properties.Resources.Backup_StartingMessage, false));
            if (_backupOptions.CreateLogReportFile)
            {
                _dataRepositoryJobLog?.AppendLine(Properties.Resources.Backup_StartingMessage, true, 0);
            }
        }

        /// <summary>
        /// Notifies that a new subtask finished.
        /// </summary>
        private void NotifySubTaskFinished()
        {
            // The finished step reports 100 percent. The log entry records the subtask name, not
            // the finished message.
            ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(100, Properties.Resources.BackupSubTask_BackupData, Properties.Resources.Backup_FinishedMessage, false));
            if (_backupOptions.CreateLogReportFile)
            {
                _dataRepositoryJobLog?.AppendLine(Properties.Resources.BackupSubTask_BackupData, true, 100);
            }
        }

        /// <summary>
        /// Notifies that a new subtask is cancelled.
        /// </summary>
        private void NotifySubTaskCancelled()
        {
            // Cancelling is reported at 100 percent, the same value used when the subtask
            // finishes.
            ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(100, Properties.Resources.BackupSubTask_BackupData, Properties.Resources.DataBackup_Cancelling, false));
            if (_backupOptions.CreateLogReportFile)
            {
                _dataRepositoryJobLog?.AppendLine(Properties.Resources.BackupSubTask_BackupData, true, 100);
            }
        }

        /// <summary>
        /// return a header to the log report file.
        /// </summary>
        /// <returns>A report file header.</returns>
        private string LogHeader()
        {
            // The header also goes to InformationGenerated subscribers, not only to the log file.
            var header = DataManagementHelper.GetLogReportHeader(_dataManagementService.BackupOperations.DataManagementOperationName, null, Properties.Resources.LogReport_Backup);
            NotifyInformationGenerated(header);
            return header;
        }

        private void NotifyInformationGenerated(string message)
        {
            InformationGenerated?.Invoke(this, message);
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Called when the data backup progress has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="VerboseProgressChangedEventArgs"/> instance containing the event data.</param>
        private void OnDataRepositoryBackupProgressChanged(object sender, VerboseProgressChangedEventArgs args)
        {
            // The backup's event args are forwarded unchanged, with this worker as the sender.
            ProgressChanged?.Invoke(this, args);
            if (_backupOptions.CreateLogReportFile)
            {
                _dataRepositoryJobLog?.AppendLine(args.VerboseMessage, true, args.ProgressPercentage);
            }
        }
        #endregion
    }
}
