/*
 * Provides the shared base for chart data series: display state (color, visibility, selection,
 * rank, legend, markers, data cursor), named dimensions, and machine-unit state tracking for the
 * machine train and machine around the series' entity. Each state setter stores a new value only
 * when it differs and then raises its matching event, so listeners see real changes only.
 * Machine-unit state items arrive from a shared collection. They are filtered to the series'
 * machine and kept per state entity in lists sorted by begin time, guarded by their own
 * reader/writer lock. GetMachineUnitStates reads those lists for a time window. Series data reads
 * use a separate recursive lock that callers take through BeginReadOperation and EndReadOperation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public abstract class DataSeries : SeriesBase, IDataSeries
    {
        #region Static Fields

        /// <summary>
        /// One logger is shared by every series instance. Here it only warns when a descriptor
        /// names a dimension this series lacks.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(19616));

        #endregion

        #region Fields

        /// <summary>
        /// The entity is used both as a data entity (point, measured rectifier) and as a
        /// configuration node, depending on which interface it implements.
        /// </summary>
        private readonly ILantariaEntity _entity;
        /// <summary>
        /// May be null. When null, no state items are loaded or subscribed, and Dispose skips the
        /// unsubscribe.
        /// </summary>
        private readonly StateItemCollection _machineUnitStateItemCollection;

        private bool _visible;
        private bool _selected;
        private bool _showPoints;
        private Color _color;
        private int _rank;
        private int _visibleRank;
        private bool _isDataCursorSupported = true;
        /// <summary>
        /// Created once per series and never replaced, so event handlers attached in the
        /// constructor stay valid until Dispose.
        /// </summary>
        private readonly SeriesQualityFilterDefinition _qualityFilterDefinition;
        /// <summary>
        /// Built lazily on first access to HierarchicalNamedNode and then cached. The field is
        /// private and nothing here clears it.
        /// </summary>
        private HierarchicalNamedNode _hierarchicalNamedNode;
        private bool _isDisplayedInLegend;
        private ISeriesDataDecimationInfo _decimationInformation;

        /// <summary>
        /// Null means not computed yet. After computation both hold a string (possibly empty), so
        /// the lookup runs at most once.
        /// </summary>
        private string _suffix1;
        private string _suffix2;

        /// <summary>
        /// Keyed by dimension type, so a series holds at most one dimension of each type. Filled by
        /// derived classes.
        /// </summary>
        protected readonly Dictionary<SeriesDimensionType, ISeriesDimension> SeriesDimensions;

        /// <summary>
        /// Per state entity, state items sorted by their begin timestamp. An entity key only exists
        /// while its list is non-empty, because removals drop emptied lists.
        /// </summary>
        protected readonly Dictionary<ILantariaStateEntityIdentifier, SortedList<DateTime, ILantariaStateItem>> SortedStates = new Dictionary<ILantariaStateEntityIdentifier, SortedList<DateTime, ILantariaStateItem>>();

        /// <summary>
        /// Recursive so a thread already holding the lock can re-enter it. It is separate from
        /// Lock, so state updates do not block series data readers.
        /// </summary>
        protected readonly ReaderWriterLockSlim SortedStatesLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here: MachineTrain and Machine must be resolved before
        /// InitializeMachineUnitStates, because AddStates returns early when MachineTrain is null.
        /// </summary>
        protected DataSeries(ILantariaEntity entity, ISeriesDataIdentifier dataIdentifier, ISeriesDataProvider dataProvider, StateItemCollection machineUnitStateItemCollection) : base(dataIdentifier)
        {
            _entity = entity;
            DataProvider = dataProvider;
            SeriesDimensions = new Dictionary<SeriesDimensionType, ISeriesDimension>();
            _qualityFilterDefinition = new SeriesQualityFilterDefinition()
            {
                Active = false
            };
            // The QualityFilterDefinition getter takes Lock, which is already initialized because
            // field initializers run before the constructor body.
            RegisterQualityFilterDefinitionEvents();

            // The backing field starts as default Color, which equals Color.Empty, so this
            // assignment through the setter raises no ColorChanged.
            Color = DefaultSeriesColor;
            _visible = true;
            _selected = false;
            _isDisplayedInLegend = true;

            // Data entities resolve their machine train and machine through their point. Any other
            // entity is searched upward in the machinery view as a configuration node. If neither
            // applies, both stay null.
            if (_entity as IDataEntity is IDataEntity dataEntity)
            {
                MachineTrain = dataEntity.Point?.GetMachineTrain();
                Machine = dataEntity.Point?.GetMachine();
            }
            else
            {
                MachineTrain = (_entity as IConfigurationNode)?.FindClosestParentOfType<MachineTrain>(ConfigurationView.Machinery);
                Machine = (_entity as IConfigurationNode)?.FindClosestParentOfType<Machine>(ConfigurationView.Machinery);
            }

            _machineUnitStateItemCollection = machineUnitStateItemCollection;
            if (_machineUnitStateItemCollection != null)
            {
                // Existing items are loaded before subscribing. Items added between the two calls
                // would therefore not be seen.
                InitializeMachineUnitStates();
                RegisterMachineUnitStateItemCollection();
            }
        }

        #endregion

        #region Public and private Methods and Operators

        public abstract double SeriesLoad { get; }
        public abstract double SeriesOverhead { get; }
        public abstract DataCategory Category { get; }
        public abstract string Name { get; }
        public abstract DataType DataType { get; }
        public abstract LantariaQuality GlobalQuality { get; }
        public abstract TimeRange TimeRange { get; }
        public abstract ISeriesConfiguration SeriesConfiguration { get; }
        public abstract bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue);
        public abstract bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue);
        public abstract int GetQualityCount(LantariaQuality quality);
        public abstract IEnumerable<string> GetQualityErrors();
        public abstract void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat dimension);
        public abstract void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat dimension);
        public abstract void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat dimension);
        public abstract void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(ISeriesDimensionFloat dimension);
        public abstract void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(ISeriesDimensionFloat dimension);
        /// <summary>
        /// Hides the base member. The value matches the initial backing field, so new series start
        /// with an empty color.
        /// </summary>
        public new static Color DefaultSeriesColor => Color.Empty;
        public event EventHandler<IDataSeries, EventArgs> SeriesModified;
        public event EventHandler<IDataSeries, EventArgs> IsDataCursorSupportedChanged;
        public event EventHandler<IDataSeries, EventArgs> IsDisplayedInLegendChanged;
        public event EventHandler<IDataSeries, EventArgs> VisibleStateChanged;
        public event EventHandler<IDataSeries, EventArgs> SelectedStateChanged;
        public event EventHandler<IDataSeries, EventArgs> StatesLoaded;
        public event EventHandler<IDataSeries, EventArgs<ISeriesDataDecimationInfo, ISeriesDataDecimationInfo>> DecimationInformationChanged;
        public event EventHandler<IDataSeries, EventArgs> ColorChanged;

        public event EventHandler ShowPointsChanged;
        public event EventHandler<IDataSeries, EventArgs> RankChanged;
        public event EventHandler<IDataSeries, EventArgs> VisibleRankChanged;

        /// <summary>
        /// A fresh snapshot is created on each access. It carries id, color, identifier,
        /// visibility, selection, rank and dimension descriptors, but not VisibleRank, ShowPoints
        /// or legend display.
        /// </summary>
        public override SeriesDescriptor Descriptor =>
            new SeriesDescriptor(
                Id,
                Color,
                DataIdentifier,
                Visible,
                Selected,
                Rank,
                SeriesDimensions.Values.Select(d => d.Descriptor));

        /// <summary>
        /// Virtual, so derived classes can change how color is stored. The base setter raises
        /// ColorChanged only on an actual change.
        /// </summary>
        public virtual Color Color
        {
            get => _color;
            set
            {
                if (_color != value)
                {
                    _color = value;
                    NotifyColorChanged();
                }
            }
        }

        public virtual bool IsColorChangeSupported => true;

        public bool Visible
        {
            get => _visible;
            set
            {
                if (value.Equals(_visible))
                    return;
                _visible = value;
                NotifyVisibleStateChanged();
            }
        }

        public IEnumerable<ISeriesDimension> Dimensions => SeriesDimensions.Values;
        
        /// <summary>
        /// Returns null rather than throwing for a dimension type this series does not hold.
        /// </summary>
        public virtual ISeriesDimension this[SeriesDimensionType dimensionType] => SeriesDimensions.TryGetValue(dimensionType, out var dimension) ? dimension : null;

        public virtual bool IsDisplayedInLegend
        {
            get => _isDisplayedInLegend;
            set
            {
                if (_isDisplayedInLegend == value)
                    return;
                _isDisplayedInLegend = value;
                NotifyIsDisplayedInLegendChanged();
            }
        }

        /// <summary>
        /// Equality uses object.Equals, so two distinct but equal decimation infos raise no event.
        /// Listeners receive both the old and the new value.
        /// </summary>
        public ISeriesDataDecimationInfo DecimationInformation
        {
            get => _decimationInformation;
            set
            {
                if (Equals(_decimationInformation, value))
                    return;
                var oldValue = _decimationInformation;
                _decimationInformation = value;
                DecimationInformationChanged?.Invoke(
                    this, 
                    new EventArgs<ISeriesDataDecimationInfo, ISeriesDataDecimationInfo>(oldValue, value));
            }
        }
        
        public ISeriesDataProvider DataProvider { get; }

        public bool Selected
        {
            get => _selected;
            set
            {
                if (value.Equals(_selected))
                    return;
                _selected = value;
                NotifySelectedStateChanged();
            }
        }

        public int Rank
        {
            get => _rank;
            set
            {
                if (value.Equals(_rank))
                    return;
                _rank = value;
                NotifyRankChanged();
            }
        }

        public int VisibleRank
        {
            get => _visibleRank;
            set
            {
                if (value.Equals(_visibleRank))
                    return;
                _visibleRank = value;
                NotifyVisibleRankChanged();
            }
        }

        public bool ShowPoints
        {
            get
            {
                return _showPoints;
            }
            set
            {
                if (value == _showPoints)
                {
                    return;
                }
                _showPoints = value;
                NotifyShowPointsChanged();
            }
        }

        /// <summary>
        /// Reads under the series read lock. The object returned is the same single instance for
        /// the whole lifetime of the series.
        /// </summary>
        public SeriesQualityFilterDefinition QualityFilterDefinition
        {
            get
            {
                try
                {
                    Lock.EnterReadLock();
                    return _qualityFilterDefinition;
                }
                finally
                {
                    Lock.ExitReadLock();
                }
            }
        }

        public virtual bool ShowLine => true;
        public virtual bool ForceShowMarkers => false;

        public bool IsDataCursorSupported
        {
            get => _isDataCursorSupported;
            set
            {
                if(_isDataCursorSupported != value)
                {
                    _isDataCursorSupported = value; 
                    NotifyIsDataCursorSupportedChanged();
                }
            }
        }

        public virtual MachineTrain MachineTrain { get; }

        public virtual Machine Machine { get; }

        /// <summary>
        /// Null when the entity is not a configuration node.
        /// </summary>
        public override IConfigurationNode ConfigurationNode => _entity as IConfigurationNode;

        /// <summary>
        /// The first access builds the node, which in turn computes Suffix1 and Suffix2 from the
        /// time-range filters.
        /// </summary>
        public override HierarchicalNamedNode HierarchicalNamedNode
        {
            get
            {
                InitializeHierarchicalNamedNodeIfNeeded();
                return _hierarchicalNamedNode;
            }
        }

        /// <summary>
        /// Derived from the data identifier's filters on first access. Empty when there is not
        /// exactly one named time-range filter.
        /// </summary>
        protected string Suffix1
        {
            get
            {
                InitializeHierarchicalNamedNodeSuffixesIfNeeded();
                return _suffix1;
            }
        }

        protected string Suffix2
        {
            get
            {
                InitializeHierarchicalNamedNodeSuffixesIfNeeded();
                return _suffix2;
            }
        }

        public abstract void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier);

        /// <summary>
        /// By default a dimension is available exactly when it is supported, meaning it is present
        /// in SeriesDimensions. Overrides can narrow this.
        /// </summary>
        public virtual bool IsDimensionAvailable(SeriesDimensionType dimensionType) => IsDimensionSupported(dimensionType);

        public virtual bool IsDimensionSupported(SeriesDimensionType dimensionType) => SeriesDimensions.ContainsKey(dimensionType);

        public abstract SeriesDimensionType BaseDimensionType { get; }

        /// <summary>
        /// Returns the range a dimension can span on screen, not the range of the loaded data. The
        /// unbox casts through object require T to be exactly the runtime type of the computed
        /// value, otherwise InvalidCastException is thrown.
        /// </summary>
        public virtual bool GetFullDisplayRange<T>(ISeriesDimension dimension, Unit unit, Rectifier rectifier, AngleConvention angleConvention, out T minValue, out T maxValue)
        {
            switch (dimension.ValuesType)
            {
                case SeriesDimensionValuesType.Float:
                    var dimensionFloat = (ISeriesDimensionFloat)dimension;
                    // Phase with one of the known phase rectifiers takes precedence. The range
                    // then comes from the rectifier and unit alone, ignoring the dimension's raw
                    // range.
                    if (dimensionFloat.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) && rectifier != null && SystemRectifierProvider.Phase.AllRectifiers().Contains(rectifier))
                    {
                        RectifierHelper.GetPhaseFullDisplayRange(unit, rectifier, out var min, out var max);
                        minValue = (T)(object)min;
                        maxValue = (T)(object)max;
                        return true;
                    }
                    // Angle dimensions span the angle convention's minimum to maximum, converted
                    // into the requested unit.
                    if (dimensionFloat.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Angle))
                    {
                        // With no convention given, the mathematical convention is assumed.
                        angleConvention ??= SystemUnitsProvider.AngleConventions.Mathematical;
                        minValue = (T)(object)angleConvention.MinimumValue.ConvertTo(unit).Value;
                        maxValue = (T)(object)angleConvention.MaximumValue.ConvertTo(unit).Value;
                        return true;
                    }

                    // Without a raw range there is nothing to convert, so false is returned with
                    // default values.
                    if (dimensionFloat.RawFullDisplayRange == null)
                    {
                        minValue = default;
                        maxValue = default;
                        return false;
                    }

                    // The raw limits are in the entity's measured rectifier. Each limit is
                    // converted from that to the requested unit, rectifier and convention. A
                    // non-data entity passes a null source rectifier.
                    var rectifierFromEntity = (_entity as IDataEntity)?.MeasuredDataRectifier;
                    minValue = (T)(object)dimensionFloat.ConvertValue(dimensionFloat.RawFullDisplayRange.Min, rectifierFromEntity, unit, rectifier, angleConvention);
                    maxValue = (T)(object)dimensionFloat.ConvertValue(dimensionFloat.RawFullDisplayRange.Max, rectifierFromEntity, unit, rectifier, angleConvention);
                    return true;
                case SeriesDimensionValuesType.DateTime:
                    minValue = default;
                    maxValue = default;
                    return false;
                // Any value type other than Float or DateTime is rejected.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public virtual float GetValueOffset(ISeriesDimensionFloat dimension) => 0f;

        /// <summary>
        /// Must be paired with EndReadOperation on the same thread. The lock is recursive, so
        /// nested reads such as QualityFilterDefinition inside an operation are allowed.
        /// </summary>
        public virtual void BeginReadOperation() => Lock.EnterReadLock();

        public virtual void EndReadOperation() => Lock.ExitReadLock();

        /// <summary>
        /// Yields at most one item per state entity: the earliest true state overlapping the
        /// window, flagged false; or, when interpolating, the latest true state begun at or before
        /// the window start, flagged true. Example: a true state begins 08:00 and ends 09:00. A
        /// window from 08:30 to 10:00 returns it with false. A window from 10:00 to 11:00 with
        /// interpolate returns it with true.
        /// </summary>
        public IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetMachineUnitStates(DateTime beginTimestamp, DateTime endTimestamp, bool interpolate)
        {
            List<KeyValuePair<ILantariaStateItem, bool>> result = null;

            try
            {
                SortedStatesLock.EnterReadLock();

                foreach (var sortedStatesPair in SortedStates)
                {
                    if (result == null)
                    {
                        result = new List<KeyValuePair<ILantariaStateItem, bool>>();
                    }

                    // Lists are sorted by begin time, so the first match is the earliest
                    // overlapping true state. With no match, the default pair has a null Value.
                    var state = sortedStatesPair.Value.FirstOrDefault(
                        s => 
                            object.Equals(s.Value.StateValue, StatesDefinitionProvider.MachineState.True) &&  // do not take into account unit states that are not set to true
                            s.Key <= endTimestamp &&                                                           // and that begin after the end of the requested time range
                            s.Value.TimeStampEnd > beginTimestamp                                              // and that end before the start of the requested time range
                    ).Value;

                    // Entities with no overlapping true state contribute nothing unless
                    // interpolation finds a carried-over state.
                    if (state == null)
                    {
                        if (interpolate)
                        {
                            // Last is safe because entity lists are removed once they become
                            // empty, so every list here has at least one item.
                            var previousState = sortedStatesPair.Value.Last().Value;

                            // the last state item, if set to true and begun before the requested time range, is taken as an interpolated state
                            if (previousState.TimeStampBegin <= beginTimestamp && 
                                object.Equals(previousState.StateValue, StatesDefinitionProvider.MachineState.True))
                            {
                                state = previousState;
                                result.Add(new KeyValuePair<ILantariaStateItem, bool>(state, true));
                            }
                        }
                    }
                    else
                    {
                        result.Add(new KeyValuePair<ILantariaStateItem, bool>(state, false));
                    }
                }
            }
            finally
            {
                SortedStatesLock.ExitReadLock();
            }

            // With no state entities at all, an empty sequence is returned instead of null.
            return result ?? Enumerable.Empty<KeyValuePair<ILantariaStateItem, bool>>();
        }

        /// <summary>
        /// Applies a saved descriptor to this series. It only works on a series showing exactly the
        /// same data. The id is replaced only when the caller asks for it.
        /// </summary>
        public void UpdateFromDescriptor(SeriesDescriptor seriesDescriptor, bool updateId)
        {
            // A descriptor for different data is rejected with InvalidOperationException before
            // any property changes.
            if (!seriesDescriptor.DataIdentifier.ContainsExactlySameData(DataIdentifier, false))
            {
                throw new InvalidOperationException(global::StringTable.Get(19916));
            }
            if (updateId)
            {
                Id = seriesDescriptor.Id;
            }
            // Each setter raises its own change event only if the value differs. Rank is applied
            // last among the scalar properties, before the dimensions.
            Color = seriesDescriptor.Color;
            Visible = seriesDescriptor.Visible;
            Selected = seriesDescriptor.Selected;
            Rank = seriesDescriptor.Rank;
            UpdateDimensionsFromDescriptor(seriesDescriptor);
        }

        /// <summary>
        /// Dimensions are matched by type. Types this series does not hold are logged and skipped,
        /// so a partial descriptor is not an error.
        /// </summary>
        public void UpdateDimensionsFromDescriptor(SeriesDescriptor seriesDescriptor)
        {
            foreach (var dimension in seriesDescriptor.Dimensions)
            {
                if (SeriesDimensions.TryGetValue(dimension.DimensionType, out var d))
                {
                    d.UpdateFromDescriptor(dimension);
                }
                else
                {
                    _logger.Warning(global::StringTable.Get(19896), dimension.DimensionType.Name);
                }
            }
        }

        #region System

        /// <summary>
        /// Identity is the series Id alone. Any object that is not an IDataSeries compares unequal.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as IDataSeries);

        /// <summary>
        /// The hash follows Id, which UpdateFromDescriptor can reassign when updateId is true.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();

        public bool Equals(IDataSeries other)
        {
            if (other is null)
                return false;

            return Id.Equals(other.Id);
        }

        /// <summary>
        /// Disposes the data provider and detaches from the state collection and quality filter
        /// events, so the shared collection no longer calls back into this series.
        /// </summary>
        public override void Dispose()
        {
            DataProvider?.Dispose();
            if (_machineUnitStateItemCollection != null)
            {
                UnregisterMachineUnitStateItemCollection();
            }

            UnregisterQualityFilterDefinitionEvents();
        }

        #endregion

        #endregion

        #region Protected Methods and Operators

        /// <summary>
        /// Only float dimensions have decimal places to reset. Other dimension types are left
        /// untouched.
        /// </summary>
        protected void SetDefaultDecimalPlaces() => Dimensions
            .OfType<ISeriesDimensionFloat>()
            .ToArray()      // dimensions can register to decimal places change event, thus modifying the enumeration - copy it
            .ForEach(d => d.SetDefaultDecimalPlaces());

        /// <summary>
        /// Guards series data and the quality filter definition. Recursion is supported so reads
        /// can nest.
        /// </summary>
        protected readonly ReaderWriterLockSlim Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);


        /// <summary>
        /// Hook for derived classes, called after the quality filter definition changes. The base
        /// class ignores it.
        /// </summary>
        protected virtual void HandleQualityDataFilterDefinitionChanged(SeriesQualityFilterDefinition oldQualityFilterDefinition, SeriesQualityFilterDefinition newQualityFilterDefinition)
        {}

        protected IEnumerable<TimeRangeSeriesDataFilterDescriptor> GetTimeRangeSeriesDataFilterDescriptors() => DataIdentifier.FiltersDescriptors
            .FilterDescriptors
            .OfType<TimeRangeSeriesDataFilterDescriptor>();

        /// <summary>
        /// Derived classes call this after changing their data so listeners can refresh.
        /// </summary>
        protected void NotifySeriesModified() => SeriesModified?.Invoke(this, EventArgs.Empty);

        #endregion

        #region Private Methods and Operators

        /// <summary>
        /// The entity is cast directly to a configuration node here, unlike ConfigurationNode,
        /// which uses an as-cast.
        /// </summary>
        private void InitializeHierarchicalNamedNodeIfNeeded()
        {
            if (_hierarchicalNamedNode == null)
            {
                _hierarchicalNamedNode = new HierarchicalNamedNode((IConfigurationNode)_entity, Suffix1, Suffix2);
            }
        }

        /// <summary>
        /// Example: a single named time-range filter sets Suffix1 to its name and Suffix2 to its
        /// begin timestamp text. Zero or two named filters set both to empty.
        /// </summary>
        private void InitializeHierarchicalNamedNodeSuffixesIfNeeded()
        {
            if (_suffix1 == null || _suffix2 == null)
            {
                var descriptors = GetTimeRangeSeriesDataFilterDescriptors().Where(d => !string.IsNullOrEmpty(d.Name));
                // Filters with a null or empty name are ignored when counting.
                if (descriptors.Count() == 1)
                {
                    var descriptor = descriptors.Single();
                    _suffix1 = descriptor.Name;
                    _suffix2 = descriptor.BeginTimestamp.GetDateTimeText();
                }
                else
                {
                    _suffix1 = string.Empty;
                    _suffix2 = string.Empty;
                }
            }
        }

        private void NotifyIsDisplayedInLegendChanged() => IsDisplayedInLegendChanged?.Invoke(this, EventArgs.Empty);

        private void InitializeMachineUnitStates()
        {
            AddStates(_machineUnitStateItemCollection.StateItems);
        }

        /// <summary>
        /// Shared by the initial load and the items-added handler. It keeps only items belonging to
        /// state entities of this series' machine train and machine.
        /// </summary>
        private void AddStates(IEnumerable<ILantariaStateItem> states)
        {
            // Without a machine train no states can belong to this series, so nothing is stored
            // and StatesLoaded is not raised.
            if (MachineTrain == null)
            {
                return;
            }

            // Filtering and materializing happen before taking the write lock, which keeps the
            // time the lock is held short.
            var machineUnitStates = states
                .Where(i => MachineTrain.GetStateEntities(Machine).Any(e => e.Identifier.Equals(i.Identifier.EntityIdentifier, true)))
                .ToList();

            try
            {
                SortedStatesLock.EnterWriteLock();
                foreach (var stateItem in machineUnitStates)
                {
                    if (SortedStates.TryGetValue(stateItem.EntityIdentifier, out var sortedStates))
                    {
                        // Keys are begin timestamps. A second item with the same begin time for
                        // one entity is ignored, and the first one stays.
                        if (!sortedStates.ContainsKey(stateItem.TimeStampBegin))
                        {
                            sortedStates.Add(stateItem.TimeStampBegin, stateItem);
                        }
                    }
                    else
                    {
                        SortedStates.Add(stateItem.EntityIdentifier,
                            new SortedList<DateTime, ILantariaStateItem> {{stateItem.TimeStampBegin, stateItem}});
                    }
                }
            }
            finally
            {
                SortedStatesLock.ExitWriteLock();
            }

            // The event is raised after the lock is released. It is raised only when at least one
            // item matched, even if all were duplicates.
            if (machineUnitStates.Any())
            {
                NotifyStatesLoaded();
            }
        }

        /// <summary>
        /// Each handler keeps SortedStates in step with the shared collection: add, remove, replace
        /// and clear.
        /// </summary>
        private void RegisterMachineUnitStateItemCollection()
        {
            _machineUnitStateItemCollection.ItemsAdded += OnMachineUnitStateItemCollectionItemsAdded;
            _machineUnitStateItemCollection.ItemsRemoved += OnMachineUnitStateItemCollectionItemsRemoved;
            _machineUnitStateItemCollection.ItemsUpdated += OnMachineUnitStateItemCollectionItemsUpdated;
            _machineUnitStateItemCollection.ItemsCleared += OnMachineUnitStateItemCollectionItemsCleared;
        }

        /// <summary>
        /// Safe to call repeatedly because removing a delegate that is not attached has no effect.
        /// </summary>
        private void UnregisterMachineUnitStateItemCollection()
        {
            if (_machineUnitStateItemCollection != null)
            {
                _machineUnitStateItemCollection.ItemsAdded -= OnMachineUnitStateItemCollectionItemsAdded;
                _machineUnitStateItemCollection.ItemsRemoved -= OnMachineUnitStateItemCollectionItemsRemoved;
                _machineUnitStateItemCollection.ItemsUpdated -= OnMachineUnitStateItemCollectionItemsUpdated;
                _machineUnitStateItemCollection.ItemsCleared -= OnMachineUnitStateItemCollectionItemsCleared;
            }
        }

        /// <summary>
        /// Runs once from the constructor. It pairs with the unregister call in Dispose on the same
        /// definition instance.
        /// </summary>
        private void RegisterQualityFilterDefinitionEvents()
        {
            QualityFilterDefinition.FilterDefinitionChanged += OnQualityFilterDefinitionFilterDefinitionChanged;
        }

        private void UnregisterQualityFilterDefinitionEvents()
        {
            QualityFilterDefinition.FilterDefinitionChanged -= OnQualityFilterDefinitionFilterDefinitionChanged;
        }

        /// <summary>
        /// Forwards the old and new definitions from the event to the virtual hook.
        /// </summary>
        private void OnQualityFilterDefinitionFilterDefinitionChanged(object sender, EventArgs<SeriesQualityFilterDefinitionChangedEventArgs> eventArgs)
        {
            HandleQualityDataFilterDefinitionChanged(eventArgs.Data.OldQualityFilterDefinition, eventArgs.Data.NewQualityFilterDefinition);
        }

        private void NotifyColorChanged() => ColorChanged?.Invoke(this, EventArgs.Empty);
        private void NotifyStatesLoaded() => StatesLoaded?.Invoke(this, EventArgs.Empty);

        private void NotifyVisibleStateChanged() 
            => VisibleStateChanged?.Invoke(this, EventArgs.Empty);

        private void NotifySelectedStateChanged() 
            => SelectedStateChanged?.Invoke(this, EventArgs.Empty);

        private void NotifyShowPointsChanged() 
            => ShowPointsChanged?.Invoke(this, EventArgs.Empty);

        private void NotifyRankChanged() 
            => RankChanged?.Invoke(this, EventArgs.Empty);

        private void NotifyIsDataCursorSupportedChanged() 
            => IsDataCursorSupportedChanged?.Invoke(this, EventArgs.Empty);

        private void NotifyVisibleRankChanged() 
            => VisibleRankChanged?.Invoke(this, EventArgs.Empty);

        private void OnMachineUnitStateItemCollectionItemsAdded(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
        {
            AddStates(args.Items);
        }

        /// <summary>
        /// Uses the same entity filter as AddStates. Items are removed by their begin timestamp
        /// within their entity list.
        /// </summary>
        private void OnMachineUnitStateItemCollectionItemsRemoved(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
        {
            if (MachineTrain == null)
            {
                return;
            }

            var machineUnitStates = args.Items
                .Where(i => MachineTrain.GetStateEntities(Machine).Any(e => e.Identifier.Equals(i.Identifier.EntityIdentifier, true)))
                .ToList();

            try
            {
                SortedStatesLock.EnterWriteLock();
                foreach (var stateItem in machineUnitStates)
                {
                    if (SortedStates.TryGetValue(stateItem.EntityIdentifier, out var sortedStates))
                    {
                        sortedStates.Remove(stateItem.TimeStampBegin);
                        // Dropping emptied lists keeps the invariant that GetMachineUnitStates
                        // relies on when it calls Last.
                        if (!sortedStates.Any())
                        {
                            SortedStates.Remove(stateItem.EntityIdentifier);
                        }
                    }
                }
            }
            finally
            {
                SortedStatesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Clears the state lists for every entity with no machine filter and raises no event.
        /// </summary>
        private void OnMachineUnitStateItemCollectionItemsCleared(StateItemCollection sender, EventArgs args)
        {
            try
            {
                SortedStatesLock.EnterWriteLock();
                SortedStates.Clear();
            }
            finally
            {
                SortedStatesLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Replaces only items whose begin timestamp is already stored. Updates for unknown
        /// timestamps or entities are ignored, not added.
        /// </summary>
        private void OnMachineUnitStateItemCollectionItemsUpdated(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
        {
            if (MachineTrain == null)
            {
                return;
            }

            var machineUnitStates = args.Items
                .Where(i => MachineTrain.GetStateEntities(Machine).Any(e => e.Identifier.Equals(i.Identifier.EntityIdentifier, true)))
                .ToList();

            try
            {
                SortedStatesLock.EnterWriteLock();
                foreach (var stateItem in machineUnitStates)
                {
                    if (SortedStates.TryGetValue(stateItem.EntityIdentifier, out var sortedStates))
                    {
                        if (sortedStates.ContainsKey(stateItem.TimeStampBegin))
                        {
                            sortedStates[stateItem.TimeStampBegin] = stateItem;
                        }
                    }
                }
            }
            finally
            {
                SortedStatesLock.ExitWriteLock();
            }
        }
        #endregion
    }
}
