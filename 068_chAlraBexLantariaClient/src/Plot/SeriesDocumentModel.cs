/*
 * Abstract plot document model that owns a list of series guarded by a recursive reader-writer
 * lock, plus descriptors for series that are not currently instantiated, and raises before and
 * after events and abstract hooks around adding, removing and unloading series. Mutating calls are
 * bracketed by PauseDataCommandProcessing and ResumeDataCommandProcessing, which wait for a
 * running command batch to end. A command-executing thread brackets its batch with
 * FlagCommandsExecutionInProgress and FlagCommandsExecutionFinished, and flags itself with
 * FlagCurrentTreadAsExecuter so that its own pauses are not counted. Queued commands drive a
 * one-shot timer that raises AllCommandsProcessed after a quiet period. The model also keeps
 * per-entity decimation information, requests smart loading around a time cursor, can run a
 * live-data checker thread and saves its settings and series descriptors as XML.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers;
using ch.AlraBex.Lantaria.Colors;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Xml;
using Color = System.Drawing.Color;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Base <see cref="DocumentModel"/> for document model containing series.
    /// </summary>
    /// <remarks>
    /// This presentation model is generic. It uses <see cref="IDataSeries"/> which hides all the underlying specificity in
    /// the concrete implementation.
    /// </remarks>
    public abstract class SeriesDocumentModel : DocumentModel, ISeriesDataProviderCommandConsumer
    {
        /// <summary>
        /// Resolved by reflection from the static initializer, so the logger is keyed on this base
        /// type even when a subclass does the logging.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod()!.DeclaringType!);

        /// <summary>
        /// Once this value is reached delete all comands not processed.
        /// </summary>
        private const int TRASHING_COMMAND_UPPER_LIMIT = 2000;
        /// <summary>
        /// Once this value is reached stop deleting all commands.
        /// </summary>
        private const int TRASHING_COMMAND_LOWER_LIMIT = 0;

        /// <summary>
        /// Cursor smart loading asks for 30 items around the cursor, passing this constant for both
        /// count arguments of NearTimestampConstraint. The value of 10 sets the window of loaded
        /// timestamps inside which a cursor move does not trigger a new request.
        /// </summary>
        private const int TIME_NAVIGATION_CURSOR_SMART_LOADING_NB_ITEMS_TO_LOAD = 30;
        private const int TIME_NAVIGATION_CURSOR_SMART_LOADING_NB_ITEMS_IN_UPDATE_RANGE = 10;

        /// <summary>
        /// ReadXml matches elements and attributes on these names, so renaming any of them makes
        /// files written before the change unreadable.
        /// </summary>
        private const string XML_ATTRIBUTE_CURSOR_SYNCHRONIZATION_PLOT_GROUP_NAME = "CursorSynchronizationPlotGroupName";

        private const string XML_ELEMENT_SERIES_DOCUMENT_MODEL = "SeriesDocumentModel";
        private const string XML_ELEMENT_SPLIT_MODE_DESCRIPTOR = "SplitModeDescriptor";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ELEMENT_SERIES_LIST = "SeriesList";

        private const string XML_ATTRIBUTE_TITLE = "Title";
        private const string XML_ATTRIBUTE_SHOW_POINTS = "ShouldShowPoints";
        private const string XML_ATTRIBUTE_DATA_QUALITY_FILTER = "DataQualityFilter";

        /// <summary>
        /// SynchronizeCursor is true exactly when the group name equals this value. Otherwise the
        /// model gets a fresh GUID string, which forms a group of its own.
        /// </summary>
        private const string CURSOR_SYNCHRONIZATION_COMMON_PLOT_GROUP_NAME = "All";

        /// <summary>
        /// Shared by every instance; the comparer keeps no state, so sharing it is harmless.
        /// </summary>
        private static readonly SeriesRankComparer _seriesComparer = new SeriesRankComparer();

        /// <summary>
        /// Default cap returned by MaximumNumberOfSeriesPerPlot. AddSeries and AddRemoveSeries
        /// count only IDataSeries against it.
        /// </summary>
        public const int MAXIMUM_SERIES_PER_PLOT = 64;

        /// <summary>
        /// Hysteresis flag for CanAddCommands. It is set once the queue reaches
        /// TRASHING_COMMAND_UPPER_LIMIT and cleared only when the queue has drained to
        /// TRASHING_COMMAND_LOWER_LIMIT.
        /// </summary>
        private bool _isTrashing;

        #region Fields
        private string _title;
        private bool _showPoints;
        /// <summary>
        /// Starts true in the constructor, and the Active setter only reacts to changes, so the
        /// first real transition is to false.
        /// </summary>
        private bool _isActive;

        /// <summary>
        /// Holds the data series that are displayed in the legend. It is updated together with
        /// _seriesList on every add, remove and unload.
        /// </summary>
        private readonly HierarchicalNameManager _hierarchicalNameManager;

        /// <summary>
        /// Keyed by data entity. UpdateDecimationInformation builds its keys from Id and SubId with
        /// default filter descriptors. The dictionary is read and written only under
        /// _decimationInformationLock, and readers get array snapshots.
        /// </summary>
        private readonly Dictionary<IDataEntitySeriesDataIdentifier, DecimationInformation> _decimationInformation = new(new SeriesDataIdentifierComparer(false));
        private readonly object _decimationInformationLock = new();

        private DataSettingMode _dataSettingMode;
        private DataQualityFilter _dataQualityFilter;
        private bool _isLiveData;

        private readonly List<ISeries> _seriesList = new();
        /// <summary>
        /// Recursion is needed because helpers take the read lock while the caller already holds
        /// it: UpdateSeriesRank runs under the upgradeable lock, and
        /// CheckSeriesDimensionsUnitsAndRectifiers runs while AddSeries holds the write lock.
        /// </summary>
        private readonly ReaderWriterLockSlim _seriesListLock = new(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Managed thread ids of command-executing threads. Pause and Resume skip the pause counter
        /// for these threads, so executing commands can reach code that pauses without waiting on
        /// itself.
        /// </summary>
        private readonly HashSet<int> _processDataCommandThreadIds = new();
        /// <summary>
        /// Monitor for _pauseCounter and _dataCommandInProgress. Waiters in
        /// PauseDataCommandProcessing and FlagCommandsExecutionInProgress are woken through it.
        /// </summary>
        private readonly object _pauseLock = new();
        private readonly object _commandTimerLock = new();
        private MonitoredThread _liveDataValidityCheckerThread;
        private bool _isLiveDataValidityCheckerThreadRunning;
        /// <summary>
        /// Number of outstanding pauses from threads that are not executors. A new command batch
        /// may start only while it is zero.
        /// </summary>
        private int _pauseCounter;
        private bool _dataCommandInProgress;
        private bool _isRemovingAllData;
        private bool _supportsAnalysisParameters;
        private ISeriesSplitModeDescriptor _splitModeDescriptor;
        private string _cursorSynchronizationPlotGroupName;
        /// <summary>
        /// Quiet period, in milliseconds, before the timer may raise AllCommandsProcessed.
        /// </summary>
        private readonly double _delayInMillisecondBeforeAllCommandsAreConsideredAsProcessed = 3000; // 3 seconds

        /// <summary>
        /// Timestamp of the last cursor smart-loading request. Null means the next cursor request
        /// is sent unconditionally, and forced re-requests do nothing.
        /// </summary>
        private DateTime? _lastTimeNavigationCursorValue;

        /// <summary>
        /// Created on first access by the ErrorManager getter.
        /// </summary>
        private IPlotModelErrorManager _errorManager;

        private System.Timers.Timer _commandTimer;
        /// <summary>
        /// Remembers whether the timer was running when the outermost pause began, so the matching
        /// outermost resume only restarts a timer that had been running.
        /// </summary>
        private bool _commandTimerEnableWhenEnteringPause;
        /// <summary>
        /// Nesting depth of pauses as seen by the timer. Unlike _pauseCounter, it also counts
        /// pauses from executor threads, because the timer block runs before the thread-id check.
        /// </summary>
        private int _commandTimerPauseDepth;

        #endregion

        #region Construction and Destruction
        protected SeriesDocumentModel(string name, int dataCommandQueueCapacity)
            : base(name)
        {
            // Rejects a capacity of zero or less before any state is set up.
            if (dataCommandQueueCapacity < 1)
            {
                throw new ArgumentException("The capacity must be greater than zero.");
            }

            _isActive = true;
            _hierarchicalNameManager = new HierarchicalNameManager(ConfigurationView.Machinery, "/", SeriesBase.NameHierarchyDefaultHiddenTypes, false, true);
            _showPoints = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.DisplayPoints;
            // Assigned through the property so that SetSeriesQualityFilter runs; the series list
            // is still empty at this point. The assignment is skipped if the setting equals the
            // field's default value.
            DataQualityFilter = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.DataQualityFilter;
            CommandsQueue = new ConcurrentQueue<ICommand>();
            // Initial group from the global setting: the common group if synchronisation is on,
            // otherwise a unique GUID.
            _cursorSynchronizationPlotGroupName = GetCursorSynchronizationPlotGroupName(LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.SynchronizeCursor);
            _commandTimer = new System.Timers.Timer(_delayInMillisecondBeforeAllCommandsAreConsideredAsProcessed);
            // One-shot timer: each Start, including the one in ResetCommandTimer, arms a single
            // full 3-second countdown.
            _commandTimer.AutoReset = false;
            _commandTimer.Elapsed += (sender, args) =>
            {
                // Runs on a timer thread, not the caller's thread, and inspects a snapshot of the
                // queue. While any ChangeDataItemsCommand is still queued, the countdown restarts
                // for another 3 seconds. Only a check that finds none raises AllCommandsProcessed.
                if (CommandsQueue.ToArray().Any(c => c is ChangeDataItemsCommand))
                {
                    ResetCommandTimer();
                }
                else
                {
                    NotifyAllCommandsProcessed();
                }
            };
        }

        /// <summary>
        /// Stopping and then starting rearms the full interval. The null checks cover the state
        /// after Dispose has cleared the timer. The lock keeps this from interleaving with the
        /// timer handling in Pause and Resume.
        /// </summary>
        public void ResetCommandTimer()
        {
            lock (_commandTimerLock)
            {
                _commandTimer?.Stop();
                _commandTimer?.Start();
            }
        }
        #endregion

        /// <summary>
        /// Does nothing while the model is active. Otherwise it switches Active to true and back to
        /// false, so ActiveStateChanged fires twice, each time with command processing paused. The
        /// finally block restores the inactive state even if a handler throws.
        /// </summary>
        public void RefreshModel()
        {
            if (Active)
            {
                return;
            }

            try
            {
                Active = true;
            }
            finally
            {
                Active = false;
            }
        }

        public override bool IsConfirmationRequiredForClosing()
        {
            // Only instantiated series count; a model that holds nothing but stored descriptors
            // closes without confirmation.
            return Series.Any();
        }

        public void HandleSeriesModified()
        {
            // Iterates a snapshot, so a series handler may change the list without breaking the
            // loop.
            foreach (ISeries series in Series)
            {
                series.HandleSeriesModified();
            }
        }

        public virtual void HandleDataLoadingFinished(bool isSmartLoading)
        {
            LoadingFinished?.Invoke(this, new EventArgs<bool>(isSmartLoading));
        }

        public virtual void ResetLastCursorValue()
        {
            // After this, HandleCursorSmartLoaderConstraintsChanged does nothing until a new
            // cursor timestamp is recorded, and the next cursor move always sends a request.
            _lastTimeNavigationCursorValue = null;
        }

        public virtual IEnumerable<ISeries> GetPairedSeries(ISeries series)
        {
            // The base model pairs no series.
            return Array.Empty<ISeries>();
        }

        public virtual bool CanBeExported()
        {
            return true;
        }

        #region Public Event Handler

        /// <summary>
        /// Raised from the command timer's thread.
        /// </summary>
        public event EventHandler<EventArgs> AllCommandsProcessed;

        /// <summary>
        /// Raised by UpdateDecimationInformation and ClearDecimationInformation even when no entry
        /// changed, but by HandleSeriesRemovedForDecimation only when an entry was removed.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, EventArgs> DecimationInformationChanged;

        public event EventHandler TitleChanged;

        public event EventHandler ActiveStateChanged;

        /// <summary>
        /// To be raised only after <see cref="Series"/> has been modified.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, SeriesAddedEventArgs> SeriesAdded;

        /// <summary>
        /// To be raised just before <see cref="Series"/> gets modified.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, SeriesAddedEventArgs> BeforeSeriesAdded;

        /// <summary>
        /// To be raised just before <see cref="Series"/> gets modified.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, SeriesRemovedEventArgs> BeforeSeriesRemoved;

        /// <summary>
        /// To be raised only after <see cref="Series"/> has been modified.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, SeriesRemovedEventArgs> SeriesRemoved;

        /// <summary>
        /// To be raised just before <see cref="Series"/> gets modified.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, SeriesRemovedEventArgs> BeforeAllSeriesRemoved;

        /// <summary>
        /// To be raised only after <see cref="Series"/> has been modified.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, SeriesRemovedEventArgs> AllSeriesRemoved;

        /// <summary>
        /// Handlers receive one shared args object and report the allowed request types through its
        /// AllowedRequestTypes.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, AddingDataToExternalDocumentRequestedEventArgs> AddingDataToExternalDocumentRequested;
        public event EventHandler<SeriesDocumentModel, AddDataToExternalDocumentRequestedEventArgs> AddDataToExternalDocumentRequested;

        /// <summary>
        /// Raised by SetPreviousData, SetNextData, SetFirstData and SetLastData after the
        /// SupportsSpecificValue check.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, EventArgs> SetPreviousDataRequested;
        public event EventHandler<SeriesDocumentModel, EventArgs> SetNextDataRequested;
        public event EventHandler<SeriesDocumentModel, EventArgs> SetFirstDataRequested;
        public event EventHandler<SeriesDocumentModel, EventArgs> SetLastDataRequested;

        public event EventHandler SupportsAnalysisParametersChanged;

        /// <summary>
        /// Raised by the IsRemovingAllData setter, RemovingAllData on the change to true and
        /// AllDataRemoved on the change to false.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, EventArgs> RemovingAllData;
        public event EventHandler<SeriesDocumentModel, EventArgs> AllDataRemoved;

        public event EventHandler<SeriesDocumentModel, EventArgs<IEnumerable<SeriesDescriptor>>> SeriesModificationsRequired;

        public event EventHandler<SeriesDocumentModel, SmartLoadingFilterChangedEventArgs> SmartLoadingFilterChanged;
        public event EventHandler<SeriesDocumentModel, CursorSyncEventArgs> SyncCursorPositionChanged;
        public event EventHandler<SeriesDocumentModel, CursorSyncEventArgs> DataCursorPositionChanged;
        public event EventHandler<SeriesDocumentModel, CursorSyncEventArgs> DataCursorSeriesChanged;

        public event EventHandler<SeriesDocumentModel, CursorSyncEventArgs> CursorSynchronizationPlotGroupNameChanged;

        /// <summary>
        /// Raised as a pair by ExecuteInBeginEndModification. EndModification is raised even when
        /// the action throws.
        /// </summary>
        public event EventHandler<SeriesDocumentModel, EventArgs> BeginModification;

        public event EventHandler<SeriesDocumentModel, EventArgs> EndModification;
        public event EventHandler<SeriesDocumentModel, EventArgs<bool>> LoadingFinished;

        /// <summary>
        /// Called by the ErrorManager getter. If it returns null, the getter calls it again on the
        /// next access.
        /// </summary>
        public abstract IPlotModelErrorManager CreateErrorManager();

        public abstract DataCategory DataCategory { get; }

        public abstract bool IsSeriesSupported(ISeries series);

        public abstract bool IsDataTypeSupported(DataType dataType);

        /// <summary>
        /// Called before the series leave the list, while they are still intact.
        /// </summary>
        protected abstract void HandleBeforeSeriesRemoved(IEnumerable<ISeries> seriesList);

        /// <summary>
        /// Called after the series limit and load checks and before the series enter the list.
        /// </summary>
        protected abstract void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList);

        /// <summary>
        /// Called after the series have left the list and before they are disposed.
        /// </summary>
        protected abstract void HandleSeriesRemoved(IEnumerable<ISeries> seriesList);

        /// <summary>
        /// Called with command processing paused, before the list and the descriptors are cleared.
        /// </summary>
        protected abstract void HandleBeforeAllSeriesRemoved();

        /// <summary>
        /// Called after every series has been disposed and the list and descriptors cleared, still
        /// paused and under the upgradeable lock.
        /// </summary>
        protected abstract void HandleAllSeriesRemoved();

        /// <summary>
        /// Called by UpdateAccordingToActiveConfiguration once the descriptor has already been
        /// taken out of SeriesDescriptors.
        /// </summary>
        protected abstract void HandleSeriesDescriptorRemoved(SeriesDescriptor seriesDescriptor);

        #endregion

        #region Properties

        /// <summary>
        /// Filled by HandleNewCommand. Its size drives CanAddCommands, and the command timer scans
        /// its contents.
        /// </summary>
        public ConcurrentQueue<ICommand> CommandsQueue { get; }

        /// <summary>
        /// Sums the load of the current data series through ComputePerformanceLoad.
        /// </summary>
        public override PerformanceLoadData CurrentPerformanceLoad => ComputePerformanceLoad(_seriesList.OfType<IDataSeries>());

        /// <summary>
        /// Gets or sets the title to be displayed.
        /// </summary>
        public string Title
        {
            get => _title;
            set
            {
                // Assigning an equal title raises nothing. Otherwise the order is ModelChanging,
                // the new value, TitleChanged and then ModelChanged.
                if (value == _title)
                {
                    return;
                }

                NotifyModelChanging();
                _title = value;
                NotifyTitleChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Descriptors of series that are not instantiated: those read by ReadXml and those kept by
        /// UnloadSeries. AddSeries and AddRemoveSeries consume a matching descriptor when its
        /// series arrives.
        /// </summary>
        public List<SeriesDescriptor> SeriesDescriptors { get; } = new();

        /// <summary>
        /// Gets the list of series to display.
        /// </summary>
        public virtual IList<IDataSeries> DataSeries
        {
            get
            {
                _seriesListLock.EnterReadLock();
                try
                {
                    // Returns a copy taken under the read lock, so callers can iterate it while
                    // other threads change the list.
                    return _seriesList.OfType<IDataSeries>().ToArray();
                }
                finally
                {
                    _seriesListLock.ExitReadLock();
                }
            }
        }

        public IList<ISeries> Series
        {
            get
            {
                _seriesListLock.EnterReadLock();
                try
                {
                    return _seriesList.ToArray();
                }
                finally
                {
                    _seriesListLock.ExitReadLock();
                }
            }
        }

        public bool Active
        {
            get => _isActive;
            set
            {
                if (value == _isActive)
                {
                    return;
                }

                // The new value is stored before pausing, so handlers of ActiveStateChanged read
                // the new state while no command batch runs.
                _isActive = value;
                PauseDataCommandProcessing();
                try
                {
                    NotifyActiveStateChanged();
                }
                finally
                {
                    ResumeDataCommandProcessing();
                }
            }
        }

        /// <summary>
        /// Gets the maximum number of series that can be added to this plot model.
        /// </summary>
        public virtual int MaximumNumberOfSeriesPerPlot => MAXIMUM_SERIES_PER_PLOT;

        public bool ShowPoints
        {
            get => _showPoints;
            set
            {
                if (value == _showPoints)
                {
                    return;
                }

                NotifyModelChanging();
                _showPoints = value;
                // Pushes the flag to every current data series. Series added later receive
                // _showPoints in AddSeries and AddRemoveSeries.
                foreach (IDataSeries series in DataSeries)
                {
                    series.ShowPoints = _showPoints;
                }

                NotifyModelChanged();
            }
        }

        public DataQualityFilter DataQualityFilter
        {
            get => _dataQualityFilter;
            set
            {
                if (_dataQualityFilter == value)
                {
                    return;
                }

                _dataQualityFilter = value;
                // Reapplies the filter to every current series through SetSeriesQualityFilter.
                HandleDataQualityFilterChanged();
            }
        }

        public HierarchicalNameManager HierarchicalNameManager => _hierarchicalNameManager;

        public IPlotModelErrorManager ErrorManager
        {
            get
            {
                // Lazily created once and then reused.
                if (_errorManager is null)
                {
                    _errorManager = CreateErrorManager();
                }

                return _errorManager;
            }
        }

        public DataSettingMode DataSettingMode
        {
            get => _dataSettingMode;
            set
            {
                // The support check comes before the equality check, so even assigning the current
                // value throws when specific values are not supported.
                if (!SupportsSpecificValue)
                {
                    throw new NotSupportedException("Specific value not supported. Cannot change data setting mode.");
                }

                if (_dataSettingMode == value)
                {
                    return;
                }

                _dataSettingMode = value;
                HandleDataSettingModeChanged();
            }
        }

        /// <summary>
        /// Set only by SetSpecificData.
        /// </summary>
        public DateTime? SpecificValueTimestamp { get; private set; }

        public bool IsLiveData
        {
            get => _isLiveData;
            set
            {
                if (_isLiveData == value)
                {
                    return;
                }

                _isLiveData = value;
                // For an ILiveDataValidityChecker model, this starts or stops the checker thread.
                HandleIsLiveDataChanged();
            }
        }

        public bool SupportsAnalysisParameters
        {
            get => _supportsAnalysisParameters;
            set
            {
                if (_supportsAnalysisParameters == value)
                {
                    return;
                }

                _supportsAnalysisParameters = value;
                // The subclass hook runs before SupportsAnalysisParametersChanged is raised.
                HandleSupportAnalysisParametersChanged();
                SupportsAnalysisParametersChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual bool SupportsSpecificValue => false;

        public bool IsRemovingAllData
        {
            get => _isRemovingAllData;
            set
            {
                if (_isRemovingAllData == value)
                {
                    return;
                }

                _isRemovingAllData = value;

                // Only transitions raise events; assigning the current value does nothing.
                if (_isRemovingAllData)
                {
                    RemovingAllData?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    AllDataRemoved?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        public ISeriesSplitModeDescriptor SplitModeDescriptor
        {
            get => _splitModeDescriptor;
            set
            {
                // There is no equality check, so every assignment, including the same descriptor,
                // runs HandleSplitModeDescriptorChanged.
                _splitModeDescriptor = value;
                HandleSplitModeDescriptorChanged();
            }
        }

        public IEnumerable<DecimationInformation> DecimationInformation
        {
            get
            {
                lock (_decimationInformationLock)
                {
                    // Snapshot taken under the lock.
                    return _decimationInformation.Values.ToArray();
                }
            }
        }

        public bool SynchronizeCursor
        {
            get => CursorSynchronizationPlotGroupName == CURSOR_SYNCHRONIZATION_COMMON_PLOT_GROUP_NAME;
            set
            {
                if (value.Equals(SynchronizeCursor))
                {
                    return;
                }

                NotifyModelChanging();
                // Turning synchronisation off always creates a new GUID group, so the plot leaves
                // any group it was in.
                UpdateCursorSynchronizationPlotGroupName(value);
                NotifyModelChanged();
            }
        }

        public string CursorSynchronizationPlotGroupName
        {
            get => _cursorSynchronizationPlotGroupName;
            private set
            {
                // ReadXml writes the backing field directly, which skips this handler.
                if (_cursorSynchronizationPlotGroupName == value)
                {
                    return;
                }

                _cursorSynchronizationPlotGroupName = value;
                HandleCursorSynchronizationPlotGroupNameChanged();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Assigns new identifiers to all series descriptors.
        /// </summary>
        public void RegenerateSeriesIdsInDescriptors()
        {
            foreach (SeriesDescriptor descriptor in SeriesDescriptors)
            {
                // Clone relies on this so that the copy's descriptors do not share ids with the
                // source.
                UpdateSeriesDescriptorId(descriptor, Guid.NewGuid());
            }
        }

        public bool CanAddCommands()
        {
            // Hysteresis, traced: 1999 queued gives true; reaching 2000 turns trashing on and
            // gives false. It then stays false at 1500 or 1 and turns back to true only when the
            // count is 0.
            int count = CommandsQueue.Count;
            if (_isTrashing)
            {
                _isTrashing = count > TRASHING_COMMAND_LOWER_LIMIT;
            }
            else
            {
                _isTrashing = count >= TRASHING_COMMAND_UPPER_LIMIT;
            }

            return !_isTrashing;
        }

        public void HandleNewCommand(ICommand newCommand)
        {
            // Enqueues unconditionally; the CanAddCommands gate is left to the caller.
            CommandsQueue.Enqueue(newCommand);
            _logger.Debug("New command queued. Document: {Name}, queued commands: {Count}", Name, CommandsQueue.Count);
        }

        public virtual void HandleSyncCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs)
        {
            NotifySyncCursorPositionChanged(cursorSyncEventArgs);
        }

        public bool HandleActionBarSelectedTimestampChanged(DateTime? timeStamp, bool propagateSync)
        {
            // A null timestamp does nothing and returns false.
            bool smartLoadingUpdated = false;
            if (timeStamp.HasValue)
            {
                // Non-forced, so the request is sent only when the cursor has moved far enough
                // from the last requested point, as traced in
                // HandleTimeNavigationCursorSmartLoaderConstraintsChanged.
                smartLoadingUpdated = HandleTimeNavigationCursorSmartLoaderConstraintsChanged(timeStamp.Value, forceUpdate: false);
                // The final flag is true when the model is in LastValue mode.
                SingleCursorSync1IndexEventArgs<DateTime> e = new SingleCursorSync1IndexEventArgs<DateTime>(propagateSync, true, SeriesDimensionType.Time, timeStamp.Value, DataSettingMode == DataSettingMode.LastValue);
                NotifyDataCursorPositionChanged(e);
            }

            // True only if a smart-loading request was sent. The data cursor event is raised
            // either way.
            return smartLoadingUpdated;
        }

        public virtual void UpdateSmartLoading()
        {
            // Without series there is nothing to load. Otherwise the request is re-sent, forced,
            // at the last cursor timestamp, if there is one.
            if (!Series.Any())
            {
                return;
            }

            HandleCursorSmartLoaderConstraintsChanged();
        }

        public void UpdateDecimationInformation(IEnumerable<DecimationInformation> decimationInformationDelta)
        {
            Dictionary<DataEntitySeriesDataIdentifier, DecimationInformation> delta;
            lock (_decimationInformationLock)
            {
                // Keys drop the filter descriptors, so entries are stored per entity Id and SubId.
                // Two delta items with the same Id and SubId make ToDictionary throw
                // ArgumentException, and the lock is released as that exception leaves the block.
                delta = decimationInformationDelta.ToDictionary(di => new DataEntitySeriesDataIdentifier(di.DataEntityIdentifier.Id, di.DataEntityIdentifier.SubId, default(SeriesDataFilterDescriptors)), di => di);
                foreach (KeyValuePair<DataEntitySeriesDataIdentifier, DecimationInformation> entry in delta)
                {
                    // Writes only entries that are new or differ from the stored one; other keys
                    // stay untouched.
                    if (!_decimationInformation.TryGetValue(entry.Key, out DecimationInformation existing) || !existing.Equals(entry.Value))
                    {
                        _decimationInformation[entry.Key] = entry.Value;
                    }
                }
            }

            // Series are looked up outside the decimation lock, so the series-list lock is never
            // taken while that lock is held. Only the first series whose identifier matches the
            // key receives the information.
            foreach (KeyValuePair<DataEntitySeriesDataIdentifier, DecimationInformation> entry in delta)
            {
                IDataSeries series = Series.OfType<IDataSeries>().FirstOrDefault(s => s.DataIdentifier.ContainsExactlySameData(entry.Key, false));
                if (series is not null)
                {
                    series.DecimationInformation = new DataEntitySeriesDataDecimationInfo(entry.Value);
                }
            }

            // Raised even when the delta changed nothing.
            NotifyDecimationInformationChanged();
        }

        public void ClearDecimationInformation()
        {
            lock (_decimationInformationLock)
            {
                // Only the map is cleared; series keep whatever DecimationInformation they were
                // last given.
                _decimationInformation.Clear();
            }

            NotifyDecimationInformationChanged();
        }

        /// <summary>
        /// Pauses activity (called from device thread)
        /// </summary>
        public void PauseDataCommandProcessing()
        {
            // Pause command timer against thread applying command
            lock (_commandTimerLock)
            {
                // Trace with a running timer: the first Pause (depth 0→1) records true; a nested
                // Pause (1→2) records nothing. Every Pause stops the timer, whichever thread calls
                // it.
                if (_commandTimerPauseDepth++ == 0)
                {
                    _commandTimerEnableWhenEnteringPause = _commandTimer?.Enabled ?? false;
                }

                _commandTimer?.Stop();
            }

            // Executor threads return here without touching _pauseCounter. The same check in
            // ResumeDataCommandProcessing keeps the counts balanced, as long as the thread's flag
            // does not change between its Pause and its Resume.
            lock (_processDataCommandThreadIds)
            {
                if (_processDataCommandThreadIds.Contains(Thread.CurrentThread.ManagedThreadId))
                {
                    return;
                }
            }

            lock (_pauseLock)
            {
                // The counter is raised before the in-progress check, so
                // FlagCommandsExecutionInProgress cannot start a new batch from here on. If a
                // batch is already running, Wait releases the lock until the batch reports it has
                // finished.
                _pauseCounter++;
                if (_dataCommandInProgress)
                {
                    Monitor.Wait(_pauseLock);
                }
            }
        }

        /// <summary>
        /// Resumes activity (called from device thread)
        /// </summary>
        public void ResumeDataCommandProcessing()
        {
            // ReSume command timer for thread applying command
            lock (_commandTimerLock)
            {
                // Only the outermost Resume restarts the timer, and only if it was running when
                // the outermost Pause began. The restart rearms the full interval.
                if ((--_commandTimerPauseDepth == 0) && _commandTimerEnableWhenEnteringPause)
                {
                    _commandTimer?.Start();
                }
            }

            lock (_processDataCommandThreadIds)
            {
                // Mirrors the executor check in PauseDataCommandProcessing so the counter stays
                // balanced.
                if (_processDataCommandThreadIds.Contains(Thread.CurrentThread.ManagedThreadId))
                {
                    return;
                }
            }

            lock (_pauseLock)
            {
                _pauseCounter--;
                // When the last pause is released, threads waiting in
                // FlagCommandsExecutionInProgress are woken.
                if (_pauseCounter == 0)
                {
                    Monitor.PulseAll(_pauseLock);
                }
            }
        }

        public void FlagCurrentTreadAsExecuter()
        {
            lock (_processDataCommandThreadIds)
            {
                // Must be paired with RemoveCurrentTreadAsExecuter on the same thread. The set
                // holds one entry per thread, so a single removal undoes any number of flag calls.
                _processDataCommandThreadIds.Add(Thread.CurrentThread.ManagedThreadId);
            }
        }

        public void RemoveCurrentTreadAsExecuter()
        {
            lock (_processDataCommandThreadIds)
            {
                _processDataCommandThreadIds.Remove(Thread.CurrentThread.ManagedThreadId);
            }
        }

        public void FlagCommandsExecutionInProgress()
        {
            lock (_pauseLock)
            {
                // The loop re-checks after each wake-up because PulseAll wakes every waiter. Once
                // no pause is outstanding, the batch is marked as running so that later pausers
                // wait for it.
                while (_pauseCounter > 0)
                {
                    Monitor.Wait(_pauseLock);
                }

                // The thread that set this must be flagged by FlagCurrentTreadAsExecuter before it
                // reaches code that pauses, otherwise Pause would wait for its own batch. It must
                // also end with FlagCommandsExecutionFinished, or pausers wait indefinitely.
                _dataCommandInProgress = true;
            }
        }

        public void FlagCommandsExecutionFinished()
        {
            lock (_pauseLock)
            {
                _dataCommandInProgress = false;
                // Wakes the threads that are waiting in PauseDataCommandProcessing for the batch
                // to end.
                Monitor.PulseAll(_pauseLock);
            }
        }

        /// <summary>
        /// Needed to let <see cref="SeriesSmartTable"/> know if add series request should be displayed in <see cref="LayoutPerspective"/> (add series to external <see cref="SeriesDocumentModel"/>).
        /// </summary>
        public bool TryNotifyAddingDataToExternalDocumentRequest(IEnumerable<DataType> dataTypes, out IEnumerable<AddDataToExternalDocumentRequestType> allowedRequestTypes)
        {
            if (dataTypes is null)
            {
                throw new ArgumentNullException(nameof(dataTypes));
            }

            // With no subscriber, the method returns false and a null list. Otherwise every
            // handler sees the same args object and the types it reports are returned.
            if (AddingDataToExternalDocumentRequested != null)
            {
                AddingDataToExternalDocumentRequestedEventArgs addingDataToExternalDocumentRequestedEventArgs = new AddingDataToExternalDocumentRequestedEventArgs(dataTypes, this);
                AddingDataToExternalDocumentRequested(this, addingDataToExternalDocumentRequestedEventArgs);
                allowedRequestTypes = addingDataToExternalDocumentRequestedEventArgs.AllowedRequestTypes;
                return true;
            }
            else
            {
                allowedRequestTypes = null;
                return false;
            }
        }

        public void NotifyAddDataToExternalDocumentRequest(Dictionary<DataType, IEnumerable<Guid>> identifiersByDataType, AddDataToExternalDocumentRequestType requestType)
        {
            if (identifiersByDataType is null)
            {
                throw new ArgumentNullException(nameof(identifiersByDataType));
            }

            AddDataToExternalDocumentRequested?.Invoke(this, new AddDataToExternalDocumentRequestedEventArgs(identifiersByDataType, requestType));
        }

        public virtual void UpdateAccordingToActiveConfiguration(IConfigurationRootNode activeConfiguration)
        {
            // A null configuration leaves the descriptors unchanged.
            if (activeConfiguration is null)
            {
                return;
            }

            // Check if the series descriptors are valid with the new instantiated configuration.
            // If not, we remove the series descriptors so that the series are not instantiated at the next configuration instantiation
            // and then series in the plot are not removed automatically.
            Dictionary<Guid, IDataEntity> instantiatedDataEntities = activeConfiguration.GetEntities<IDataEntity>();

            // Iterates a copy because descriptors are removed from SeriesDescriptors inside the
            // loop. Descriptors without data-entity identifiers are kept as they are.
            foreach (SeriesDescriptor descriptor in SeriesDescriptors.ToArray())
            {
                if (descriptor.DataIdentifier is not IDataEntitySeriesDataIdentifier dataEntitySeriesDataIdentifier)
                {
                    continue;
                }
                // The descriptor is dropped as soon as one of its ids is missing or inactive, and
                // the break ensures it is removed and reported once. Example: ids A and B with A
                // active and B absent leads to one removal.
                foreach (Guid id in dataEntitySeriesDataIdentifier.Ids)
                {
                    // We take the instantiated entity based on its id and check if it is currently active
                    if (!instantiatedDataEntities.TryGetValue(id, out IDataEntity dataEntity) || !dataEntity.IsActive)
                    {
                        SeriesDescriptors.Remove(descriptor);
                        HandleSeriesDescriptorRemoved(descriptor);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Moves every instantiated series back into SeriesDescriptors and disposes the series
        /// objects. A later AddSeries with equal descriptors then reapplies their settings through
        /// UpdateFromDescriptor.
        /// </summary>
        public void UnloadSeries()
        {
            PauseDataCommandProcessing();
            try
            {
                // The upgradeable lock lets readers continue while the before-removal handlers
                // run. It is upgraded to a write lock only for the actual clear.
                _seriesListLock.EnterUpgradeableReadLock();
                List<ISeries> seriesToRemove;

                try
                {
                    seriesToRemove = _seriesList.ToList();

                    NotifyBeforeSeriesRemoved(seriesToRemove);
                    HandleBeforeSeriesRemoved(seriesToRemove);

                    _seriesListLock.EnterWriteLock();
                    try
                    {
                        // Unload
                        seriesToRemove.ForEach(UnregisterSeriesEvents);
                        seriesToRemove.ForEach(s => SeriesDescriptors.Add(s.Descriptor));
                        _seriesList.Clear();
                    }
                    finally
                    {
                        _seriesListLock.ExitWriteLock();
                    }

                    UpdateSeriesRank();
                }
                finally
                {
                    _seriesListLock.ExitUpgradeableReadLock();
                }

                HandleSeriesRemoved(seriesToRemove);
                NotifySeriesRemoved(seriesToRemove);

                // Free
                seriesToRemove.ForEach(s => s.Dispose());
                _hierarchicalNameManager.RemoveHierarchicalObjects(FilterSeriesForNameManager(seriesToRemove));
            }
            finally
            {
                ResumeDataCommandProcessing();
            }
        }

        public void RemoveAllSeries()
        {
            NotifyModelChanging();
            // Unlike UnloadSeries, this also discards the stored descriptors, so nothing can be
            // restored afterwards.
            _seriesListLock.EnterUpgradeableReadLock();

            ISeries[] seriesToRemove;
            try
            {
                // With nothing to remove, this returns early after NotifyModelChanged, balancing
                // the NotifyModelChanging above.
                if ((_seriesList.Count == 0) && (SeriesDescriptors.Count == 0))
                {
                    NotifyModelChanged();
                    return;
                }

                seriesToRemove = _seriesList.ToArray();

                // Done before pausing and before any removal, so the model is no longer registered
                // as a command consumer of these series' providers while they are torn down.
                UnregisterSeriesDataProviders(seriesToRemove);
                NotifyBeforeAllSeriesRemoved(seriesToRemove);

                PauseDataCommandProcessing();
                try
                {
                    HandleBeforeAllSeriesRemoved();

                    _seriesListLock.EnterWriteLock();
                    try
                    {
                        // Iterates a copy while each series is unsubscribed and disposed, then
                        // clears the list.
                        foreach (ISeries series in _seriesList.ToArray())
                        {
                            UnregisterSeriesEvents(series);
                            series.Dispose();
                        }

                        _seriesList.Clear();
                        SeriesDescriptors.Clear();
                    }
                    finally
                    {
                        _seriesListLock.ExitWriteLock();
                    }

                    HandleAllSeriesRemoved();
                }
                finally
                {
                    ResumeDataCommandProcessing();
                }
            }
            finally
            {
                _seriesListLock.ExitUpgradeableReadLock();
            }

            // With nothing added, every removed data-entity key loses its decimation entry.
            HandleSeriesRemovedForDecimation(seriesToRemove, Array.Empty<ISeries>());

            NotifyAllSeriesRemoved(seriesToRemove);

            // Clears all name entries, not just those of the removed series.
            _hierarchicalNameManager.RemoveAllHierarchicalObjects();

            NotifyModelChanged();
        }

        /// <summary>
        /// Indicates if a DataSourceWrapper is supported by the ISeriesDataModelWithDataSource.
        /// </summary>
        /// <remarks>
        /// E.g. this can be used for the Smart table to determine if a drag can be performed.
        /// Calling ISeriesDataModelWithDataSource.AddDataSourceWrapperFromOtherPerspective with a non supported ISeriesDataModelDataSourceWrapper
        /// will trigger an exception (which is actually swallowed).
        /// </remarks>
        /// <param name="dataSourceWrapper">A DataSourceWrapper to test.</param>
        /// <returns><see langword="true"/> if the <paramref name="dataSourceWrapper">DataSourceWrapper</paramref> is supported; otherwise, <see langword="false"/>.</returns>
        public virtual bool IsDataSupported(ISeriesDocumentModelDataSourceWrapper dataSourceWrapper)
        {
            // The base model accepts any wrapper; subclasses narrow this.
            return true;
        }

        /// <summary>
        /// As the absolute timestamp of the data cannot be known immediately, the value of <see cref="SpecificValueTimestamp"/> is not guaranteed to be accurate at the time of the call.
        /// </summary>
        public void SetSpecificData(DateTime timestamp)
        {
            if (!SupportsSpecificValue)
            {
                throw new NotSupportedException("Specific value not supported.");
            }

            // The timestamp is stored and the hook run while command processing is paused. The
            // base hook refreshes the error list.
            PauseDataCommandProcessing();
            try
            {
                SpecificValueTimestamp = timestamp;
                HandleSetSpecificData(timestamp);
            }
            finally
            {
                ResumeDataCommandProcessing();
            }
        }

        /// <summary>
        /// This and the next three navigation methods all throw unless SupportsSpecificValue, then
        /// only raise the matching request event.
        /// </summary>
        public void SetPreviousData()
        {
            if (!SupportsSpecificValue)
            {
                throw new NotSupportedException("Specific value not supported.");
            }

            HandleSetPreviousData();
        }

        public void SetNextData()
        {
            if (!SupportsSpecificValue)
            {
                throw new NotSupportedException("Specific value not supported.");
            }

            HandleSetNextData();
        }

        public void SetFirstData()
        {
            if (!SupportsSpecificValue)
            {
                throw new NotSupportedException("Specific value not supported.");
            }

            HandleSetFirstData();
        }

        public void SetLastData()
        {
            if (!SupportsSpecificValue)
            {
                throw new NotSupportedException("Specific value not supported.");
            }

            HandleSetLastData();
        }

        public virtual TimeRange GetGlobalTimeRange()
        {
            // Series without a time range are ignored; with none left, the result is null.
            TimeRange[] ranges = DataSeries.Select(t => t.TimeRange).Where(r => r is not null).ToArray();
            if (!ranges.Any())
            {
                return null;
            }

            // Returns the envelope, including any gaps. Example: 10:00–10:05 and 09:58–10:02 give
            // 09:58–10:05.
            return new TimeRange(ranges.Min(r => r.Min), ranges.Max(r => r.Max));
        }

        #endregion

        #region Protected and Private Methods

        public void HandleChannelIdentificationDisplayModeChanged(ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayModeDefinition)
        {
            HierarchicalNameManager.ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayModeDefinition;
        }

        protected virtual void HandleCursorSmartLoaderConstraintsChanged()
        {
            // A forced re-request at the last cursor timestamp. It does nothing until some cursor
            // request has been recorded.
            if (_lastTimeNavigationCursorValue.HasValue)
            {
                HandleTimeNavigationCursorSmartLoaderConstraintsChanged(_lastTimeNavigationCursorValue.Value, forceUpdate: true);
            }
        }

        protected virtual void HandleCursorSynchronizationPlotGroupNameChanged()
        {
            // Only models with specific values republish their cursor.
            if (!SupportsSpecificValue)
            {
                return;
            }

            // Refresh Cursor value into our spying
            bool autoUpdate = IsLiveData && (DataSettingMode == DataSettingMode.LastValue);
            // Stays at default(DateTime) when no specific timestamp is set. In that case the event
            // is raised only with autoUpdate true.
            DateTime timestamp = default;
            if (SpecificValueTimestamp.HasValue)
            {
                timestamp = SpecificValueTimestamp.Value;
            }
            // With neither a specific timestamp nor live LastValue mode, there is no cursor to
            // publish to the new group.
            if (SpecificValueTimestamp.HasValue || autoUpdate)
            {
                SingleCursorSync1IndexEventArgs<DateTime> e = new SingleCursorSync1IndexEventArgs<DateTime>(true, false, SeriesDimensionType.Time, timestamp, autoUpdate);
                NotifyDataCursorPositionChanged(e);
            }
        }

        protected virtual void UpdateSeriesDescriptorId(SeriesDescriptor seriesDescriptor, Guid newGuid)
        {
            // Virtual so that subclasses can update whatever else they key by the descriptor id.
            seriesDescriptor.Id = newGuid;
        }

        protected virtual void Initialize()
        {
            // In case the document model is constructed from a session file, IsLiveData will not be handled.
            // We call HandleIsLiveDataChanged here in order to start Thread if necessary.
            if (this is ILiveDataValidityChecker && IsLiveData)
            {
                // Must run at most once while the thread is running, since
                // StartLiveDataValidityCheckerThread throws InvalidOperationException if it is
                // already started.
                StartLiveDataValidityCheckerThread();
            }
        }

        protected void HandleSeriesModificationsRequired(IEnumerable<SeriesDescriptor> oldSeriesDescriptors)
        {
            // Handlers receive the descriptors passed in.
            SeriesModificationsRequired?.Invoke(this, new EventArgs<IEnumerable<SeriesDescriptor>>(oldSeriesDescriptors));
        }

        protected virtual void CheckSeriesDimensionsUnitsAndRectifiers(IDataSeries series)
        {
            _seriesListLock.EnterReadLock();
            try
            {
                // Manage rectifiers
                if (series[SeriesDimensionType.Phase] is ISeriesDimensionFloat phaseDimension)
                {
                    IEnumerable<ISeriesDimensionFloat> phaseDimensions = _seriesList.OfType<IDataSeries>().Select(s => s[SeriesDimensionType.Phase]).OfType<ISeriesDimensionFloat>();
                    if (phaseDimensions.Any())
                    {
                        phaseDimension.Rectifier = phaseDimensions.First().Rectifier;
                    }
                }

                // Manage units
                if (!_seriesList.Any())
                {
                    return;
                }

                // Example: existing series show a quantity in V twice and in mV once. The V group
                // is the largest, so a new dimension without a unit gets V.
                foreach (ISeriesDimensionFloat dimension in series.Dimensions.OfType<ISeriesDimensionFloat>().Where(d => d.PhysicalQuantity is not null))
                {
                    IEnumerable<IGrouping<Unit, ISeriesDimensionFloat>> unitGroups = _seriesList.OfType<IDataSeries>()
                                                                                                .SelectMany(s => s.Dimensions).OfType<ISeriesDimensionFloat>()
                                                                                                .Where(d => (d.PhysicalQuantity is not null) &&
                                                                                                            (d.Unit is not null) &&
                                                                                                            d.PhysicalQuantity.Equals(dimension.PhysicalQuantity))
                                                                                                .GroupBy(d => d.Unit);

                    if (!unitGroups.Any())
                    {
                        continue;
                    }

                    // OrderByDescending is stable, so on a tie in group sizes the group met first
                    // in list order wins.
                    IGrouping<Unit, ISeriesDimensionFloat> defaultUnitGroup = unitGroups.OrderByDescending(g => g.Count()).First();
                    if (dimension.Unit is null)
                    {
                        // Only an unset unit is filled; a unit the series already carries is kept.
                        dimension.Unit = defaultUnitGroup.Key;
                    }

                    // Unlike the unit, the angle convention overwrites the series' own value
                    // whenever a member of the chosen group has one.
                    ISeriesDimensionFloat firstWithAngleConvention = defaultUnitGroup.FirstOrDefault(d => d.AngleConvention is not null);
                    if (firstWithAngleConvention is not null)
                    {
                        dimension.AngleConvention = firstWithAngleConvention.AngleConvention;
                    }
                }
            }
            finally
            {
                _seriesListLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Set the propertie Color of the first unused marker color in the data plot.
        /// </summary>
        /// <param name="series">Series for which you would like to set a color</param>
        protected virtual Color GetNextSeriesColor(IDataSeries series, IEnumerable<Color> usedColor)
        {
            // Avoid overlap with Severity colors
            List<Color> usedColorList = usedColor.ToList();
            // Severity colours are treated as used, so the predefined colour picked is never one
            // of them.
            usedColorList.AddRange(SeverityLevel.StandardSeverities.Select(s => s.GetColor()));
            if (!ColorHelper.TryGetNextPredefinedColor(usedColorList, out Color color))
            {
                // When the predefined palette is exhausted, the most different colour from all
                // used ones is generated and its luminosity adjusted.
                color = ColorHelper.EnsureOptimalLuminosity(ColorHelper.GetNextMostDifferentColor(usedColorList, delta: 3.4), luminosityRatio: 210, luminositySpan: .97);
            }

            return color;
        }

        /// <summary>
        /// Only data series that are displayed in the legend are given to the name manager; the
        /// result is materialised as an array.
        /// </summary>
        protected IEnumerable<IDataSeries> FilterSeriesForNameManager(IEnumerable<ISeries> series) => series.OfType<IDataSeries>().Where(s => s.IsDisplayedInLegend).ToArray();

        protected virtual void HandleDataSettingModeChanged()
        {
            // Each change of mode refreshes and republishes the error list.
            ErrorManager?.RefreshErrorListAndNotify(true);
        }

        protected virtual void HandleIsLiveDataChanged()
        {
            // Models that do not implement ILiveDataValidityChecker have no checker thread.
            if (this is not ILiveDataValidityChecker)
            {
                return;
            }

            if (_isLiveData)
            {
                // Data verifications threading will notify the Errors through the dedicated property.
                StartLiveDataValidityCheckerThread();
            }
            else
            {
                // Stopping only clears the loop flag; the thread ends after its current check and
                // sleep.
                StopLiveDataValidityCheckerThread();
            }
        }

        protected virtual void HandleSetSpecificData(DateTime timestamp)
        {
            ErrorManager?.RefreshErrorListAndNotify(true);
        }

        protected void HandleSetPreviousData()
        {
            NotifySetPreviousDataRequested();
        }

        protected void HandleSetNextData()
        {
            NotifySetNextDataRequested();
        }

        protected void HandleSetFirstData()
        {
            NotifySetFirstDataRequested();
        }

        protected void HandleSetLastData()
        {
            NotifySetLastDataRequested();
        }

        /// <summary>
        /// Virtual method causing the <see cref="ISeries"/> and <see cref="SeriesSmartTable"/> to be configured at instantiation.
        /// </summary>
        protected virtual void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Needed to manage any series added or instantiated. 
            // i.e. We can't yet set the quality filter and data setting mode in the changing modifiers.
            SetSeriesQualityFilter(seriesList);
            seriesList.OfType<IDynamicDataSeries>().ForEach(s => s.DataSettingMode = DataSettingMode);
        }

        protected virtual void HandleSeriesDisplayStateChanged(ISeries series, bool propagateSync, bool useCursorSmartLoader)
        {
            // The base implementation only renumbers Rank and VisibleRank and does not use the two
            // flags.
            UpdateSeriesRank();
        }

        protected void RegisterErrorManagerEvents()
        {
            // Throws if CreateErrorManager produced null. Each call adds another handler, so it
            // should run once per error manager.
            if (ErrorManager is null)
            {
                throw new NotSupportedException("This should not happen.");
            }

            ErrorManager.PlotErrorsChanged += OnErrorManagerPlotErrorsChanged;
        }

        protected virtual void HandleSplitModeDescriptorChanged()
        {
        }

        protected virtual void HandleSupportAnalysisParametersChanged()
        {
        }

        protected void NotifySmartLoadingFilterChanged(SmartLoader smartLoader, IDictionary<Guid, ICollection<IDataFilterConstraint>> dataEntityConstraints)
        {
            // This overload sends no global constraints, only the per-entity ones.
            NotifySmartLoadingFilterChanged(smartLoader, Enumerable.Empty<IDataFilterConstraint>(), dataEntityConstraints);
        }

        protected void NotifySmartLoadingFilterChanged(SmartLoader smartLoader, IEnumerable<IDataFilterConstraint> globalConstraints, IDictionary<Guid, ICollection<IDataFilterConstraint>> dataEntityConstraints)
        {
            SmartLoadingFilterChanged?.Invoke(this, new SmartLoadingFilterChangedEventArgs(smartLoader, globalConstraints, dataEntityConstraints));
        }

        protected void NotifyDataCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs)
        {
            DataCursorPositionChanged?.Invoke(this, cursorSyncEventArgs);
        }

        protected void NotifyDataCursorSeriesChanged(CursorSyncEventArgs cursorSyncEventArgs)
        {
            DataCursorSeriesChanged?.Invoke(this, cursorSyncEventArgs);
        }

        protected void NotifyCursorSynchronizationPlotGroupNameChanged(CursorSyncEventArgs cursorSyncEventArgs)
        {
            CursorSynchronizationPlotGroupNameChanged?.Invoke(this, cursorSyncEventArgs);
        }

        protected void ExecuteInBeginEndModification(Action action)
        {
            // EndModification is raised in the finally block, so the begin and end events stay
            // paired even when the action throws.
            NotifyBeginModification();

            try
            {
                action();
            }
            finally
            {
                NotifyEndModification();
            }
        }

        #endregion

        #region Events Firer

        private bool HandleTimeNavigationCursorSmartLoaderConstraintsChanged(DateTime timestamp, bool forceUpdate)
        {
            // Live data never triggers cursor smart loading.
            if (IsLiveData)
            {
                return false;
            }

            DateTime loadedDataMin = default;
            DateTime loadedDataMax = default;
            TimeRange absoluteTimeConstraint = null;
            // This windowed check runs only for an unforced request when a previous cursor exists.
            // Otherwise the request below is sent at once.
            if (!forceUpdate && _lastTimeNavigationCursorValue.HasValue)
            {
                // Find the smallest data range that covers all series.
                IList<DateTime> loadedTimestamps = Series.OfType<ITimeNavigableSeries>().SelectMany(s => s.Timestamps).Distinct().OrderBy(ts => ts).ToArray();
                DateTime minLoadedTimestampNotGreaterThanTimestamp = loadedTimestamps.LastOrDefault(ts => ts <= timestamp);
                DateTime minLoadedTimestampNotSmallerThanTimestamp = loadedTimestamps.FirstOrDefault(ts => ts >= timestamp);
                // If the new timestamp lies outside the loaded timeline on either side, or nothing
                // is loaded, the request is forced.
                if ((minLoadedTimestampNotGreaterThanTimestamp != default) && (minLoadedTimestampNotSmallerThanTimestamp != default))
                {
                    int indexMinLoadedTimestampNotGreaterThanTimestamp = loadedTimestamps.IndexOf(minLoadedTimestampNotGreaterThanTimestamp);
                    int indexMinLoadedTimestampNotSmallerThanTimestamp = loadedTimestamps.IndexOf(minLoadedTimestampNotSmallerThanTimestamp);
                    // Trace with loaded t0…t60: the new cursor at t35 gives indexes 35 and 35, so
                    // the window is t25…t45. The window is clamped to 0 and to the last index.
                    int indexOfStart = Math.Max(indexMinLoadedTimestampNotGreaterThanTimestamp - TIME_NAVIGATION_CURSOR_SMART_LOADING_NB_ITEMS_IN_UPDATE_RANGE, 0);
                    int indexOfEnd = Math.Min(indexMinLoadedTimestampNotSmallerThanTimestamp + TIME_NAVIGATION_CURSOR_SMART_LOADING_NB_ITEMS_IN_UPDATE_RANGE, loadedTimestamps.Count - 1);
                    // Rebuilding from ticks drops the DateTimeKind; the comparisons below use
                    // ticks only.
                    loadedDataMin = new DateTime(loadedTimestamps[indexOfStart].Ticks);
                    loadedDataMax = new DateTime(loadedTimestamps[indexOfEnd].Ticks);
                }
                else
                {
                    forceUpdate = true;
                }

                if (loadedTimestamps.Any())
                {
                    // The span of everything loaded becomes a global absolute-time constraint on
                    // the request.
                    absoluteTimeConstraint = new TimeRange(loadedTimestamps.First(), loadedTimestamps.Last());
                }
            }

            // The window is compared with the previous cursor. With the previous cursor at t30, a
            // move to t35 (window t25…t45) sends nothing and returns false, while a move to t45
            // (window t35…t55) sends a request.
            if (forceUpdate || !_lastTimeNavigationCursorValue.HasValue || (_lastTimeNavigationCursorValue.Value < loadedDataMin) || (_lastTimeNavigationCursorValue.Value > loadedDataMax))
            {
                // The new timestamp is recorded only when a request is actually sent.
                _lastTimeNavigationCursorValue = timestamp;
                NearTimestampConstraint nearTimestampConstraint = new NearTimestampConstraint(timestamp, TIME_NAVIGATION_CURSOR_SMART_LOADING_NB_ITEMS_TO_LOAD, TIME_NAVIGATION_CURSOR_SMART_LOADING_NB_ITEMS_TO_LOAD);

                List<IDataFilterConstraint> dataFilterConstraints = new();
                if (absoluteTimeConstraint is not null)
                {
                    dataFilterConstraints.Add(new AbsoluteTimeConstraint(new[] { absoluteTimeConstraint }));
                }
                Dictionary<Guid, ICollection<IDataFilterConstraint>> dataEntityConstraints = new();
                // Distinct entity ids across all series, so Add cannot meet a duplicate key; each
                // id gets the same near-timestamp constraint.
                foreach (Guid id in Series.Select(s => s.DataIdentifier).OfType<IDataEntitySeriesDataIdentifier>().SelectMany(di => di.Ids).Distinct())
                {
                    dataEntityConstraints.Add(id, new NearTimestampConstraint[] { nearTimestampConstraint });
                }

                NotifySmartLoadingFilterChanged(CursorSmartLoader.Instance, dataFilterConstraints, dataEntityConstraints);

                return true;
            }

            return false;
        }

        private void UpdateCursorSynchronizationPlotGroupName(bool synchronizeCursor)
        {
            CursorSynchronizationPlotGroupName = GetCursorSynchronizationPlotGroupName(synchronizeCursor);
        }

        private static string GetCursorSynchronizationPlotGroupName(bool synchronizeCursor)
        {
            // The "All" group is shared by every synchronised plot. Each unsynchronised call
            // yields a new unique name.
            return synchronizeCursor
                ? CURSOR_SYNCHRONIZATION_COMMON_PLOT_GROUP_NAME
                : Guid.NewGuid().ToString();
        }

        private static int GetInitialSeriesRank(IDataSeries series, IEnumerable<IDataSeries> existingSeries)
        {
            // Takes the rank of the lowest-ranked existing series with exactly the same data,
            // otherwise the count. Example: ranks 0, 1 and 2 with no match give 3.
            // UpdateSeriesRank later renumbers everything.
            return existingSeries.OrderBy(s => s.Rank).FirstOrDefault(s => s.DataIdentifier.ContainsExactlySameData(series.DataIdentifier, true))?.Rank ??
                   existingSeries.Count();
        }

        private void StartLiveDataValidityCheckerThread()
        {
            // Starting twice without a stop in between throws InvalidOperationException.
            if (_isLiveDataValidityCheckerThreadRunning)
            {
                throw new InvalidOperationException("Thread started twice?!");
            }

            _isLiveDataValidityCheckerThreadRunning = true;
            // The loop below exits once _isLiveDataValidityCheckerThreadRunning goes false.
            _liveDataValidityCheckerThread = new MonitoredThread(LiveDataValidityCheckerThread, "LiveDataValidityChecker. Name: " + Name, true);
            _liveDataValidityCheckerThread.Thread.Start();
        }

        private void StopLiveDataValidityCheckerThread()
        {
            if (!_isLiveDataValidityCheckerThreadRunning)
            {
                return;
            }

            // There is no join or interrupt; the loop sees the flag at its next check.
            _isLiveDataValidityCheckerThreadRunning = false;
        }

        private ch.AlraBex.Lantaria.Client.DataHandling.PerformanceLoadData ComputePerformanceLoad(IEnumerable<IDataSeries> series)
        {
            // Load is summed per category and scaled by SeriesRatio; overhead is summed without
            // scaling.
            double spectraLoad = series.Where(s => s.Category == DataCategory.Collected).Sum(s => s.SeriesLoad) * SeriesRatio;
            double spectraOverhead = series.Where(s => s.Category == DataCategory.Collected).Sum(s => s.SeriesOverhead);
            double xvtLoad = series.Where(s => s.Category == DataCategory.SinglePoint).Sum(s => s.SeriesLoad) * SeriesRatio;
            double xvtOverhead = series.Where(s => s.Category == DataCategory.SinglePoint).Sum(s => s.SeriesOverhead);

            // The plot-level overhead is added once per category, and only when that category has
            // positive overhead. Example: collected overheads of 1 and 2 give 3 plus
            // PerformancePlotOverhead, while no single-point series gives 0.
            if (spectraOverhead > 0)
            {
                spectraOverhead += PerformancePlotOverhead;
            }

            if (xvtOverhead > 0)
            {
                xvtOverhead += PerformancePlotOverhead;
            }

            return new PerformanceLoadData(spectraLoad, xvtLoad, spectraOverhead, xvtOverhead);
        }

        private void RegisterSeriesDataProviders(IEnumerable<ISeries> seriesList)
        {
            // Register DataChanging on all the series
            seriesList.OfType<IDataSeries>().Select(s => s.DataProvider).Where(p => p is not null).ForEach(p => p.RegisterCommandConsumer(this));
            // Notifies every series in the model, not just the newly registered ones.
            HandleSeriesModified();
        }

        private void UnregisterSeriesDataProviders(IEnumerable<ISeries> seriesList)
        {
            // Unregister DataChanged from all series
            seriesList.OfType<IDataSeries>().Select(s => s.DataProvider).Where(p => p is not null).ForEach(p => p.UnregisterCommandConsumer(this));
        }

        private void NotifyActiveStateChanged()
        {
            ActiveStateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void HandleDataQualityFilterChanged()
        {
            SetSeriesQualityFilter(Series);
        }

        private void SetSeriesQualityFilter(IEnumerable<ISeries> series)
        {
            IEnumerable<IDataSeries> dataSeries = series.OfType<IDataSeries>();
            // The switch runs even for an empty sequence, so a value other than the three handled
            // ones throws regardless of the series count.
            switch (_dataQualityFilter)
            {
                case DataQualityFilter.ShowAll:
                    // ShowAll only deactivates the filter and leaves the previous qualities in
                    // place.
                    dataSeries.ForEach(s => s.QualityFilterDefinition.Active = false);
                    break;
                case DataQualityFilter.ShowBad:
                    // The qualities are set before activation, so the filter becomes active with
                    // its final quality set.
                    dataSeries.ForEach(s => s.QualityFilterDefinition.Qualities = new[] { LantariaQuality.Bad });
                    dataSeries.ForEach(s => s.QualityFilterDefinition.Active = true);
                    break;
                case DataQualityFilter.ShowGood:
                    dataSeries.ForEach(s => s.QualityFilterDefinition.Qualities = new[] { LantariaQuality.Good });
                    dataSeries.ForEach(s => s.QualityFilterDefinition.Active = true);
                    break;
                default:
                    throw new NotSupportedException($"Unsupported {nameof(DataQualityFilter)}: {_dataQualityFilter}");
            }
        }

        private void UpdateSeriesRank()
        {
            // Used by plot.
            _seriesListLock.EnterReadLock();
            try
            {
                // The order is materialised before Rank, the comparer's key, is rewritten below.
                IDataSeries[] orderedSeries = _seriesList.OfType<IDataSeries>().OrderBy(s => s, _seriesComparer).ToArray();
                int visibleIndex = 0;
                for (int i = 0; i < orderedSeries.Length; i++)
                {
                    IDataSeries currentSeries = orderedSeries[i];
                    currentSeries.Rank = i;
                    // Example: in order A (visible), B (hidden), C (visible), the ranks are 0, 1,
                    // 2 and the visible ranks are 0, -1, 1.
                    currentSeries.VisibleRank = currentSeries.Visible ? visibleIndex++ : -1;
                }
            }
            finally
            {
                _seriesListLock.ExitReadLock();
            }
        }

        private void RegisterSeriesEvents(ISeries series)
        {
            // Only data series are subscribed. UnregisterSeriesEvents must mirror this for each
            // removed series.
            if (series is IDataSeries dataSeries)
            {
                dataSeries.VisibleStateChanged += OnSeriesVisibleStateChanged;
                dataSeries.IsDisplayedInLegendChanged += OnSeriesIsDisplayedInLegendChanged;
            }
        }

        private void UnregisterSeriesEvents(ISeries series)
        {
            if (series is IDataSeries dataSeries)
            {
                dataSeries.VisibleStateChanged -= OnSeriesVisibleStateChanged;
                dataSeries.IsDisplayedInLegendChanged -= OnSeriesIsDisplayedInLegendChanged;
            }
        }

        private void UnregisterErrorManagerEvents()
        {
            // Accessing ErrorManager here may create it, even at dispose time.
            if (ErrorManager != null)
            {
                ErrorManager.PlotErrorsChanged -= OnErrorManagerPlotErrorsChanged;
            }
        }

        private void NotifyAllCommandsProcessed()
        {
            AllCommandsProcessed?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDecimationInformationChanged()
        {
            DecimationInformationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySetPreviousDataRequested()
        {
            SetPreviousDataRequested?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySetNextDataRequested()
        {
            SetNextDataRequested?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySetFirstDataRequested()
        {
            SetFirstDataRequested?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySetLastDataRequested()
        {
            SetLastDataRequested?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyTitleChanged()
        {
            TitleChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySeriesAdded(IEnumerable<ISeries> series)
        {
            SeriesAdded?.Invoke(this, new SeriesAddedEventArgs(series));
        }

        private void NotifyBeforeSeriesAdded(IEnumerable<ISeries> series)
        {
            BeforeSeriesAdded?.Invoke(this, new SeriesAddedEventArgs(series));
        }

        private void NotifyBeforeSeriesRemoved(IEnumerable<ISeries> series)
        {
            BeforeSeriesRemoved?.Invoke(this, new SeriesRemovedEventArgs(series));
        }

        private void NotifySeriesRemoved(IEnumerable<ISeries> series)
        {
            SeriesRemoved?.Invoke(this, new SeriesRemovedEventArgs(series));
        }

        private void NotifyBeforeAllSeriesRemoved(IEnumerable<ISeries> series)
        {
            BeforeAllSeriesRemoved?.Invoke(this, new SeriesRemovedEventArgs(series));
        }

        private void NotifyAllSeriesRemoved(IEnumerable<ISeries> series)
        {
            AllSeriesRemoved?.Invoke(this, new SeriesRemovedEventArgs(series));
        }

        private void NotifyBeginModification()
        {
            BeginModification?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyEndModification()
        {
            EndModification?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySyncCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs)
        {
            SyncCursorPositionChanged?.Invoke(this, cursorSyncEventArgs);
        }

        #endregion

        #region Threads


        private void LiveDataValidityCheckerThread()
        {
            try
            {
                _logger.Information("LiveDataValidityChecker thread started. Name: {Name}", Name);
                // The cast holds because the thread is started only when the model implements
                // ILiveDataValidityChecker.
                ILiveDataValidityChecker liveDataModel = (ILiveDataValidityChecker)this;
                while (_isLiveDataValidityCheckerThreadRunning)
                {
                    try
                    {
                        liveDataModel.CheckLiveDataValidity();
                        Thread.Sleep(liveDataModel.CheckInterval);
                    }
                    catch (ThreadInterruptedException)
                    {
                        // An interrupt is rethrown to the outer handler, which ends the thread.
                        // Other exceptions are logged and the loop continues.
                        throw;
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Exception in EventMonitoringThread in PlotModel.");
                    }
                }

                _logger.Information("LiveDataValidityChecker thread stopped. Name: {Name}", Name);
            }
            catch (ThreadInterruptedException e)
            {
                _logger.Debug(e, "LiveDataValidityChecker thread interrupted.");
            }
            catch (Exception e)
            {
                _logger.Error(e, "Exception in LiveDataValidityChecker thread.");
            }
        }
        #endregion

        #region Event Handlers
        private void OnSeriesVisibleStateChanged(IDataSeries series, EventArgs args)
        {
            // A visibility change reorders VisibleRank and reports a model change.
            HandleSeriesDisplayStateChanged(series, false, false);
            NotifyModelChanged();
        }

        private void OnSeriesIsDisplayedInLegendChanged(IDataSeries series, EventArgs args)
        {
            // A series shown in the legend is added to the name manager; a hidden one is removed,
            // but only if it is currently registered there.
            if (series.IsDisplayedInLegend)
            {
                IEnumerable<IDataSeries> series2 = FilterSeriesForNameManager(new IDataSeries[] { series });
                if(series2.Any())
                {
                    HierarchicalNameManager.AddHierarchicalObjects(series2);
                }
            }
            else if (HierarchicalNameManager.ConfigurationNodeList.Contains(series.HierarchicalNamedNode))
            {
                HierarchicalNameManager.RemoveHierarchicalObjects(new IDataSeries[] { series });
            }
        }

        private void OnErrorManagerPlotErrorsChanged(object sender, EventArgs<ISeries> eventArgs)
        {
            // An error change for a series is handled as a display-state change of that series.
            HandleSeriesDisplayStateChanged(eventArgs.Data, false, false);
        }
        #endregion

        private void HandleSeriesRemovedForDecimation(IEnumerable<ISeries> seriesToRemove, IEnumerable<ISeries> seriesToAddCopy)
        {
            // A removed series keeps its decimation entry when an added series carries exactly the
            // same data, filters included. Example: replacing S1 by an identical S1' keeps the
            // entry and hands it to S1'.
            ISeries[] seriesToRemoveWithoutCopies = seriesToRemove.Where(sr => !seriesToAddCopy.Any(sa => sa.DataIdentifier.ContainsExactlySameData(sr.DataIdentifier, true))).ToArray();
            bool changed = false;

            // First series are removed and then added. That's why we don't have to check which series is removed.
            // It will be updated on add if needed.
            List<(IDataSeries Series, DataEntitySeriesDataDecimationInfo DecimationInformation)> decimationInformations = new();
            lock (_decimationInformationLock)
            {
                foreach (IDataEntitySeriesDataIdentifier id in seriesToRemoveWithoutCopies.Select(s => s.DataIdentifier).OfType<IDataEntitySeriesDataIdentifier>())
                {
                    // Remove if exists
                    if (_decimationInformation.Remove(id))
                    {
                        changed = true;
                    }
                }

                foreach (IDataSeries series in seriesToAddCopy.OfType<IDataSeries>())
                {
                    if (series.DataIdentifier is not IDataEntitySeriesDataIdentifier dataEntitySeriesDataIdentifier)
                    {
                        continue;
                    }

                    // Each added data-entity series gets a copy-wrapper of the stored information,
                    // or null when none is stored.
                    if (!_decimationInformation.TryGetValue(dataEntitySeriesDataIdentifier, out DecimationInformation decimationInformation) ||
                        (decimationInformation is null))
                    {
                        decimationInformations.Add((series, DecimationInformation: null));
                    }
                    else
                    {
                        decimationInformations.Add((series, new DataEntitySeriesDataDecimationInfo(decimationInformation)));
                    }
                }
            }

            // Assigned outside the decimation lock so that series setters never run while it is
            // held.
            foreach ((IDataSeries Series, DataEntitySeriesDataDecimationInfo DecimationInformation) decimationInfo in decimationInformations)
            {
                decimationInfo.Series.DecimationInformation = decimationInfo.DecimationInformation;
            }

            // Raised only when an entry was removed; handing out existing entries to added series
            // is not reported.
            if (changed)
            {
                DecimationInformationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal IEnumerable<ISeries> GetSeriesToRemove(IEnumerable<ISeriesDataIdentifier> seriesDataIdentifiersToKeep)
        {
            // The series snapshot is taken now, but the filtering is deferred until the result is
            // enumerated.
            return Series.Where(s => !seriesDataIdentifiersToKeep.Contains(s.DataIdentifier));
        }

        /// <summary>
        /// Use specific series information from 'oldSeriesDescriptors' to configure some newly compatible <see cref="ISeries"/>. <br/>
        /// Example: Distinguish series having the same <see cref="DataEntitySeriesDataIdentifier"/> from data broken into pieces (<see cref="DataTypeSeriesDataFilterDescriptor"/>).
        /// </summary>
        internal virtual void UpdateNewSeriesAccordingToOldSeriesDescriptors(IEnumerable<ISeries> newSeries, IEnumerable<SeriesDescriptor> oldSeriesDescriptors)
        {
            // Tracks the series already updated in this call, so a second series with the same
            // data can be detected and recoloured.
            List<ISeries> updatedNewSeries = new();
            foreach (IDataSeries series in newSeries.OfType<IDataSeries>())
            {
                // First try to find a series with an exact same data identifier.
                // NOTE: There may be several of those (ex: one where a filter descriptor is not active anymore).
                // In this case, use another descriptor and change the color and name to avoid confusion (only if we have more than 1 split mode).
                SeriesDescriptor seriesDescriptor = oldSeriesDescriptors.FirstOrDefault(d => d.DataIdentifier.ContainsExactlySameData(series.DataIdentifier, compareFilterDescriptors: true));
                bool keepColor;
                if (seriesDescriptor is null)
                {
                    seriesDescriptor = oldSeriesDescriptors.FirstOrDefault(d => d.DataIdentifier.ContainsExactlySameData(series.DataIdentifier, compareFilterDescriptors: false));
                    // A loose match keeps its colour if the new series has no filters, or the data
                    // are not split, or the old descriptor had no filters and no earlier series
                    // here has this identifier. SplitModeDescriptor is read only when the new
                    // series has filter descriptors, so it must be set in that case.
                    keepColor = (seriesDescriptor is not null) &&
                                (!series.DataIdentifier.FiltersDescriptors.FilterDescriptors.Any() || !SplitModeDescriptor.AreDataSplit ||
                                 (!seriesDescriptor.DataIdentifier.FiltersDescriptors.FilterDescriptors.Any() &&
                                  !updatedNewSeries.Any(s => s.Descriptor.DataIdentifier.ContainsExactlySameData(series.DataIdentifier, true))));
                }
                else
                {
                    keepColor = true;
                }

                if (seriesDescriptor is null)
                {
                    // Series without any matching old descriptor are left untouched and not
                    // recorded.
                    continue;
                }
                // Update with new series descriptor
                series.UpdateFromDescriptor(seriesDescriptor, false);

                if (!keepColor)
                {
                    // Used colours are the non-default colours among the new series, including
                    // this one's own, plus those of the series already in the model.
                    var usedColors = newSeries.OfType<IDataSeries>().Where(s => s.Color != global::ch.AlraBex.Lantaria.Client.Series.DataSeries.DefaultSeriesColor)
                                              .Concat(_seriesList.OfType<IDataSeries>())
                                              .Select(s => s.Color);
                    series.Color = GetNextSeriesColor(series, usedColors);
                }

                updatedNewSeries.Add(series);
            }
        }

        /// <summary>
        /// Add and remove series from outside of the model. Adding should done only once.
        /// </summary>
        internal void AddRemoveSeries(IEnumerable<ISeries> seriesToAdd, IEnumerable<ISeries> seriesToRemove)
        {
            // Unsupported series are dropped silently from the additions, while removals are taken
            // as given. If both end up empty, no event is raised at all.
            seriesToAdd = seriesToAdd.Where(IsSeriesSupported).ToArray();
            seriesToRemove = seriesToRemove.ToArray();
            if (!seriesToAdd.Any() && !seriesToRemove.Any())
            {
                return;
            }

            PauseDataCommandProcessing();
            try
            {
                NotifyModelChanging();
                NotifyBeforeSeriesAdded(seriesToAdd);
                NotifyBeforeSeriesRemoved(seriesToRemove);

                // Unload series that need to be removed
                HandleBeforeSeriesRemoved(seriesToRemove);
                _seriesListLock.EnterUpgradeableReadLock();
                try
                {
                    _seriesListLock.EnterWriteLock();
                    try
                    {
                        // Removals are applied first, which frees slots before the limit check
                        // below. Example: 64 present, remove 2 and add 2 gives 62 + 2 = 64, which
                        // is allowed.
                        foreach (ISeries seriesRemove in seriesToRemove)
                        {
                            UnregisterSeriesEvents(seriesRemove);
                            _seriesList.Remove(seriesRemove);
                            SeriesDescriptors.Remove(seriesRemove.Descriptor);
                        }
                    }
                    finally
                    {
                        _seriesListLock.ExitWriteLock();
                    }

                    HandleSeriesRemoved(seriesToRemove);
                    _hierarchicalNameManager.RemoveHierarchicalObjects(FilterSeriesForNameManager(seriesToRemove));
                    foreach (ISeries seriesRemove in seriesToRemove)
                    {
                        seriesRemove.Dispose();
                    }

                    // Check the limitation
                    int dataEntitiesCount = _seriesList.OfType<IDataSeries>().Count();
                    int dataEntitiesToAddCount = seriesToAdd.OfType<IDataSeries>().Count();
                    if (dataEntitiesCount + dataEntitiesToAddCount > MaximumNumberOfSeriesPerPlot)
                    {
                        // By the time this throws, the removals have already been applied and
                        // disposed. The finally blocks release the lock and resume processing.
                        throw new PlotDataEntitiesLimitationException(MaximumNumberOfSeriesPerPlot, dataEntitiesCount, dataEntitiesToAddCount);
                    }

                    TryToInvokeLoadChangingEvent(ComputePerformanceLoad(seriesToAdd.Concat(_seriesList).OfType<IDataSeries>()));

                    HandleBeforeSeriesAdded(seriesToAdd);

                    _seriesListLock.EnterWriteLock();
                    try
                    {
                        foreach (ISeries seriesAdd in seriesToAdd)
                        {
                            // A stored descriptor equal to the series' own is applied and
                            // consumed, so it is not kept twice. Without one, units, rectifier and
                            // initial rank are derived from the existing series, and the colour is
                            // left as the series has it.
                            SeriesDescriptor descriptor = SeriesDescriptors.FirstOrDefault(d => d.Equals(seriesAdd.Descriptor));
                            if (seriesAdd is IDataSeries dataSeries)
                            {
                                if (descriptor is not null)
                                {
                                    dataSeries.UpdateFromDescriptor(descriptor, true);
                                    SeriesDescriptors.Remove(descriptor);
                                }
                                else
                                {
                                    CheckSeriesDimensionsUnitsAndRectifiers(dataSeries);
                                    dataSeries.Rank = GetInitialSeriesRank(dataSeries, _seriesList.OfType<IDataSeries>());
                                }

                                dataSeries.ShowPoints = _showPoints;
                            }

                            RegisterSeriesEvents(seriesAdd);
                            _seriesList.Add(seriesAdd);
                        }
                    }
                    finally
                    {
                        _seriesListLock.ExitWriteLock();
                    }

                    _hierarchicalNameManager.AddHierarchicalObjects(FilterSeriesForNameManager(seriesToAdd));
                    HandleSeriesAdded(seriesToAdd);
                    UpdateSeriesRank();
                }
                finally
                {
                    _seriesListLock.ExitUpgradeableReadLock();
                }

                // Decimation entries are updated only after both list changes, so series replaced
                // by identical ones keep their information.
                HandleSeriesRemovedForDecimation(seriesToRemove, seriesToAdd);
                NotifySeriesAdded(seriesToAdd);
                NotifySeriesRemoved(seriesToRemove);
                NotifyModelChanged();

                // Error managing:
                ErrorManager.RefreshErrorListAndNotify(true);

                // Register DataChanging on all the series
                RegisterSeriesDataProviders(seriesToAdd);

                // Send an event for smart loading.
                HandleCursorSmartLoaderConstraintsChanged();
            }
            finally
            {
                ResumeDataCommandProcessing();
            }
        }

        /// <summary>
        /// When keepExistingColor is false, a new series without a stored descriptor gets a fresh
        /// colour. Series are appended one by one, so each later one avoids the colours of the
        /// earlier ones.
        /// </summary>
        internal void AddSeries(IEnumerable<ISeries> seriesList, bool keepExistingColor = false)
        {
            seriesList = seriesList.Where(IsSeriesSupported).ToArray();
            if (!seriesList.Any())
            {
                return;
            }

            PauseDataCommandProcessing();
            try
            {
                NotifyModelChanging();
                NotifyBeforeSeriesAdded(seriesList);

                _seriesListLock.EnterUpgradeableReadLock();
                try
                {
                    // Check the limitation
                    int dataEntitiesCount = _seriesList.OfType<IDataSeries>().Count();
                    int dataEntitiesToAddCount = seriesList.OfType<IDataSeries>().Count();
                    // Example: 60 present and 5 to add gives 65 > 64, which throws before any
                    // series is added. ModelChanging and BeforeSeriesAdded have already been
                    // raised by then.
                    if (dataEntitiesCount + dataEntitiesToAddCount > MaximumNumberOfSeriesPerPlot)
                    {
                        throw new PlotDataEntitiesLimitationException(MaximumNumberOfSeriesPerPlot, dataEntitiesCount, dataEntitiesToAddCount);
                    }

                    // The projected load of existing and new data series is offered before
                    // anything is added.
                    TryToInvokeLoadChangingEvent(ComputePerformanceLoad(seriesList.Concat(_seriesList).OfType<IDataSeries>()));

                    HandleBeforeSeriesAdded(seriesList);

                    _seriesListLock.EnterWriteLock();
                    try
                    {
                        foreach (ISeries series in seriesList)
                        {
                            // Equality with the series' descriptor restores settings saved by
                            // UnloadSeries or ReadXml and removes that descriptor from the pending
                            // list.
                            SeriesDescriptor descriptor = SeriesDescriptors.FirstOrDefault(d => d.Equals(series.Descriptor));
                            if (series is IDataSeries dataSeries)
                            {
                                if (descriptor is not null)
                                {
                                    dataSeries.UpdateFromDescriptor(descriptor, true);
                                    SeriesDescriptors.Remove(descriptor);
                                }
                                else
                                {
                                    if (!keepExistingColor)
                                    {
                                        dataSeries.Color = GetNextSeriesColor(dataSeries, _seriesList.OfType<IDataSeries>().Select(s => s.Color));
                                    }

                                    CheckSeriesDimensionsUnitsAndRectifiers(dataSeries);
                                    dataSeries.Rank = GetInitialSeriesRank(dataSeries, _seriesList.OfType<IDataSeries>());
                                }

                                dataSeries.ShowPoints = _showPoints;
                            }

                            RegisterSeriesEvents(series);
                            _seriesList.Add(series);
                        }
                    }
                    finally
                    {
                        _seriesListLock.ExitWriteLock();
                    }

                    _hierarchicalNameManager.AddHierarchicalObjects(FilterSeriesForNameManager(seriesList));
                    // Ranks are renumbered before the subclass hook runs, so HandleSeriesAdded
                    // sees final ranks.
                    UpdateSeriesRank();
                    HandleSeriesAdded(seriesList);
                }
                finally
                {
                    _seriesListLock.ExitUpgradeableReadLock();
                }

                NotifyModelChanged();
                NotifySeriesAdded(seriesList);

                // Error managing:
                ErrorManager.RefreshErrorListAndNotify(true);

                // Register DataChanging on all the series
                RegisterSeriesDataProviders(seriesList.OfType<IDataSeries>());

                // Send an event for smart loading.
                HandleCursorSmartLoaderConstraintsChanged();
            }
            finally
            {
                ResumeDataCommandProcessing();
            }
        }

        /// <summary>
        /// Before events and hooks run outside the pause; only the list mutation, renaming and
        /// disposal are paused.
        /// </summary>
        internal virtual void RemoveSeries(IEnumerable<ISeries> seriesList)
        {
            // Get series to remove
            NotifyModelChanging();
            List<ISeries> seriesToRemove = seriesList.ToList();
            _seriesListLock.EnterUpgradeableReadLock();
            try
            {
                NotifyBeforeSeriesRemoved(seriesToRemove);
                HandleBeforeSeriesRemoved(seriesToRemove);

                // Unload series that need to be removed
                PauseDataCommandProcessing();
                try
                {
                    _seriesListLock.EnterWriteLock();
                    try
                    {
                        foreach (ISeries series in seriesToRemove)
                        {
                            UnregisterSeriesEvents(series);
                            _seriesList.Remove(series);
                            SeriesDescriptors.Remove(series.Descriptor);
                        }

                    }
                    finally
                    {
                        _seriesListLock.ExitWriteLock();
                    }

                    HandleSeriesRemoved(seriesToRemove);
                    UpdateSeriesRank();
                    _hierarchicalNameManager.RemoveHierarchicalObjects(FilterSeriesForNameManager(seriesToRemove));
                    foreach (ISeries series in seriesToRemove)
                    {
                        series.Dispose();
                    }
                }
                finally
                {
                    ResumeDataCommandProcessing();
                }
            }
            finally
            {
                _seriesListLock.ExitUpgradeableReadLock();
            }

            // After removal, smart loading is re-requested for the remaining series and the
            // decimation entries of the removed ones are dropped.
            HandleCursorSmartLoaderConstraintsChanged();
            HandleSeriesRemovedForDecimation(seriesToRemove, Array.Empty<ISeries>());

            NotifySeriesRemoved(seriesToRemove);
            NotifyModelChanged();
        }
        #region ExplorationSession
        public override DocumentModel Clone()
        {
            // Returns null when the base clone is not a series model.
            if (base.Clone() is not SeriesDocumentModel seriesDocumentModel)
            {
                return null;
            }

            seriesDocumentModel.RegenerateSeriesIdsInDescriptors();

            return seriesDocumentModel;
        }

        public override void ReadXml(XmlReader reader)
        {
            do
            {
                // Walks every node from the current position to the end, reacting only to known
                // element names.
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                switch (reader.LocalName)
                {
                    case XML_ELEMENT_SERIES_DOCUMENT_MODEL:
                        string valueTitle = reader.GetAttribute(XML_ATTRIBUTE_TITLE);
                        if (!string.IsNullOrEmpty(valueTitle))
                        {
                            // An empty or missing title leaves the current title in place.
                            Title = valueTitle;
                        }

                        // For compatibility
                        string valueQualityFilter = reader.GetAttribute(XML_ATTRIBUTE_DATA_QUALITY_FILTER);
                        if (!string.IsNullOrEmpty(valueQualityFilter))
                        {
                            // An invalid name is logged and the current filter kept. A numeric
                            // string parses even when it matches no defined value, and the setter
                            // then throws NotSupportedException from SetSeriesQualityFilter.
                            if (Enum.TryParse(valueQualityFilter, out DataQualityFilter qualityFilter))
                            {
                                DataQualityFilter = qualityFilter;
                            }
                            else
                            {
                                _logger.Error("DataQualityFilter '{valueQualityFilter}' is not a valid value", valueQualityFilter);
                            }
                        }

                        string valueShowPoints = reader.GetAttribute(XML_ATTRIBUTE_SHOW_POINTS);
                        if (!string.IsNullOrEmpty(valueShowPoints))
                        {
                            // bool.Parse throws FormatException for anything other than true or
                            // false.
                            ShowPoints = bool.Parse(valueShowPoints);
                        }

                        string valueCursorSynchronizationPlotGroupName = reader.GetAttribute(XML_ATTRIBUTE_CURSOR_SYNCHRONIZATION_PLOT_GROUP_NAME);
                        if (!string.IsNullOrEmpty(valueCursorSynchronizationPlotGroupName))
                        {
                            try
                            {
                                // The field is set directly, so
                                // HandleCursorSynchronizationPlotGroupNameChanged does not run for
                                // a loaded group name.
                                _cursorSynchronizationPlotGroupName = valueCursorSynchronizationPlotGroupName;
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex);
                            }
                        }
                        break;
                    case XML_ELEMENT_SPLIT_MODE_DESCRIPTOR:
                        using (XmlReader subReader = reader.ReadSubtree())
                        {
                            // The two reads step from the wrapper element to its child. The
                            // subtree reader advances the underlying reader, so reader.LocalName
                            // below names that child.
                            subReader.Read();
                            subReader.Read();
                            ISeriesSplitModeDescriptor splitModeDescriptor;
                            switch (reader.LocalName)
                            {
                                case "SeriesSplitModeDescriptor":
                                    splitModeDescriptor = new DataEntitySplitModeDescriptor();
                                    break;
                                case "TimeSplitModeDescriptor":
                                    splitModeDescriptor = new TimeRangeSplitModeDescriptor();
                                    break;
                                default:
                                    // Any other descriptor element name aborts reading with
                                    // NotSupportedException.
                                    throw new NotSupportedException("Split mode descriptor not supported/not implemented");
                            }
                            splitModeDescriptor.ReadXml(subReader);
                            SplitModeDescriptor = splitModeDescriptor;
                        }
                        break;
                    case XML_ELEMENT_BASE:
                        using (XmlReader subReader = reader.ReadSubtree())
                        {
                            subReader.Read(); // Start element
                            subReader.Read(); // Element.
                            base.ReadXml(subReader);
                        }

                        break;
                    case XML_ELEMENT_SERIES_LIST:

                        using (XmlReader subReader = reader.ReadSubtree())
                        {
                            // Each SeriesDescriptor element becomes a pending descriptor. They are
                            // appended to the existing ones, not instantiated as series.
                            while (subReader.Read())
                            {
                                if (subReader.NodeType != XmlNodeType.Element || (subReader.LocalName != "SeriesDescriptor"))
                                {
                                    continue;
                                }

                                using (XmlReader innerReader = subReader.ReadSubtree())
                                {
                                    innerReader.Read(); // Start element
                                    SeriesDescriptor series = new SeriesDescriptor();
                                    series.ReadXml(innerReader);

                                    SeriesDescriptors.Add(series);
                                }
                            }
                        }

                        break;
                    default:
                        break;
                }
            } while (reader.Read());
        }

        public override void WriteXml(XmlWriter writer)
        {
            // This element name equals XML_ELEMENT_SERIES_DOCUMENT_MODEL, which is what ReadXml
            // matches.
            writer.WriteStartElement("SeriesDocumentModel");
            writer.WriteAttributeString(XML_ATTRIBUTE_TITLE, _title);
            writer.WriteAttributeString(XML_ATTRIBUTE_SHOW_POINTS, _showPoints);
            writer.WriteAttributeString(XML_ATTRIBUTE_DATA_QUALITY_FILTER, DataQualityFilter);
            writer.WriteAttributeString(XML_ATTRIBUTE_CURSOR_SYNCHRONIZATION_PLOT_GROUP_NAME, CursorSynchronizationPlotGroupName);

            if (SplitModeDescriptor is not null)
            {
                writer.WriteStartElement(XML_ELEMENT_SPLIT_MODE_DESCRIPTOR);
                SplitModeDescriptor.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer); // Base class
            writer.WriteEndElement();

            writer.WriteStartElement(XML_ELEMENT_SERIES_LIST);
            IList<IDataSeries> series = DataSeries;
            // When data series exist, only their descriptors are written and pending descriptors
            // are left out. Otherwise the pending descriptors are written.
            IEnumerable<SeriesDescriptor> seriesDescriptors = series.Any() ? series.Select(s => s.Descriptor) : SeriesDescriptors;
            foreach (SeriesDescriptor descriptor in seriesDescriptors)
            {
                descriptor.WriteXml(writer);
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
        }
        #endregion

        public override void Dispose()
        {
            try
            {
                // The flag is cleared directly, so StopLiveDataValidityCheckerThread below finds
                // it already false and returns.
                _isLiveDataValidityCheckerThreadRunning = false;

                PauseDataCommandProcessing();
                try
                {
                    StopLiveDataValidityCheckerThread();

                    _seriesListLock.EnterReadLock();
                    try
                    {
                        UnregisterErrorManagerEvents();
                        // Accessing ErrorManager here can create the manager just to dispose it.
                        ErrorManager.Dispose();

                        foreach (ISeries series in _seriesList.ToArray())
                        {
                            UnregisterSeriesEvents(series);
                            series.Dispose();
                        }
                    }
                    finally
                    {
                        _seriesListLock.ExitReadLock();
                    }

                    lock (_commandTimerLock)
                    {
                        // Once the timer is null, ResetCommandTimer and the timer parts of Pause
                        // and Resume become no-ops.
                        _commandTimer?.Dispose();
                        _commandTimer = null;
                    }
                }
                finally
                {
                    // Base disposal runs even if series disposal throws. Any exception is logged
                    // and not rethrown.
                    ResumeDataCommandProcessing();

                    base.Dispose();
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "Unexpected exception when disposing SeriesPlotDataModel.");
            }
        }

        private class SeriesRankComparer : IComparer<IDataSeries>
        {
            public int Compare(IDataSeries x, IDataSeries y)
            {
                if (x is null)
                {
                    throw new ArgumentNullException(nameof(x));
                }

                if (y is null)
                {
                    throw new ArgumentNullException(nameof(y));
                }

                // Series holding different data keep their Rank order. Only series with exactly
                // the same data are ordered by their time-range filters.
                if ((x.DataIdentifier.Type != y.DataIdentifier.Type) || !x.DataIdentifier.ContainsExactlySameData(y.DataIdentifier, true))
                {
                    return x.Rank.CompareTo(y.Rank);
                }

                return CompareFilterDescriptors(x, y);
            }

            private static int CompareFilterDescriptors(IDataSeries x, IDataSeries y)
            {
                TimeRangeSeriesDataFilterDescriptor xFirstTimeRange = x.DataIdentifier.FiltersDescriptors.FilterDescriptors.OfType<TimeRangeSeriesDataFilterDescriptor>().OrderBy(d => d.BeginTimestamp).FirstOrDefault();
                TimeRangeSeriesDataFilterDescriptor yFirstTimeRange = y.DataIdentifier.FiltersDescriptors.FilterDescriptors.OfType<TimeRangeSeriesDataFilterDescriptor>().OrderBy(d => d.BeginTimestamp).FirstOrDefault();

                if ((xFirstTimeRange is null) && (yFirstTimeRange is null))
                {
                    return 0;
                }

                if ((xFirstTimeRange is not null) && (yFirstTimeRange is not null))
                {
                    // Later first-range starts sort first. Example: x begins at 10:00 and y at
                    // 09:00, so the comparison returns -1 and x comes before y.
                    return yFirstTimeRange.BeginTimestamp.CompareTo(xFirstTimeRange.BeginTimestamp);
                }

                // A series with a time-range filter sorts before one without.
                return xFirstTimeRange is null ? 1 : -1;
            }
        }
    }
}
