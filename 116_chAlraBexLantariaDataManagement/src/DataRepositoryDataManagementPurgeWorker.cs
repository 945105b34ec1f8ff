/*
 * Runs a purge of one data repository over an absolute UTC time range as a cancellable background
 * job, reporting progress, summary statistics and an optional log as it goes. RunAsync drives the
 * work: it fixes the time range in the options, gets a purger from the data management service,
 * optionally prepares a summary file and a job log, and purges data types chunk by chunk until the
 * purger reports it is finished or cancellation is requested. It then purges unused
 * configurations, writes the summary and closes the log. Every progress step goes through
 * NotifyProgressChanged, which turns the shared counters into a percentage and mirrors messages
 * into the log. CancelAsync and Dispose set the shared cancellation flag, and CancelAsync waits on
 * the reset event that RunAsync signals when it ends.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataManagement.Summary;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.TimeDisplay;
using ch.AlraBex.Lantaria.Threading;
using Lantaria.DataManagement;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public sealed class DataRepositoryDataManagementPurgeWorker : DataManagementJobWorker, IDataManagementPurgeJobWorker
    {
        #region Constants
        private static readonly Logger _logger = LoggerProvider.GetLogger("DGCXMLDataManagement");
        #endregion


        #region Private Fields
        /// <summary>
        /// Signalled in RunAsync's finally block and waited on by CancelAsync. It is never reset,
        /// so once one run has ended, later waits return at once.
        /// </summary>
        private readonly ManualResetEvent _runFinishedManualResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set by NotifySubTaskStarted so that CancelAsync can label its cancelling message with
        /// the sub-task that is running.
        /// </summary>
        private string _currentSubTask;
        /// <summary>
        /// Float counters, so that the division in NotifyProgressChanged gives a fraction rather
        /// than an integer quotient.
        /// </summary>
        private float _totalOperations;
        private float _operationCounter;
        private readonly PurgeDataManagementJobOptions _purgeOptions;

        /// <summary>
        /// Created only when CreateSummaryFile is set, otherwise null; every use is guarded by the
        /// same option.
        /// </summary>
        private DataRepositorySummaryFlatFile _dataRepositorySummaryFlatFile;
        private readonly IDataRepository _dataRepository;
        /// <summary>
        /// Created only when CreateLogReportFile is set and disposed in RunAsync's finally block.
        /// </summary>
        private DataRepositoryJobLog _dataRepositoryJobLog;

        /// <summary>
        /// Set by CancelAsync, or by Dispose while busy, and never cleared; the purge loop checks
        /// it after each chunk.
        /// </summary>
        private bool _cancellationPending;
        private bool _isBusy;
        /// <summary>
        /// True when the constructor received no repository; the worker then owns the repository it
        /// created and disposes it after the run.
        /// </summary>
        private readonly bool _createRepository;
        private readonly ILantariaDataManagementService _dataManagementService;
        #endregion

        #region Events
        public override event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
        #endregion

        #region Event Handlers
        public override event EventHandler<CompletionProgressChangedEventArgs>
            RunWorkerCompleted;
        #endregion

        #region Delegates
        public override event EventHandler<string> InformationGenerated;
        #endregion

        #region IDataManagementOperation Members

        /// <summary>
        /// Gets a value indicating whether a cancellation has been requested from the user.
        /// </summary>
        public override bool CancellationPending => _cancellationPending;

        /// <summary>
        /// Gets a value indicating whether the progress of the operations can be calculated and is determinate over the whole object's life time.
        /// </summary>
        public override bool IsProgressDeterminate { get; } = true;
        /// <summary>
        /// Gets a value indicating whether the operation can be trashed.
        /// <para>
        /// If true, the user is warned when he tries to close the Dispatcher:
        /// pending trashable operations are taken into account when counting the number of pending tasks.
        /// </para>
        /// <para>Trashable tasks should do stuff like report generation or data purging/merging.</para>
        /// </summary>
        public override bool IsTrashable { get; }

        /// <summary>
        /// Gets a value indicating whether this operation is performing a background task.
        /// </summary>
        public override bool IsBusy => _isBusy;
        #endregion

        #region Properties
        /// <summary>
        /// Resolved once in the constructor from the time range options and ExecutionTime, so every
        /// later use sees the same fixed bounds.
        /// </summary>
        public TimeRange PurgeTimeRange { get; }
        #endregion
        public DataRepositoryDataManagementPurgeWorker(ILantariaDataManagementService dataManagementService, PurgeDataManagementJobOptions purgeOptions, IDataRepository dataRepository)
        {
            _purgeOptions = purgeOptions ?? throw new ArgumentNullException(nameof(purgeOptions));

            // _purgeOptions must already be assigned here, because CreateRepository reads the
            // source repository identifier from it.
            _createRepository = dataRepository == null;
            _dataRepository = _createRepository ? CreateRepository() : dataRepository;
            PurgeTimeRange = DataManagementHelper.CalculateAbsoluteUtcTimeRange(_purgeOptions.TimeRangeOptions, _purgeOptions.ExecutionTime);
            _dataManagementService = dataManagementService;
        }
        #region IDataManagementOperation Members

        /// <summary>
        /// Starts the execution of a background operation asynchronously.
        /// <para>When the operations is finished, the <see cref="RunWorkerCompleted"/> event is fired.</para>
        /// </summary>
        /// <exception cref="InvalidOperationException"><see cref="IDataManagementJobWorker.IsBusy"/> is true.</exception>
        public override async Task RunAsync()
        {
            // The whole job runs inside a delegate handed to MonitoredTask.ExecuteTask under the
            // given task name; RunAsync completes when that delegate does.
            await MonitoredTask.ExecuteTask(
                () =>
                {
                    _isBusy = true;

                    string error = null;
                    try
                    {
                        // Gives the progress counters a non-zero denominator before the purger is
                        // known, so percentages reported while the header is written cannot divide
                        // by zero.
                        InitializeProgressCounters(0);
                        // The options are rewritten to the resolved absolute range as a specified
                        // range, so the purger, and LogHeader's recalculation, work from these
                        // fixed bounds rather than from the original range setting.
                        _purgeOptions.TimeRangeOptions.FromTime = PurgeTimeRange.Min;
                        _purgeOptions.TimeRangeOptions.ToTime = PurgeTimeRange.Max;
                        _purgeOptions.TimeRangeOptions.TimeRangeOption = TimeRangeOption.SpecifiedTimeRange;
                        
                        var repositoryPurger = _dataManagementService.PurgeOperations.GetDataRepositoryPurger(_dataRepository, _purgeOptions);
                        if (_purgeOptions.CreateSummaryFile)
                        {
                            // The summary header names the repository's start file path and the
                            // purge range, and the file is seeded with the purger's list of types
                            // to purge.
                            _dataRepositorySummaryFlatFile = new DataRepositorySummaryFlatFile(
                                String.Format(Properties.Resources.DataManagementOperation_PurgeData, _dataRepository.Identifier.StartFilePath) + Environment.NewLine +
                                String.Format(Properties.Resources.SummaryFile_PurgeTimeRangeFromTo, PurgeTimeRange.Min.GetDateTimeText(), PurgeTimeRange.Max.GetDateTimeText()),
                                Properties.Resources.PurgeSummaryFile_TotalHeading,
                                Properties.Resources.PurgeSummaryFile_CountHeading,
                                repositoryPurger.GetTypesToPurge());
                        }
                        
                        if (_purgeOptions.CreateLogReportFile)
                        {
                            var logFilename = _purgeOptions.GetLogReportFilename(true, true);
                            _dataRepositoryJobLog = new DataRepositoryJobLog(logFilename);

                            // LogHeader also raises InformationGenerated with the same header
                            // text.
                            _dataRepositoryJobLog.AppendLine(LogHeader());
                        }

                        NotifySubTaskStarted(Properties.Resources.PurgeSubTask_PurgingData);
                        // Resets the counters now that the number of data types is known. With 3
                        // types and a summary file, the total is 1 + 3 + 1 + 1 = 6 units.
                        InitializeProgressCounters(repositoryPurger.DataTypesToPurgeCount);
                        
                        PurgeData(repositoryPurger);

                        // On cancellation the configuration purge, summary and footer are skipped;
                        // the finally block still releases resources and raises completion.
                        if (CancellationPending)
                        {
                            return;
                        }

                        NotifySubTaskFinished(Properties.Resources.PurgeSubTask_PurgingData);

                        NotifySubTaskStarted(Properties.Resources.PurgeSubTask_PurgingConfigurations);
                        PurgeConfigurations(repositoryPurger);
                        NotifySubTaskFinished(Properties.Resources.PurgeSubTask_PurgingConfigurations);

                        if (_purgeOptions.CreateSummaryFile)
                        {
                            NotifySubTaskStarted(Properties.Resources.SubTask_WritingSummaryFile);
                            WriteSummary(_dataRepository);
                            NotifySubTaskFinished(Properties.Resources.SubTask_WritingSummaryFile);
                        }


                        if (_purgeOptions.CreateLogReportFile)
                        {
                            _dataRepositoryJobLog.AppendLine(DataManagementHelper.GetLogReportFooter(Properties.Resources.PurgeSubTask_PurgingData));
                        }
                    }
                    catch (Exception exception)
                    {
                        // The message is kept for the completion event, and the exception is
                        // rethrown so the monitored task still observes the failure.
                        error = exception.Message;
                        throw;
                    }
                    finally
                    {
                        // A repository passed in by the caller is left open; only one this worker
                        // created is disposed.
                        if (_createRepository)
                        {
                            _dataRepository?.Dispose();
                        }
                        _dataRepositoryJobLog?.Dispose();
                        // Signalled before the busy flag is cleared, so a CancelAsync waiting on
                        // it resumes once cleanup is done.
                        _runFinishedManualResetEvent.Set();
                        
                        _isBusy = false;
                        // The error is null on success, and the cancellation flag tells listeners
                        // whether the run stopped early.
                        RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(error, CancellationPending));
                    }
                },
            "DataRepositoryDataManagementPurgeJobTask").ConfigureAwait(false);
        }



        /// <summary>
        /// Asynchronously requests a cancellation pending.
        /// </summary>
        public override async Task CancelAsync()
        {
            // Set before the monitored task starts, so the purge loop can see the request while
            // this method is still reporting.
            _cancellationPending = true;
            await MonitoredTask.ExecuteTask(
                () =>
                {
                    NotifyProgressChanged(false, _currentSubTask, Properties.Resources.DataPurge_Cancelling);
                    _logger.Information($"PurgeTimeRange = {_purgeOptions.TimeRangeOptions.FromTime} to {_purgeOptions.TimeRangeOptions.ToTime} wait for cancel response");
                    // When no run is active, only the cancelling message is reported and nothing
                    // blocks.
                    if (_isBusy)
                    {
                        // Blocks this task until RunAsync's finally block has run.
                        _runFinishedManualResetEvent.WaitOne();
                        RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, true));
                    }

                },
            "DataRepositoryDataManagementPurgeJobCancelTask").ConfigureAwait(false);
        }


        /// <summary>
        /// Performs application-defined tasks associated with disposing resources.
        /// </summary>
        public override void Dispose()
        {
            // Only requests cancellation when a run is active; it releases neither the repository
            // nor the reset event.
            if (_isBusy)
            {
                _cancellationPending = true;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Progress is measured in units: one per data type, one for configurations, one if a
        /// summary is written, plus one more. Sub-task completions and each type's first chunk
        /// consume them, so with 3 types and a summary the finishes land on 50%, 66%, 83% and 100%.
        /// </summary>
        private void InitializeProgressCounters(int dataTypesToPurgeCount)
        {
            _totalOperations = 1;                               // 100% for all of purge.

            _totalOperations += dataTypesToPurgeCount;          // 1% for each datatype to purge

            _totalOperations++;                           // 1% for deleting configurations.

            _totalOperations += _purgeOptions.CreateSummaryFile ? 1 : 0;    // 1% for writing summary file.
            
            _operationCounter = 0;                              // 0% done.
        }

        /// <summary>
        /// Looks up the repository named by the source options through DataRepositoryProvider,
        /// which returns it in the out parameter.
        /// </summary>
        private IDataRepository CreateRepository()
        {
            IDataRepository dataRepository;

            DataRepositoryProvider.GetDataRepository(_purgeOptions.SourceOptions.SourceDataRepositoryIdentifier, out dataRepository);

            return dataRepository;
        }

        /// <summary>
        /// Each pass purges one chunk through Purge. The loop ends when no types remain, when the
        /// purger reports it is finished, or when cancellation is requested between chunks.
        /// </summary>
        private void PurgeData(IDataRepositoryPurger repositoryPurger)
        {
            if (repositoryPurger == null)
            {
                throw new ArgumentNullException(nameof(repositoryPurger));
            }

            IPurgeStatistics purgeStatistics;
            // Running byte total for the data type currently being purged; it returns to zero when
            // that type's last chunk is seen.
            long purgeSizeInBytes = 0;

            do
            {
                if ((purgeStatistics = Purge(repositoryPurger, out var finished)) == null || finished)
                {
                    break;
                }

                // A zero running total marks the start of a type, so the progress counter advances
                // here once for each data type and the message reports zero bytes.
                if (purgeSizeInBytes == 0)
                {
                    NotifyProgressChanged(true, Properties.Resources.PurgeSubTask_PurgingData, string.Format(Properties.Resources.PurgingData_VerboseMessage, purgeStatistics.ContentIdentifier.Name, purgeSizeInBytes, string.Empty));
                }

                purgeSizeInBytes += purgeStatistics.PurgedSizeInBytes;

                if (_purgeOptions.CreateSummaryFile)
                {
                    // Each chunk's purged size and its first and last entries are added to the
                    // summary under its content identifier.
                    _dataRepositorySummaryFlatFile.AddStatistic(purgeStatistics.ContentIdentifier, -1, purgeStatistics.PurgedSizeInBytes, purgeStatistics.FirstEntry, purgeStatistics.LastEntry);
                }

                // Chunks that purged nothing and carry no extra information produce no message;
                // otherwise the message is sent as a verbose update showing the running total.
                if (purgeStatistics.PurgedSizeInBytes != 0 || !string.IsNullOrEmpty(purgeStatistics.AdditionalInformation))
                {
                    NotifyProgressChanged(false, Properties.Resources.PurgeSubTask_PurgingData, string.Format(Properties.Resources.PurgingData_VerboseMessage, purgeStatistics.ContentIdentifier.Name, purgeSizeInBytes, purgeStatistics.AdditionalInformation), true);
                }

                // The purger marks a type's final chunk, which resets the total so that the next
                // chunk counts as the start of a new type.
                if (purgeStatistics.IsLastPurgeForDataType)
                {
                    purgeSizeInBytes = 0;
                    NotifyProgressChanged(false, Properties.Resources.PurgeSubTask_PurgingData, string.Format(Properties.Resources.PurgingData_FinishedMessage, purgeStatistics.ContentIdentifier.Name));
                }
            } while (!CancellationPending);
        }

        /// <summary>
        /// Looks at the first type the purger still lists. If the list is empty it reports finished
        /// without calling PurgeData; otherwise it announces that type and purges one chunk of it.
        /// </summary>
        private IPurgeStatistics Purge(IDataRepositoryPurger dataRepositoryPurger, out bool finished)
        {
            var pair = dataRepositoryPurger.GetTypesToPurge().FirstOrDefault();
            if (pair == null)
            {
                finished = true;
                return null;
            }

            NotifyProgressChanged(false, Properties.Resources.PurgeSubTask_PurgingData, string.Format(Properties.Resources.PurgingData_StartingMessage, pair.Item1.Name));
            return dataRepositoryPurger.PurgeData(out finished);
        }

        /// <summary>
        /// Deletes configurations the purger finds unused and reports each deleted revision, or a
        /// single message when none were deleted.
        /// </summary>
        private void PurgeConfigurations(IDataRepositoryPurger repositoryPurger)
        {
            if (repositoryPurger == null)
            {
                throw new ArgumentNullException(nameof(repositoryPurger));
            }

            repositoryPurger.PurgeUnusedConfigurations(out var deletedConfigurations);
            if (!deletedConfigurations.Any())
            {
                NotifyProgressChanged(false, Properties.Resources.PurgeSubTask_PurgingConfigurations, Properties.Resources.PurgingConfigurations_ZeroPurged);
            }

            foreach (var lantariaConfiguration in deletedConfigurations)
            {
                NotifyProgressChanged(false, Properties.Resources.PurgeSubTask_PurgingConfigurations, string.Format(Properties.Resources.PurgingConfigurations_VerboseMessage, lantariaConfiguration.Revision));

                if (_purgeOptions.CreateSummaryFile)
                {
                    // Deleted configurations go into the summary with the arguments 1 and 1, while
                    // WriteSummary adds the configurations that remain with 1 and 0.
                    _dataRepositorySummaryFlatFile.AddConfiguration(lantariaConfiguration, 1, 1);
                }
            }
        }

        /// <summary>
        /// Adds every configuration revision still in the repository to the summary, then writes
        /// the file to the summary filename from the options.
        /// </summary>
        private void WriteSummary(IDataRepository repository)
        {
            if (repository == null)
            {
                throw new ArgumentNullException(nameof(repository));
            }

            var configurationReader = repository.ConfigurationAccess.GetReader();
            foreach (var lantariaConfiguration in from configRevision in configurationReader.GetRevisions()
                                             select configurationReader.GetConfiguration(configRevision))
            {
                _dataRepositorySummaryFlatFile.AddConfiguration(lantariaConfiguration, 1, 0);
            }

            _dataRepositorySummaryFlatFile.WriteSummaryToFile(_purgeOptions.GetSummaryFilename(true, true), false);
        }

        /// <summary>
        /// A sub-task start does not advance progress by default, but a finish does, which is how
        /// the data, configuration and summary steps each consume their unit.
        /// </summary>
        private void NotifySubTaskStarted(string subTask, bool updateProgress = false)
        {
            _currentSubTask = subTask;
            NotifyProgressChanged(updateProgress, subTask, subTask + " " + Properties.Resources.SubTask_Started);
        }

        private void NotifySubTaskFinished(string subTask, bool updateProgress = true)
        {
            NotifyProgressChanged(updateProgress, subTask, subTask + " " + Properties.Resources.SubTask_Finished);
        }

        private void NotifyProgressChanged(bool increment, string subTask, string verboseMessage, bool isVerboseMessageUpdate = false)
        {
            // Advances the counter by one unit only when asked; otherwise the current percentage
            // is reported again.
            _operationCounter = increment ? ++_operationCounter : _operationCounter;

            // The cast truncates, so 4 of 6 units reports 66, not 67.
            var progressPercentage = (int)((_operationCounter / _totalOperations) * 100.0);
            ProgressChanged?.Invoke(this,
            new VerboseProgressChangedEventArgs(progressPercentage, subTask, verboseMessage, isVerboseMessageUpdate));

            if (_purgeOptions.CreateLogReportFile)
            {
                // The null check matters because progress can be reported before the log exists,
                // for example by CancelAsync when no run is active.
                _dataRepositoryJobLog?.AppendLine(verboseMessage, true, progressPercentage);
            }
        }
        /// <summary>
        /// Recomputes the range from the options that RunAsync has already set to the fixed bounds,
        /// shows it in local time in the header, and broadcasts the header before returning it.
        /// </summary>
        private string LogHeader()
        {
            var timeRange = DataManagementHelper.CalculateAbsoluteUtcTimeRange(_purgeOptions.TimeRangeOptions, _purgeOptions.ExecutionTime);
            
            var header = DataManagementHelper.GetLogReportHeader(_dataManagementService.PurgeOperations.DataManagementOperationName, timeRange.ToLocalTime(), Properties.Resources.LogReport_Purging);
            NotifyInformationGenerated(header);

            return header;
        }
        private void NotifyInformationGenerated(string message)
        {
            InformationGenerated?.Invoke(this, message);
        }
        #endregion
    }
}
