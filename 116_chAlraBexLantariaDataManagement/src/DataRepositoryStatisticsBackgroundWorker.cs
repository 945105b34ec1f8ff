/*
 * Builds a statistics summary of one data repository in the background and reports progress and
 * the outcome through events. RunAsync marks the worker busy, creates a fresh cancellation source
 * and hands DoWork to MonitoredTask. DoWork opens the repository and resolves the configured time
 * range to absolute UTC times. It then gets a statistics reader from the data management service
 * and feeds per-content statistics and matching configuration revisions into a flat-file summary,
 * which it writes to disk. It can also generate advanced statistics. Progress is a percentage of a
 * precomputed step count, and every run ends with exactly one RunWorkerCompleted event: error,
 * cancelled or completed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataManagement.Summary;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;
using Environment = System.Environment;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public sealed class DataRepositoryStatisticsBackgroundWorker : IBackgroundWorker
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataRepositoryStatisticsBackgroundWorker));
        /// <summary>
        /// Progress counters are floats so that _operationCounter / _totalOperations divides as
        /// floating point before the percentage is truncated to int.
        /// </summary>
        private float _totalOperations;
        private float _operationCounter;
        /// <summary>
        /// Last sub task announced by NotifySubTaskStarted; CancelAsync reports the cancelling
        /// message under this name.
        /// </summary>
        private string _currentSubTask;
        private readonly StatisticsDataManagementJobOptions _statisticsOptions;
        /// <summary>
        /// Replaced on every RunAsync call; until the first run it is null and CancellationPending
        /// reports false.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        private readonly ILantariaDataManagementService _dataManagementService;

        #endregion

        #region Events

        public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;
        public event EventHandler<string> InformationGenerated;

        #endregion

        #region Properties

        public bool IsBusy { get; private set; }

        public bool CancellationPending => _cancellationTokenSource?.IsCancellationRequested ?? false;

        public bool IsProgressDeterminate => true;

        #endregion

        #region Constructor

        public DataRepositoryStatisticsBackgroundWorker(ILantariaDataManagementService dataManagementService, StatisticsDataManagementJobOptions statisticsOptions)
        {
            _statisticsOptions = statisticsOptions ?? throw new ArgumentNullException(nameof(statisticsOptions));
            _dataManagementService = dataManagementService;
        }

        #endregion

        #region Methods
        #region Public Methods

        public async Task RunAsync()
        {
            // Only one run at a time; IsBusy is cleared in DoWork's finally block, not when
            // RunAsync returns.
            if (IsBusy)
            {
                throw new InvalidOperationException(nameof(DataRepositoryStatisticsBackgroundWorker) + @" is already executing. Wait until operation is completed or cancel it with a call to CancelAsync()");
            }

            IsBusy = true;
            _cancellationTokenSource = new CancellationTokenSource();

            // DoWork observes the token only between statistics reads, so cancellation takes
            // effect at the next read.
            await MonitoredTask.ExecuteTask(DoWork, _cancellationTokenSource.Token, nameof(DataRepositoryStatisticsBackgroundWorker)).ConfigureAwait(false);
        }

        public async Task CancelAsync()
        {
            // Reports the cancelling message without advancing the progress counter.
            NotifyProgressChanged(false, _currentSubTask, Properties.Resources.DataSummary_Cancelling);
            _cancellationTokenSource.Cancel();

            // Task.Delay(0) is already complete, so this returns without waiting for DoWork to
            // stop; the final state arrives later through RunWorkerCompleted.
            await Task.Delay(0).ConfigureAwait(false);
        }

        public void Dispose()
        {
        }

        #endregion

        #region Non Public Methods

        #region Preparation methods

        private void InitializeProgressCounters(int dataTypesToQuery)
        {
            // One step per queried type, one each for the collect and config sub tasks, plus one
            // when advanced statistics are enabled. For example, 3 types with advanced statistics
            // give 1 + 3 + 1 + 1 = 6. That matches 3 statistic reads plus 3 NotifySubTaskFinished
            // increments, so the last step reaches 100%.
            _totalOperations = 1;
            _totalOperations += dataTypesToQuery;

            //... for e.g. writing of summary file
            _totalOperations += 1;

            //... for e.g. generating of advanced statistics
            _totalOperations += _statisticsOptions.AdvancedStatisticsOptions.GenerateAdvancedStatistics != false ? 1 : 0;

            _operationCounter = 0;
        }

        #endregion

        private void DoWork()
        {
            IDataRepository repository = null;
            Exception exception = null;

            try
            {
                // The repository is opened with full data access, not metadata only, and is
                // disposed in the finally block whether the run succeeds or not.
                DataRepositoryProvider.GetDataRepository(_statisticsOptions.SourceOptions.SourceDataRepositoryIdentifier, out repository, new DataRepositoryOptions { MetaDataOnlyAccess = false });

                Range<DateTime> calculatedAbsoluteUtcTimeRange = DataManagementHelper.CalculateAbsoluteUtcTimeRange(_statisticsOptions.TimeRangeOptions, _statisticsOptions.ExecutionTime);
                // The computed absolute range is written back into the shared options, so the
                // reader created next and GetSummaryFilename both see absolute UTC times instead
                // of the relative settings.
                _statisticsOptions.TimeRangeOptions.FromTime = calculatedAbsoluteUtcTimeRange.Min;
                _statisticsOptions.TimeRangeOptions.ToTime = calculatedAbsoluteUtcTimeRange.Max;

                //
                // Create read executor
                //
                IDataRepositoryStatisticsReader dataRepositoryStatisticsReader;

                try
                {
                    dataRepositoryStatisticsReader = _dataManagementService.StatisticsOperations.GetDataRepositoryStatisticsExecutor(repository, _statisticsOptions);
                }
                catch (System.IO.IOException ex)
                {
                    _logger.Error(ex);

                    // An IOException while creating the reader is logged and rethrown as an
                    // ApplicationException with a user-facing message. The outer catch then
                    // reports that message as the run's error.
                    throw new ApplicationException(Properties.Resources.Summary_RepositoryIsInUseElsewhere);
                }

                // Must run before the first NotifyProgressChanged call that uses the counters, so
                // it comes before any sub task is announced.
                InitializeProgressCounters(dataRepositoryStatisticsReader.DataTypesToQuery);

                //
                // Collect statistics from data repository
                //
                NotifySubTaskStarted(Properties.Resources.SummarySubTask_CollectingDataStatistics);
                IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> typesToQuery = dataRepositoryStatisticsReader.GetTypesToQuery();

                var summary = new DataRepositorySummaryFlatFile(string.Format(Properties.Resources.DataManagementOperation_DataRepositorySummary, repository.Identifier.StartFilePath) + Environment.NewLine +
                    string.Format(Properties.Resources.SummaryFile_SummaryTimeRangeFromTo, calculatedAbsoluteUtcTimeRange.Min.GetDateTimeText(), calculatedAbsoluteUtcTimeRange.Max.GetDateTimeText()), string.Empty, string.Empty, typesToQuery, true);

                ISummaryStatistics statistic;

                // The reader signals the end of its statistics by returning null.
                while ((statistic = dataRepositoryStatisticsReader.ReadStatistics()) != null)
                {
                    if (_cancellationTokenSource.IsCancellationRequested)
                    {
                        // Returning here still runs the finally block, which disposes the
                        // repository and raises the cancelled completion; no summary file is
                        // written.
                        return;
                    }

                    // CountItems is passed as the current count; the summary accumulates it for
                    // identifiers it already holds.
                    summary.AddStatistic(statistic.ContentIdentifier, statistic.TotalItems, statistic.CountItems, statistic.FirstEntry, statistic.LastEntry);

                    string verboseMessage = string.Format(Properties.Resources.CollectingStatistics_VerboseMessage, statistic.ContentIdentifier.Name, statistic.CountItems, statistic.TotalItems);
                    NotifyProgressChanged(true, Properties.Resources.SummarySubTask_CollectingDataStatistics, verboseMessage);
                }

                NotifySubTaskFinished(Properties.Resources.SummarySubTask_CollectingDataStatistics);

                //
                // Collecting configuration information
                //
                NotifySubTaskStarted(Properties.Resources.SummarySubTask_CollectingConfigStatistics);
                IConfigurationReader configurationReader = repository.ConfigurationAccess.GetReader();

                foreach (int revision in configurationReader.GetRevisions())
                {
                    LantariaConfiguration configuration = configurationReader.GetConfiguration(revision);
                    // The current revision is always included. Other revisions are included only
                    // if their activation–deactivation interval overlaps the summary range,
                    // meaning activation on or before Max and deactivation on or after Min.
                    if (configuration.Status == ConfigurationStatus.Current)
                    {
                        summary.AddConfiguration(configuration, 1, 1);
                    }
                    else if (configuration.ActivationDate <= calculatedAbsoluteUtcTimeRange.Max && configuration.DeactivationDate >= calculatedAbsoluteUtcTimeRange.Min)
                    {
                        summary.AddConfiguration(configuration, 1, 1);
                    }
                }

                string summaryFilename = _statisticsOptions.GetSummaryFilename(true, true);
                summary.WriteSummaryToFile(summaryFilename);

                NotifySubTaskFinished(Properties.Resources.SummarySubTask_CollectingConfigStatistics);

                //
                // Advanced Statistics
                //
                if (_statisticsOptions.AdvancedStatisticsOptions.GenerateAdvancedStatistics)
                {
                    NotifySubTaskStarted(Properties.Resources.SummarySubTask_GeneratingAdvancedStatistics);
                    dataRepositoryStatisticsReader.GenerateAdvancedStatistics();

                    NotifySubTaskFinished(Properties.Resources.SummarySubTask_GeneratingAdvancedStatistics);
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged and kept, so it can be reported as an error completion
                // instead of escaping the worker.
                _logger.Error(ex);

                exception = ex;
            }
            finally
            {
                // The nested finally resets IsBusy and raises the completion event even if
                // disposing the repository throws.
                try
                {
                    repository?.Dispose();
                }
                finally
                {
                    IsBusy = false;

                    // An error takes precedence over cancellation, so a run that failed after a
                    // cancel request is reported as an error.
                    if (exception != null)
                    {
                        NotifyRunWorkerError(exception.Message);
                    }
                    else if (_cancellationTokenSource.IsCancellationRequested)
                    {
                        NotifyRunWorkerCancelled();
                    }
                    else
                    {
                        NotifyRunWorkerCompleted();
                    }
                }
            }
        }

        /// <summary>
        /// Announcing a sub task does not advance progress by default; only finishing it does.
        /// </summary>
        private void NotifySubTaskStarted(string subTask, bool updateProgress = false)
        {
            _currentSubTask = subTask;
            NotifyProgressChanged(updateProgress, subTask, subTask + "..." + Properties.Resources.SubTask_Started);
        }

        private void NotifySubTaskFinished(string subTask, bool updateProgress = true)
        {
            NotifyProgressChanged(updateProgress, subTask, subTask + "..." + Properties.Resources.SubTask_Finished);
        }

        private void NotifyProgressChanged(bool increment, string subTask, string verboseMessage, bool isVerboseMessageUpdate = false)
        {
            EventHandler<VerboseProgressChangedEventArgs> handler = ProgressChanged;

            _operationCounter = increment ? _operationCounter + 1 : _operationCounter;
            // Truncating cast: 1 of 6 steps gives (int)16.67 = 16.
            int progressPercentage = (int) (_operationCounter / _totalOperations * 100);

            handler?.Invoke(this, new VerboseProgressChangedEventArgs(progressPercentage, subTask, verboseMessage, isVerboseMessageUpdate));
        }

        private void NotifyRunWorkerCompleted()
        {
            RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs());
        }

        private void NotifyRunWorkerCancelled()
        {
            RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, true));
        }

        private void NotifyRunWorkerError(string errorMessage)
        {
            RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(errorMessage));
        }

        #endregion
        #endregion
    }
}
