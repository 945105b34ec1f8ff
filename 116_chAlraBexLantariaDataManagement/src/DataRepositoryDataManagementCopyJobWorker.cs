/*
 * Runs one copy of data and configurations from a source data repository into a destination
 * repository, either as a single run or as one occurrence of a multi-part incremental copy.
 * RunAsync runs Copy, which does the following in order: cleans old output files, writes a log
 * header, creates or opens the destination, and then either copies only configurations or streams
 * packages from an exporter to an importer through CopyData. Afterwards it flags, summarizes and
 * compresses the outputs. Each configuration that packages refer to is written once per identifier
 * and revision. CancelAsync sets a flag that the copy loop polls, then waits on a reset event that
 * Copy's finally block sets.
 */
using ch.AlraBex.Lantaria.Annotations;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataManagement.Summary;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.FileRollManagement;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.DataManagement
{
    /// <summary>
    /// Copies packages of type T, which the service's exporter produces and its importer consumes,
    /// and tracks the progress and outputs of that transfer.
    /// </summary>
    public class DataRepositoryDataManagementCopyJobWorker<T> : DataManagementJobWorker, IDataManagementCopyJobWorker
        where T : TransferablePackage
    {
        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataRepositoryDataManagementCopyJobWorker<T>));
        /// <summary>
        /// Starts unsignalled and is set only at the very end of Copy's finally block, so
        /// DoCancel's wait ends after the run has released its repositories. No shown code resets
        /// it, so once set it stays set.
        /// </summary>
        private readonly ManualResetEvent _runFinishedManualResetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Reader on the source repository, assigned in Copy. CopyConfigurations and
        /// CopyActiveAndCurrentConfigurations use it, so it must be set before either runs.
        /// </summary>
        private IConfigurationReader _configurationReader;
        /// <summary>
        /// Writer on the destination repository, assigned in Copy after the destination exists and
        /// before any configuration is copied.
        /// </summary>
        private IConfigurationWriter _configurationWriter;

        /// <summary>
        /// Number of progress steps in the whole job. For incremental copies it spans every
        /// occurrence, so one occurrence moves the bar through only its own slice.
        /// </summary>
        private float _totalOperations;
        /// <summary>
        /// Steps already done by earlier occurrences. With 5 steps per run, occurrence 1 of 3 gets
        /// offset 5 and total 15, so two increments give (2+5)/15*100 = 46 percent.
        /// </summary>
        private float _offsetOperations;
        private float _operationCounter;
        /// <summary>
        /// Last subtask that was started. DoCancel and FlagFile reuse it as the subtask text in
        /// their progress messages.
        /// </summary>
        private string _currentSubTask;

        private IDataRepository _destinationRepository;
        /// <summary>
        /// True when the constructor opened the source repository itself. Copy's finally block then
        /// disposes that repository and clears SourceRepository.
        /// </summary>
        private readonly bool _createRepository;
        /// <summary>
        /// Accumulates the importer's flagging requests. It decides the destination file's rename
        /// only on the last occurrence.
        /// </summary>
        private bool _alarmDetectedInFile;
        /// <summary>
        /// Zero-based index of this occurrence; messages display it plus one against the total.
        /// </summary>
        private readonly int _executionOccurrence;
        private readonly int _totalNumberOfExecutionOccurrence;
        /// <summary>
        /// True only for the last occurrence. Only then is the destination always closed and
        /// flagging performed; otherwise the destination stays open after the run.
        /// </summary>
        private readonly bool _noMoreWorkOnRepository;
        private readonly IFileRollManager _fileRollManager;

        private bool _cancellationPending;
        private bool _isBusy;
        private readonly ILantariaDataManagementService _dataManagementService;
        public override event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;
        public override event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;
        public override event EventHandler<string> InformationGenerated;
        public override bool IsBusy => _isBusy;
        public override bool CancellationPending => _cancellationPending;
        public override bool IsProgressDeterminate { get; } = true;
        public override bool IsTrashable { get; } = true;
        /// <summary>
        /// Created by Copy only when a summary file is requested. It stays null otherwise, which is
        /// why CopyConfigurations uses a null-conditional call.
        /// </summary>
        protected IDataRepositorySummary DataRepositorySummary { get; set; }
        /// <summary>
        /// Created by Copy only when a log report file is requested. NotifyProgressChanged and the
        /// finally block tolerate null.
        /// </summary>
        protected DataRepositoryJobLog DataRepositoryJobLog { get; set; }
        /// <summary>
        /// Optional lines for the log header; LogHeader returns null without raising any event when
        /// this is null.
        /// </summary>
        protected IEnumerable<string> HeaderLines { get; }
        public CopyDataManagementJobOptions CopyOptions { get; }
        /// <summary>
        /// Private setter so Copy can clear a repository it opened itself after disposing it.
        /// </summary>
        public IDataRepository SourceRepository { get; private set; }

        /// <summary>
        /// Can be assigned only while no destination is held; assigning while one is held throws.
        /// If a destination is supplied here before the run, GetInitializedDestinationRepository
        /// reuses it instead of creating one.
        /// </summary>
        public IDataRepository DestinationRepository
        {
            get => _destinationRepository;
            set
            {
                if (_destinationRepository == null)
                {
                    _destinationRepository = value;
                }
                else
                {
                    throw new InvalidOperationException(Properties.Resources.DestinationRepositoryAlreadyInUse);
                }
            }
        }

        /// <summary>
        /// Lets the alarm state be supplied from outside for incremental copies. Copy ORs this
        /// run's flagging result into it before deciding on flagging at the last occurrence.
        /// </summary>
        public bool AlarmDetectedInFile
        {
            get => _alarmDetectedInFile;
            set
            {
                // The check uses the copy option, not the value, so even assigning false throws
                // for a non-incremental copy.
                if (!CopyOptions.CopyDefinition.IncrementalCopy)
                {
                    throw new InvalidOperationException(@"The AlarmDetectedInFile should only be used with Incremental copy option.");
                }

                _alarmDetectedInFile = value;
            }
        }

        /// <summary>
        /// Computed once in the constructor and used for the exporter, log texts, summary titles
        /// and the destination's recorded copy range.
        /// </summary>
        public TimeRange CopyTimeRange { get; }

        /// <summary>
        /// Builds a worker for one occurrence. The source repository is opened here when none is
        /// given, because the copy time range is derived from it.
        /// </summary>
        public DataRepositoryDataManagementCopyJobWorker(ILantariaDataManagementService dataManagementService, CopyDataManagementJobOptions dataCopyOptions, int executionOccurrence, int totalNumberOfExecutionOccurrence,
            IDataRepository sourceDataRepository, IFileRollManager fileRollManager, IEnumerable<string> headerLines = null)
        {
            _executionOccurrence = executionOccurrence;
            _totalNumberOfExecutionOccurrence = totalNumberOfExecutionOccurrence;
            _fileRollManager = fileRollManager;
            CopyOptions = dataCopyOptions ?? throw new ArgumentNullException(nameof(dataCopyOptions));
            HeaderLines = headerLines;
            // For occurrence 2 of 3 this is true (2 == 3 - 1); for a single run passed as
            // occurrence 0 of 1 it is also true.
            _noMoreWorkOnRepository = _executionOccurrence == _totalNumberOfExecutionOccurrence - 1;
            _createRepository = sourceDataRepository == null;
            // Must precede the time range computation on the next line, which reads the source
            // repository.
            SourceRepository = _createRepository ? CreateSourceRepository() : sourceDataRepository;
            // For incremental copies, the occurrence index and the incremental period select which
            // slice of time this worker exports.
            CopyTimeRange = CopyOptions.CopyDefinition.TimeRangeOptions.GetExportRange(SourceRepository, CopyOptions.ExecutionTime, CopyOptions.CopyDefinition.IncrementalCopy, _executionOccurrence,
                CopyOptions.CopyDefinition.IncrementalCopyPeriod);
            _dataManagementService = dataManagementService;
        }

        public override async Task RunAsync()
        {
            await MonitoredTask.ExecuteTask(Copy,"DataRepositoryDataManagementCopyJobWorker.Copy").ConfigureAwait(false);
            
        }

        public override async Task CancelAsync()
        {
            // The flag is set before DoCancel blocks, so the copy loop and the checks in Copy see
            // it while the cancel waits for the run to finish.
            _cancellationPending = true;
            await MonitoredTask.ExecuteTask(DoCancel,"DataRepositoryDataManagementCopyJobWorker.DoCancel").ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the held destination if there is one. Otherwise it creates or opens one from the
        /// options without storing it in the field, so a caller must assign it through
        /// DestinationRepository for the run to reuse it.
        /// </summary>
        public IDataRepository CreateDestinationDataRepository()
        {
            return GetInitializedDestinationRepository();
        }

        /// <summary>
        /// Only a running copy is acted on: the cancel is awaited synchronously until the run ends.
        /// Repositories are released by Copy's finally block, not here.
        /// </summary>
        public override void Dispose()
        {
            if (_isBusy)
            {
                CancelAsync().Wait();
            }
        }

        /// <summary>
        /// Subscribed to the destination repository while Copy runs; it asks the file roll manager
        /// to free the requested space in the reported folder.
        /// </summary>
        private void OnNotEnoughFreeSpaceOnDisk(object sender, NotifyNotEnoughFreeSpaceOnDiskArgs args)
        {
            _fileRollManager.TryToFreeSpaceOnDisk(args.Folder, args.RequiredSpace);
        }

        /// <summary>
        /// Does nothing when no copy is running. Otherwise it blocks until Copy's finally block
        /// sets the reset event and then raises a cancelled completion. Copy's finally block has
        /// already raised its own completion with the cancel flag by that point.
        /// </summary>
        private void DoCancel()
        {
            if (_isBusy)
            {
                NotifyProgressChanged(false, _currentSubTask, Properties.Resources.DataCopy_Cancelling);
                _logger.Information($"Cancelling copy of following time range {CopyTimeRange.Min.ToLocalTime()} - {CopyTimeRange.Max.ToLocalTime()}");
                _runFinishedManualResetEvent.WaitOne();
                RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, true));
            }
        }

        /// <summary>
        /// Streams packages from the exporter into the importer with one read always running ahead.
        /// For each package, it writes any configuration revisions the package refers to that are
        /// not yet in the destination, then imports the package. requireFlagging is the OR of the
        /// importer's result over all packages.
        /// </summary>
        private void CopyData([NotNull] IDataRepositoryExporter<T> exporter, [NotNull] IDataRepositoryImporter<T> importer, out bool requireFlagging)
        {
            T package = default;
            requireFlagging = false;
            // Built once from the reduction options and reused for every package.
            var actions = DataReductionDescriptorProvider.CreateDataReductionDescriptors(CopyOptions.CopyDefinition.DataReductionOptions);
            Task<T> readTask = null;

            try
            {
                NotifySubTaskStarted(Properties.Resources.CopySubTask_CopyingData);

                // The source's active and current configurations are copied first and form the
                // base list that the importer sees.
                var configurations = new List<LantariaConfiguration>(CopyActiveAndCurrentConfigurations());
                var revisions = configurations.Select(c => c.Revision);

                //we need to make sure we can write new config revision in the target config library. 
                var writtenConfigurations = new Dictionary<LantariaConfigurationIdentifier, HashSet<int>>
                {
                    { SourceRepository.GeneralInformationsAccess.ConfigurationIdentifier, new HashSet<int>(revisions) }
                };

                // Holds the count the importer reports for the current data type. It is reset when
                // the last package of a type is seen, so each type's progress message counts from
                // zero.
                var progressiveCount = 0L;
                // The first read starts before the loop so that every iteration can wait on one
                // read and start the next.
                readTask = exporter.ReadAsync();
                DataRepositoryContentIdentifier dataRepositoryContentIdentifierForProgressText = null;
                // Cancellation is checked before waiting on the read. A cancel therefore leaves
                // one read outstanding, and the outer finally block waits for it and disposes its
                // package.
                while (!CancellationPending && (package = readTask.Result) != null)
                {
                    try
                    {
                        // The next read is started before this package is processed, so exporting
                        // the next package overlaps importing this one.
                        readTask = exporter.ReadAsync();

                        // True for the first package, when no identifier is held yet, and whenever
                        // the identifier changes. For packages A, A, B the bar advances on the
                        // first A and on B, which matches the one step per exported data type that
                        // InitializeProgressCounters reserves.
                        if (dataRepositoryContentIdentifierForProgressText?.Equals(package.Identifier) != true)
                        {
                            NotifyProgressChanged(true, Properties.Resources.CopySubTask_CopyingData, string.Format(Properties.Resources.CopyingData_VerboseMessage, package.Identifier.Name, progressiveCount), false);
                            dataRepositoryContentIdentifierForProgressText = package.Identifier;
                        }

                        // Remains 0 for a package without data, so the summary records no valid
                        // records for it.
                        var numberOfValidRecord = 0L;

                        if (package.HasData)
                        {
                            var configurationsToWrite = new List<(LantariaConfigurationIdentifier, int)>();

                            //Write all missing configurations
                            package.ConfigurationRevisions.ForEach(r =>
                            {
                                // A revision without an identifier is treated as belonging to the
                                // source repository's own configuration.
                                if (r.identifier == null)
                                {
                                    r.identifier = SourceRepository.GeneralInformationsAccess.ConfigurationIdentifier;
                                }

                                // An identifier not seen before is recorded with this revision and
                                // queued for writing.
                                if (!writtenConfigurations.TryGetValue(r.identifier, out var configRevisionsForIdentifier))
                                {
                                    //Identifier is missing, complete config must be copied
                                    configurationsToWrite.Add(r);
                                    configRevisionsForIdentifier = new HashSet<int> { r.revision };
                                    writtenConfigurations.Add(r.identifier, configRevisionsForIdentifier);
                                }
                                else
                                {
                                    // A known identifier with a new revision is queued and
                                    // recorded, so later packages with the same pair write
                                    // nothing.
                                    if (!configRevisionsForIdentifier.Contains(r.revision))
                                    {
                                        //Identifier is here, but revision is missing
                                        configurationsToWrite.Add(r);
                                        configRevisionsForIdentifier.Add(r.revision);
                                    }
                                }
                            });

                            // Newly written configurations are appended, so the importer sees
                            // every configuration written so far in this run. A revision that
                            // CopyConfigurations cannot read is still marked as written above and
                            // is not retried.
                            configurations.AddRange(CopyConfigurations(configurationsToWrite));
                            importer.CurrentConfigurations = configurations;

                            // The importer overwrites progressiveCount with its own running count
                            // and reports whether this package needs the file flagged.
                            importer.TryImport(package, actions, out numberOfValidRecord, out progressiveCount, out var requireFlaggingAux);
                            requireFlagging |= requireFlaggingAux;
                        }
                        if (CopyOptions.DestinationOptions.CreateSummaryFile)
                        {
                            if (package.HasData)
                            {
                                // The -1 and the package's first and last entries are passed as
                                // given; packages without data record zero records and no
                                // timestamps.
                                DataRepositorySummary.AddStatistic(package.Identifier, -1, numberOfValidRecord, package.FirstEntry, package.LastEntry);
                            }
                            else
                            {
                                DataRepositorySummary.AddStatistic(package.Identifier, -1, 0, null, null);
                            }
                        }

                        // This updates the verbose message only: increment is false and the update
                        // flag is set, so the percentage does not move.
                        if (progressiveCount != 0)
                        {
                            NotifyProgressChanged(false, Properties.Resources.CopySubTask_CopyingData,
                                string.Format(Properties.Resources.CopyingData_VerboseMessage,
                                    package.Identifier.Name ,progressiveCount),
                                true);
                        }

                        // The next package starts a new data type, so its count restarts.
                        if (package.IsLastPackageForDataType)
                        {
                            progressiveCount = 0;
                        }
                    }
                    finally
                    {
                        package.Dispose();
                        package = null;
                    }
                }

                // The finished step, which advances the bar, is reported only when the loop ended
                // without a cancel.
                if (!_cancellationPending)
                {
                    NotifySubTaskFinished(Properties.Resources.CopySubTask_CopyingData);
                }
            }
            catch (Exception ex)
            {
                // The error is logged here and rethrown; Copy's catch block turns its message into
                // the completion's error text.
                _logger.Error(ex, "Error during data copy");
                throw;
            }
            finally
            {
                // Waits for the read-ahead and disposes the package it produced. After a normal
                // end that result is null, and readTask is null if the failure came before the
                // first read.
                if (readTask != null)
                {
                    readTask.Result?.Dispose();
                }

                package?.Dispose();
                // The importer is flushed on every exit path, including errors and cancellation.
                importer.Flush();
            }
        }

        /// <summary>
        /// Writes the source's active configuration and, if it differs, the current one, so a
        /// shared revision is written once. It returns the objects read here, not
        /// CopyConfigurations' result; if both are null, nothing is written and the list is empty.
        /// </summary>
        private IEnumerable<LantariaConfiguration> CopyActiveAndCurrentConfigurations()
        {
            var configurations = new List<LantariaConfiguration>();

            var configActive = _configurationReader.GetActiveConfiguration();
            var configCurrent = _configurationReader.GetCurrentConfiguration();

            if (configActive != null)
            {
                configurations.Add(configActive);
            }

            if (configCurrent != null && !configCurrent.Equals(configActive))
            {
                configurations.Add(configCurrent);
            }

            // Both are written under the source repository's configuration identifier, looked up
            // again by revision; the returned list is discarded.
            CopyConfigurations(configurations.Select(c => (SourceRepository.GeneralInformationsAccess.ConfigurationIdentifier, c.Revision)));

            return configurations;
        }

        /// <summary>
        /// The percentage is computed twice, the second time without incrementing, so the log line
        /// shows the same value the event reported.
        /// </summary>
        private void NotifyProgressChanged(bool increment, string subTask, string verboseMessage, bool isVerboseMessageUpdate = false)
        {
            ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(CalculateProgressionPercentage(increment), subTask, verboseMessage, isVerboseMessageUpdate));

            if (CopyOptions.DestinationOptions.CreateLogReportFile)
            {
                DataRepositoryJobLog?.AppendLine(verboseMessage, true, CalculateProgressionPercentage(false));
            }
        }

        /// <summary>
        /// Increments when asked and returns (counter + offset) / total * 100, truncated. For
        /// example, counter 3, offset 0 and total 6 give 50. Before InitializeProgressCounters sets
        /// a total, it returns 0.
        /// </summary>
        private int CalculateProgressionPercentage(bool increment)
        {
            _operationCounter = increment ? ++_operationCounter : _operationCounter;
            if (!_totalOperations.Equals(0))
            {
                return (int)((_operationCounter + _offsetOperations) / _totalOperations * 100f);
            }

            return 0;
        }

        private void NotifyInformationGenerated(string message)
        {
            InformationGenerated?.Invoke(this, message);
        }

        [SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
        private IEnumerable<LantariaConfiguration> CopyConfigurations(IEnumerable<(LantariaConfigurationIdentifier identifier, int revision)> configRevisions)
        {
            var configurations = new List<LantariaConfiguration>();
            foreach (var row in configRevisions)
            {
                var identifier = row.identifier;
                var revision = row.revision;
                LantariaConfiguration configurationToWrite;
                if (!identifier.IsGatewayConfiguration)
                {
                    configurationToWrite = _configurationReader.GetConfiguration(revision);
                    if (configurationToWrite == null)
                    {
                        _logger.Error($"Unable to get configuration with revision {revision}");
                        continue;
                    }

                    _configurationWriter.WriteConfiguration(configurationToWrite);
                    DataRepositorySummary?.AddConfiguration(configurationToWrite);
                    configurations.Add(configurationToWrite);
                }
                else
                {
                    if (!_configurationReader.TryGetGatewayConfiguration(identifier, revision, out configurationToWrite))
                    {
                        _logger.Error($"Unable to get configuration of gateway {identifier.ConfigurationIdentifier} with revision {revision}");
                        continue;
                    }

                    _configurationWriter.WriteGatewayConfiguration(identifier, configurationToWrite);
                    configurations.Add(configurationToWrite);
                }
            }

            return configurations;
        }

        /// <summary>
        /// Starting a subtask does not advance progress by default, but finishing does, so each
        /// subtask counts as one step when it ends.
        /// </summary>
        private void NotifySubTaskStarted(string subTask, bool updateProgress = false)
        {
            _currentSubTask = subTask;
            NotifyProgressChanged(updateProgress, subTask, $"{subTask} - {Properties.Resources.SubTask_Started}");
        }

        private void NotifySubTaskFinished(string subTask, bool updateProgress = true)
        {
            NotifyProgressChanged(updateProgress, subTask, $"{subTask} - {Properties.Resources.SubTask_Finished}");
        }

        /// <summary>
        /// Reserves steps for initialization and final verification, one per exported data type,
        /// and one each for folder sizing (rolling on and not KeepNewest), the summary, rolling
        /// deletion and flagging. With 3 types, rolling without KeepNewest, a summary and no
        /// flagging, that gives 2+3+1+1+1 = 8. As occurrence 2 of 4 of an incremental copy, the
        /// offset is 16 and the total is 32.
        /// </summary>
        private void InitializeProgressCounters(int dataTypesToExportCount)
        {
            _totalOperations = 2; //Init + Final Verification

            _totalOperations += dataTypesToExportCount; //Copy

            _totalOperations += CopyOptions.DestinationOptions.RollFileOptions.RollFileMode == RollFileMode.None || CopyOptions.DestinationOptions.RollFileOptions.KeepNewest ? 0 : 1; //Size folders

            _totalOperations += CopyOptions.DestinationOptions.CreateSummaryFile ? 1 : 0; //Summary
            _totalOperations += CopyOptions.DestinationOptions.RollFileOptions.RollFileMode == RollFileMode.None ? 0 : 1; //Delete oldest (if needed)
            _totalOperations += CopyOptions.DestinationOptions.FlaggingOptions.ShouldFlag ? 1 : 0; //Flag

            if (CopyOptions.CopyDefinition.IncrementalCopy)
            {
                _offsetOperations = _executionOccurrence * _totalOperations;
                _totalOperations *= _totalNumberOfExecutionOccurrence;
            }

            // Copy calls this twice when entities are loaded first, once with zero types; this
            // reset makes the second call start the count again.
            _operationCounter = 0;
        }

        /// <summary>
        /// Builds the header from HeaderLines, skipping null lines and replacing the two
        /// placeholder constants with the version text and the local copy time range. The whole
        /// text is raised through InformationGenerated and returned for the log file.
        /// </summary>
        private string LogHeader()
        {
            if (HeaderLines == null)
            {
                return null;
            }

            var builder = new StringBuilder();
            foreach (var s in HeaderLines)
            {
                if (s != null)
                {
                    // Placeholders are matched by string value equality; any other line is copied
                    // as it is.
                    if (s == DataManagementConstants.CymeDorVersionPlaceholder)
                    {
                        builder.AppendFormat(Properties.Resources.LogHeader_CymeDorVersion, LantariaEnvironment.Instance.InformationalVersion).AppendLine();
                    }
                    else if (s == DataManagementConstants.CopyFromToMessagePlaceholder)
                    {
                        builder.AppendFormat(Properties.Resources.LogHeader_FromTo, Properties.Resources.CopySubTask_LogHeader,
                            CopyTimeRange.Min.ToLocalTime().ToString(LantariaCultureInfo.CurrentCulture), CopyTimeRange.Max.ToLocalTime().ToString(LantariaCultureInfo.CurrentCulture)).AppendLine();
                    }
                    else
                    {
                        builder.AppendLine(s);
                    }
                }
            }

            var text = builder.ToString();

            NotifyInformationGenerated(text);

            return text;
        }

        /// <summary>
        /// Opens the repository named in the source options; it is disposed in Copy's finally block
        /// because _createRepository is then true.
        /// </summary>
        private IDataRepository CreateSourceRepository()
        {
            DataRepositoryProvider.GetDataRepository(CopyOptions.SourceOptions.SourceDataRepositoryIdentifier, out IDataRepository repository);
            return repository;
        }

        /// <summary>
        /// Reuses a held destination. Otherwise it prepares a fresh repository for a
        /// non-incremental copy or for the first occurrence, and reopens the existing one for later
        /// occurrences. In every case it records the copy time range when the repository's general
        /// information supports it.
        /// </summary>
        private IDataRepository GetInitializedDestinationRepository()
        {
            IDataRepository repository;
            if (_destinationRepository != null)
            {
                repository = _destinationRepository;
            }
            else if (CopyOptions.CopyDefinition.IncrementalCopy)
            {
                // This sets the option on the shared options object, so it persists for anything
                // else that uses the same options afterwards.
                CopyOptions.DestinationOptions.DataRepositoryOptions.UseWriteCache = true;
                if (_executionOccurrence == 0)
                {
                    RemoveDestinationFilesIfNeeded();
                    repository = DataRepositoryProvider.CreateDataRepository(CopyOptions.DestinationOptions.DataRepositoryIdentifier, CopyOptions.DestinationOptions.DataRepositoryOptions);
                    // A new identifier object is built from the source's identifier value, so the
                    // destination carries the same configuration identifier without sharing the
                    // instance.
                    repository.GeneralInformationsAccess.ConfigurationIdentifier = new LantariaConfigurationIdentifier(SourceRepository.GeneralInformationsAccess.ConfigurationIdentifier.ConfigurationIdentifier);
                }
                else
                {
                    DataRepositoryProvider.GetDataRepository(CopyOptions.DestinationOptions.DataRepositoryIdentifier, out repository, CopyOptions.DestinationOptions.DataRepositoryOptions);
                }
            }
            else
            {
                // A non-incremental copy always starts from a fresh destination, so existing
                // outputs are removed or rejected first.
                RemoveDestinationFilesIfNeeded();
                repository = DataRepositoryProvider.CreateDataRepository(CopyOptions.DestinationOptions.DataRepositoryIdentifier, CopyOptions.DestinationOptions.DataRepositoryOptions);
                repository.GeneralInformationsAccess.ConfigurationIdentifier = new LantariaConfigurationIdentifier(SourceRepository.GeneralInformationsAccess.ConfigurationIdentifier.ConfigurationIdentifier);
            }

            if (repository.GeneralInformationsAccess is ICopyInformation repositoryCopyInformation)
            {
                repositoryCopyInformation.UpdateCopyRange(CopyTimeRange.Min, CopyTimeRange.Max);
            }
            return repository;
        }

        /// <summary>
        /// Renames the destination start file to its flagging-suffixed name. An existing flagged
        /// file is deleted when overwriting is allowed and causes an exception otherwise, and
        /// nothing happens if the start file is missing. Copy disposes the destination before
        /// calling this.
        /// </summary>
        private void FlagFile()
        {
            var currentFile = CopyOptions.DestinationOptions.DataRepositoryIdentifier.StartFilePath;
            var flaggedFile = FileEx.AddFileNameSuffix(currentFile, FileEx.RepositoryFileStateFlagging);
            if (File.Exists(currentFile))
            {
                if (File.Exists(flaggedFile))
                {
                    if (CopyOptions.DestinationOptions.OverwriteFiles)
                    {
                        flaggedFile.SafeDelete();
                    }
                    else
                    {
                        throw new ArgumentException($"File '{flaggedFile}' already exists");
                    }
                }

                NotifyProgressChanged(false, _currentSubTask, string.Format(Properties.Resources.FlagingFile, currentFile, flaggedFile));
                File.Move(currentFile, flaggedFile);
            }
        }

        /// <summary>
        /// Lists the data file and, when summaries are on, the summary file in the final
        /// destination folder. With overwrite on they are deleted; otherwise, if any exists, the
        /// run fails before a repository is created.
        /// </summary>
        private void RemoveDestinationFilesIfNeeded()
        {
            string[] destinationFiles;

            if (CopyOptions.DestinationOptions.CreateSummaryFile)
            {
                destinationFiles = new[]
                {
                    System.IO.Path.Combine(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFilename()),
                    System.IO.Path.Combine(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), CopyOptions.DestinationOptions.GetSummaryFilename(true, true))
                };
            }
            else
            {
                destinationFiles = new[]
                {
                    System.IO.Path.Combine(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFilename())
                };
            }

            if (CopyOptions.DestinationOptions.OverwriteFiles)
            {
                foreach (var file in destinationFiles)
                {
                    file.SafeDelete();
                }
            }
            else
            {
                var alreadyExistsFiles = destinationFiles.Where(File.Exists).ToList();
                if (alreadyExistsFiles.Any())
                {
                    // The separator puts " - " before every file after the first, so files a and b
                    // appear as "a", a new line, then " - b".
                    throw new ArgumentException($"The execution will not overwrite following files:{Environment.NewLine}{string.Join(Environment.NewLine + @" - ", alreadyExistsFiles)}");
                }
            }
        }

        /// <summary>
        /// Packs the data file and, when one is created, the summary file into an archive in the
        /// destination folder. The archive is named after the data file without its extension and
        /// takes the compression extension. The packed files are deleted afterwards when the
        /// options ask for that.
        /// </summary>
        private void CompressOutputFiles([NotNull] ICompressibleDestination destination)
        {
            if (!destination.CompressionOptions.CompressOutputFiles)
            {
                return;
            }

            // Only the bare file name is kept; the folder is supplied again on the next line.
            var noExtFileName = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.Combine(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFilename()));
            var compressedFile = PathEx.CombineExt(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), noExtFileName, destination.CompressionOptions.CompressFileExtension);

            var filesToCompress = new List<string>();

            //file
            var ext = System.IO.Path.GetExtension(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFilename());
            // Rebuilds the data file path from the folder, the bare name and the original
            // extension.
            filesToCompress.Add(PathEx.CombineExt(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), noExtFileName, ext));

            //summary file
            if (CopyOptions.DestinationOptions.CreateSummaryFile)
            {
                // Uses the same GetSummaryFilename arguments as when the summary is written, so it
                // names that same file.
                filesToCompress.Add(CopyOptions.DestinationOptions.GetSummaryFilename(true, true));
            }

            destination.CompressionOptions.Compress(filesToCompress, compressedFile);

            if (destination.CompressionOptions.RemoveOutputFiles)
            {
                foreach (var file in filesToCompress)
                {
                    file.SafeDelete();
                }
            }
        }

        /// <summary>
        /// Actually does the copy
        /// </summary>
        private void Copy()
        {
            string tempWorkDirectory = null;

            // A second RunAsync while a copy is running on this worker returns before the try
            // block, so the running copy's resources and busy flag are left untouched.
            if (_isBusy)
            {
                return;
            }

            string providedErrorMessage = null;

            // When the start path yields no directory name, the full path is tried. If both are
            // null, the run logs and returns before the try block, so neither _isBusy nor the
            // completion event is touched.
            var parentOfParentDestinationDataRepositoryFolder = System.IO.Path.GetDirectoryName(CopyOptions.DestinationOptions.DataRepositoryIdentifier.StartFilePath) ?? System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(CopyOptions.DestinationOptions.DataRepositoryIdentifier.StartFilePath));
            if (parentOfParentDestinationDataRepositoryFolder == null)
            {
                _logger.Error($"Cannot get parent folder of {CopyOptions.DestinationOptions.DataRepositoryIdentifier.StartFilePath}.");
                return;
            }

            // The temporary work folder lies beside the destination file under a fixed folder
            // name. A null result is raised as an IOException before the try block.
            var userTemporaryDownloadPath = System.IO.Path.Combine(parentOfParentDestinationDataRepositoryFolder, DataManagementConstants.TemporaryDownloadFolderName);
            tempWorkDirectory = userTemporaryDownloadPath.TryCreateAndIncrement();
            if (tempWorkDirectory == null)
            {
                var message = $"Could not create directory {userTemporaryDownloadPath}";
                _logger.Error(message);
                throw new IOException(message);
            }

            // Records whether the free-space handler is attached, so the finally block detaches it
            // only when it was attached.
            var notEnoughFreeSpaceDelegateRegistered = false;
            try
            {
                // A cancelled run returns early. The early return still passes through the finally
                // block, which clears _isBusy and raises completion.
                if (CancellationPending)
                {
                    return;
                }

                // Set inside the try block, so the finally block is guaranteed to clear it.
                _isBusy = true;

                // Rolling cleanup of old outputs runs before anything new is written and requires
                // a file roll manager.
                if (_fileRollManager != null && CopyOptions.DestinationOptions.RollFileOptions.RollFileMode != RollFileMode.None)
                {
                    NotifySubTaskStarted(Properties.Resources.CopySubTask_DeletingOldestOutputFiles);
                    _fileRollManager.PerformCleaning(CopyOptions.DestinationOptions.GetRollingParameters());
                    NotifySubTaskFinished(Properties.Resources.CopySubTask_DeletingOldestOutputFiles);
                }

                // For incremental copies, the log starts with the occurrence spacer line before
                // the header.
                if (CopyOptions.DestinationOptions.CreateLogReportFile)
                {
                    DataRepositoryJobLog = new DataRepositoryJobLog(CopyOptions.DestinationOptions.GetLogReportFilename(true, true), CopyOptions.CopyDefinition.IncrementalCopy);
                    if (CopyOptions.CopyDefinition.IncrementalCopy)
                    {
                        DataRepositoryJobLog.AppendLine(string.Format(Properties.Resources.CopyJobFile_Incremental_Copy_Spacer, _executionOccurrence + 1, _totalNumberOfExecutionOccurrence), false);
                    }
                    DataRepositoryJobLog.AppendLine(LogHeader(), false);
                }
                else
                {
                    // Without a log file, the header is still built so that InformationGenerated
                    // is raised.
                    LogHeader();
                }

                if (CopyOptions.CopyDefinition.IncrementalCopy)
                {
                    NotifyInformationGenerated(string.Format(Properties.Resources.CopyJobFile_Incremental_Copy_Spacer, _executionOccurrence + 1, _totalNumberOfExecutionOccurrence));
                }

                // The reader must exist before entities are loaded and before any configuration is
                // copied.
                _configurationReader = SourceRepository.ConfigurationAccess.GetReader();
                if (CopyOptions.CopyDefinition.OnlySelectedDataEntities)
                {
                    // Counters are initialized with no data types so that entity loading reports
                    // progress; the exporter's count replaces them below.
                    InitializeProgressCounters(0);
                    NotifySubTaskStarted(Properties.Resources.CopySubTask_LoadingEntities);
                    CopyOptions.CopyDefinition.LoadEntities(_configurationReader.GetActiveConfiguration().Root);
                    NotifySubTaskFinished(Properties.Resources.CopySubTask_LoadingEntities, false);
                }

                var requireFlagging = false;
                // The exporter receives the copy time range and the temporary folder, and its data
                // type count sets the progress budget.
                using (var exporter = _dataManagementService.CopyOperations.GetDataRepositoryExporter<T>(SourceRepository, CopyOptions, CopyTimeRange, tempWorkDirectory))
                {
                    InitializeProgressCounters(exporter.DataTypesToExportCount);

                    NotifySubTaskStarted(Properties.Resources.CopySubTask_CreatingDestinationDataRepository);

                    // A missing destination folder is created, and the file roll manager is asked
                    // to free space if needed; failure to create it ends the run with an
                    // IOException.
                    if (!Directory.Exists(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder()) &&
                        !DirectoryEx.CreateIfNotExists(CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(),(s,l) => _fileRollManager.TryToFreeSpaceOnDisk(s, l)))
                    {
                        var errorMessage = $"Could not create directory {CopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder()}";
                        _logger.Error(errorMessage);
                        throw new IOException(errorMessage);
                    }

                    // Stored in the field so that the flagging step and the finally block can
                    // close it and detach the handler.
                    _destinationRepository = GetInitializedDestinationRepository();
                    _destinationRepository.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
                    notEnoughFreeSpaceDelegateRegistered = true;

                    NotifySubTaskFinished(Properties.Resources.CopySubTask_CreatingDestinationDataRepository);
                    _configurationWriter = _destinationRepository.ConfigurationAccess.GetWriter();

                    using (var importer = _dataManagementService.CopyOperations.GetDataRepositoryImporter<T>(_destinationRepository, CopyOptions, tempWorkDirectory))
                    {
                        // The summary is written as JSON or as a flat file. The JSON form gets the
                        // plain incremental text and the flat form gets the spacer text; both get
                        // an empty string for non-incremental copies.
                        if (CopyOptions.DestinationOptions.CreateSummaryFile)
                        {
                            var incrementalCopyInfo = string.Empty;

                            var title = string.Format(Properties.Resources.DataManagementOperation_CopyData, CopyOptions.SourceOptions.SourceDataRepositoryIdentifier.StartFilePath, CopyOptions.DestinationOptions.DataRepositoryIdentifier.StartFilePath);

                            if (CopyOptions.DestinationOptions.SaveSummaryFileInJson)
                            {
                                DataRepositorySummary = new DataRepositorySummaryJson(
                                    $"{title}{Environment.NewLine}{string.Format(Properties.Resources.SummaryFile_CopyTimeRangeFromTo, CopyTimeRange.Min.GetDateTimeText(TimestampTimeZone.LocalComputerTime), CopyTimeRange.Max.GetDateTimeText(TimestampTimeZone.LocalComputerTime))}",
                                    importer.GetTypesToImport(), false);

                                if (CopyOptions.CopyDefinition.IncrementalCopy)
                                {
                                    incrementalCopyInfo = string.Format(Properties.Resources.CopyJobFile_Incremental_Copy, _executionOccurrence + 1, _totalNumberOfExecutionOccurrence);
                                }
                            }
                            else
                            {
                                DataRepositorySummary = new DataRepositorySummaryFlatFile(
                                $"{title}{Environment.NewLine}{string.Format(Properties.Resources.SummaryFile_CopyTimeRangeFromTo, CopyTimeRange.Min.GetDateTimeText(TimestampTimeZone.LocalComputerTime), CopyTimeRange.Max.GetDateTimeText(TimestampTimeZone.LocalComputerTime))}",
                                Properties.Resources.CopySummaryFile_TotalHeading, Properties.Resources.CopySummaryFile_CountHeading, importer.GetTypesToImport(), false);

                                if (CopyOptions.CopyDefinition.IncrementalCopy)
                                {
                                    incrementalCopyInfo = string.Format(Properties.Resources.CopyJobFile_Incremental_Copy_Spacer, _executionOccurrence + 1, _totalNumberOfExecutionOccurrence);
                                }
                            }

                            DataRepositorySummary.SetIncrementalCopyInformation(incrementalCopyInfo);
                        }

                        // A configuration-only copy reads no packages, so requireFlagging stays
                        // false.
                        if (CopyOptions.CopyDefinition.ConfigurationOnly)
                        {
                            NotifySubTaskStarted(Properties.Resources.CopySubTask_CopyingConfigurations);
                            CopyActiveAndCurrentConfigurations();
                            NotifySubTaskFinished(Properties.Resources.CopySubTask_CopyingConfigurations);
                        }
                        else
                        {
                            CopyData(exporter, importer, out requireFlagging);
                        }
                    }

                    // Combines this run's result with any alarm state supplied through
                    // AlarmDetectedInFile.
                    _alarmDetectedInFile |= requireFlagging;


                    // Flagging happens only on the last occurrence. The destination is disposed
                    // and detached before the rename, and the field is cleared so the finally
                    // block skips it.
                    if (CopyOptions.DestinationOptions.FlaggingOptions.ShouldFlag && _noMoreWorkOnRepository)
                    {
                        NotifySubTaskStarted(Properties.Resources.CopySubTask_FlaggingFile);
                        if (_alarmDetectedInFile)
                        {
                            _destinationRepository.Dispose();
                            _destinationRepository.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
                            _destinationRepository = null;
                            FlagFile();
                        }

                        NotifySubTaskFinished(Properties.Resources.CopySubTask_FlaggingFile);
                    }

                    // A cancel skips the summary, compression and log footer; the finally block
                    // still closes repositories and raises completion.
                    if (CancellationPending)
                    {
                        return;
                    }

                    if (CopyOptions.DestinationOptions.CreateSummaryFile)
                    {
                        NotifySubTaskStarted(Properties.Resources.SubTask_WritingSummaryFile);
                        DataRepositorySummary.WriteSummaryToFile(CopyOptions.DestinationOptions.GetSummaryFilename(true, true), CopyOptions.CopyDefinition.IncrementalCopy);
                        NotifySubTaskFinished(Properties.Resources.SubTask_WritingSummaryFile);
                    }

                    // Compression applies only to destinations that implement
                    // ICompressibleDestination and have compression switched on.
                    if (CopyOptions.DestinationOptions is ICompressibleDestination compressionDestination && compressionDestination.CompressionOptions.CompressOutputFiles)
                    {
                        NotifySubTaskStarted(Properties.Resources.CopySubTask_CompressingOutputFiles);
                        CompressOutputFiles(compressionDestination);
                        NotifySubTaskFinished(Properties.Resources.CopySubTask_CompressingOutputFiles);
                    }

                    if (CopyOptions.DestinationOptions.CreateLogReportFile)
                    {
                        DataRepositoryJobLog.AppendLine(DataManagementHelper.GetLogReportFooter(Properties.Resources.CopySubTask_CopyingData), false);
                    }

                }
            }
            catch (Exception ex)
            {
                // The message is kept for the completion event raised in the finally block, and
                // the exception is rethrown to the caller.
                providedErrorMessage = ex.Message;
                throw;
            }
            finally
            {
                //Make sure the repository is closed, as it is a file that can persist after this application.
                if (_createRepository)
                {
                    // Only a source repository this worker opened itself is disposed.
                    SourceRepository?.Dispose();
                    SourceRepository = null;
                }

                if (_destinationRepository != null)
                {
                    // The destination stays open between incremental occurrences with only its
                    // handler detached; on the last occurrence or after a cancel it is disposed
                    // and released.
                    if (_noMoreWorkOnRepository || CancellationPending)
                    {
                        _destinationRepository.Dispose();
                        if (notEnoughFreeSpaceDelegateRegistered)
                        {
                            _destinationRepository.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
                        }
                        _destinationRepository = null;
                    }
                    else if (notEnoughFreeSpaceDelegateRegistered)
                    {
                        _destinationRepository.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
                    }
                }

                // The temporary folder is removed only if it is empty.
                tempWorkDirectory.DeleteIfEmpty();

                DataRepositoryJobLog?.Dispose();

                // The busy flag is cleared first, then completion is raised, then the reset event
                // is set. This order means DoCancel resumes only after this run's completion event
                // has been raised.
                _isBusy = false;

                RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(providedErrorMessage, CancellationPending));

                _runFinishedManualResetEvent.Set();
            }
        }
    }
}
