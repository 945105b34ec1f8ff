/*
 * Models an orbit plot that accepts only orbit series and orbit data. It registers five axis
 * position groups: the main X and Y axes, one X axis shared by both waveform sub-areas, and a Y
 * axis for each waveform sub-area. Four of these groups get auto-scale managers chosen by Y-axis
 * mode. Waveform visibility and baseline mode are kept as state with change events, and the
 * effective baseline is pushed onto every curve. Single or dual data cursors are built from the
 * first usable series and pulled back inside the shared waveform X axis's range whenever that
 * range changes. XML persistence nests the base model's XML in a Base element and calls Initialize
 * after reading.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    using System;
    using System.Xml;

    using ch.AlraBex.Lantaria.Client.AxisSystem;

    /// <summary>
    /// The orbit plot model.
    /// </summary>
    public sealed class OrbitPlotModel : Cartesian2DPlotModel, IDataCursorOwner1BaseDimension, IBaselinePlotModel, IWaveformBasedPlotModel
    {
        #region Constants

        /// <summary>
        /// Root element name written by WriteXml and matched against LocalName in ReadXml; the
        /// three attribute names below are stored on this element.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "OrbitPlotModel";

        /// <summary>
        /// Child element that wraps the base class's own XML, so ReadXml can hand it to
        /// base.ReadXml through a subtree reader.
        /// </summary>
        private const string XML_ELEMENT_BASE = "Base";

        private const string XML_ATTRIBUTE_WAVEFORMS_VISIBLE = "WaveformsVisible";

        private const string XML_ATTRIBUTE_BASELINE_MODE = "BaselineMode";

        private const string XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE = "PreviousBaselineMode";

        /// <summary>
        /// Value returned unchanged by PerformancePlotOverhead.
        /// </summary>
        private const double PLOT_OVERHEAD = 1000000;

        /// <summary>
        /// Value returned by the SeriesRatio override to the base class.
        /// </summary>
        private const double SERIES_RATIO = 0.6;

        /// <summary>
        /// Passed to the base constructor by both constructors.
        /// </summary>
        private const int DATA_COMMAND_QUEUE_CAPACITY = 32;

        #endregion

        #region Fields

        /// <summary>
        /// Used in YAxisMode.Single: every custom-scaled value axis joins this one manager. It is
        /// never removed when it runs out of axes and is disposed only in Dispose.
        /// </summary>
        private readonly OrbitValueAxisAutoScaleManager _singleModeValueAxisAutoScaleManager;
        /// <summary>
        /// Used in YAxisMode.GroupedByPhysicalQuantity: one manager per quantity, created on the
        /// first axis and disposed once its last axis is removed.
        /// </summary>
        private readonly Dictionary<PhysicalQuantity, OrbitValueAxisAutoScaleManager> _perPhysicalQuantityValueAxisAutoScaleManagers;
        /// <summary>
        /// Used in YAxisMode.OnePerCurve, keyed by the value axis Id, with the same
        /// create-on-demand and dispose-when-empty lifecycle.
        /// </summary>
        private readonly Dictionary<Guid, OrbitValueAxisAutoScaleManager> _perCurveValueAxisAutoScaleManagers;

        /// <summary>
        /// Id of the group that puts the X axes of both waveform sub-areas into one group;
        /// AddSharedAxis tracks axes from this group as _sharedXAxis.
        /// </summary>
        private readonly Guid _orbitWaveformsXAxisPositionGroupId = StandardAxisPositionGroupId.OrbitWaveformsXAxisPositionGroupId;

        /// <summary>
        /// Besides its own event, this flag makes GetDimensionRanges report the waveform axis zoom
        /// range instead of its full range.
        /// </summary>
        private bool _waveformsVisible;

        /// <summary>
        /// Derived state recomputed by HandleSupportsBaselineChanged; when false, curves get
        /// BaselineMode.Off whatever _baselineMode says.
        /// </summary>
        private bool _supportsBaseline;
        private BaselineMode _baselineMode;
        /// <summary>
        /// The current shared waveform X axis; its RangeChanged event keeps the data cursor inside
        /// the visible base range. It stays null until AddSharedAxis sees a waveform X axis.
        /// </summary>
        private ValueAxis _sharedXAxis;

        #endregion

        #region Events

        /// <summary>
        /// Raised by the WaveformsVisible setter between NotifyModelChanging and
        /// NotifyModelChanged, not by ReadXml.
        /// </summary>
        public event EventHandler<OrbitPlotModel, EventArgs> WaveformsVisibleChanged;

        /// <summary>
        /// Raised only when SupportsBaseline actually flips, after the curves have been updated.
        /// </summary>
        public event EventHandler SupportsBaselineChanged;

        /// <summary>
        /// Raised by the BaselineMode setter after the curves have been updated.
        /// </summary>
        public event EventHandler BaselineModeChanged;

        #endregion

        #region Properties

        protected override double SeriesRatio => SERIES_RATIO;

        /// <summary>
        /// Cursor synchronisation uses the same base dimension as the waveform X axis, that is,
        /// XDimensionType.
        /// </summary>
        public override SeriesDimensionType CursorSyncSeriesDimensionType => BaseDimensionType;

        public override double PerformancePlotOverhead => PLOT_OVERHEAD;

        public override IPlotModelErrorManager CreateErrorManager()
        {
            return new WaveformOrbitModelErrorManager(this);
        }

        public override bool SupportsSpecificValue
        {
            get { return true; }
        }

        public override IDocumentType Type => StandardDocumentTypeProvider.OrbitPlotType;

        /// <summary>
        /// The base dimension is whatever X dimension type the plot was built with; the waveform
        /// sub-areas use it for their shared X axis.
        /// </summary>
        public override SeriesDimensionType BaseDimensionType => this.XDimensionType;

        /// <summary>
        /// A new array is built on each call; only none, single and dual cursors are offered,
        /// matching the cases SetDataCursorType handles.
        /// </summary>
        public override IEnumerable<DataCursorType> SupportedDataCursorTypes
        {
            get
            {
                return new[]
                           {
                               DataCursorType.NoDataCursor,
                               DataCursorType.SingleDataCursor,
                               DataCursorType.DualDataCursor,
                           };
            }
        }

        /// <summary>
        /// Toggles display of the waveform sub-areas. Setting the same value does nothing; a change
        /// is framed by the model-changing and model-changed notifications so listeners see one
        /// consistent update.
        /// </summary>
        public bool WaveformsVisible
        {
            get
            {
                return _waveformsVisible;
            }

            set
            {
                if (_waveformsVisible == value)
                {
                    return;
                }

                NotifyModelChanging();
                _waveformsVisible = value;
                NotifyWaveformsVisibleChanged();
                NotifyModelChanged();
            }
        }

        public bool SupportsBaseline
        {
            get
            {
                return _supportsBaseline;
            }

            // Private setter, driven only by HandleSupportsBaselineChanged. Curves are re-pushed
            // before the event fires, so handlers already see the effective mode on each curve.
            private set
            {
                if (_supportsBaseline != value)
                {
                    _supportsBaseline = value;
                    HandleBaselineSettingsChanged();
                    this.SupportsBaselineChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Setting a new mode first stores the old one in PreviousBaselineMode. It then applies the
        /// effective mode to all curves and raises BaselineModeChanged inside the
        /// model-changing/changed pair. Equal values return early, so PreviousBaselineMode only
        /// changes on a real transition.
        /// </summary>
        public override BaselineMode BaselineMode
        {
            get
            {
                return _baselineMode;
            }

            set
            {
                if (value.Equals(_baselineMode))
                {
                    return;
                }

                NotifyModelChanging();
                PreviousBaselineMode = _baselineMode;
                _baselineMode = value;
                HandleBaselineSettingsChanged();
                NotifyBaselineModeChanged();
                NotifyModelChanged();
                HandleZoomSmartLoaderConstraintsChanged();
            }
        }

        /// <summary>
        /// Always reports false; values written to it are discarded.
        /// </summary>
        public override bool ApplySlowRollCompensation
        {
            get
            {
                return false;
            }

            set
            {
            }
        }


        /// <summary>
        /// Holds the mode that was active before the last real change. It is persisted and restored
        /// through XML alongside BaselineMode.
        /// </summary>
        public BaselineMode PreviousBaselineMode { get; private set; }

        public override DataCategory DataCategory => DataCategory.Collected;

        public Guid OrbitMainXAxisPositionGroupId { get; } = StandardAxisPositionGroupId.OrbitMainXAxisPositionGroupId;

        public Guid OrbitMainYAxisPositionGroupId { get; } = StandardAxisPositionGroupId.OrbitMainYAxisPositionGroupId;

        public Guid OrbitXWaveformYAxisPositionGroupId { get; } = StandardAxisPositionGroupId.OrbitXWaveformYAxisPositionGroupId;

        public Guid OrbitYWaveformYAxisPositionGroupId { get; } = StandardAxisPositionGroupId.OrbitYWaveformYAxisPositionGroupId;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Parameterless construction creates the auto-scale managers and registers groups. Unlike
        /// the named constructor, it neither calls Initialize nor applies global plot settings;
        /// ReadXml calls Initialize once loading is done.
        /// </summary>
        public OrbitPlotModel()
            : base(Resources.DocumentType_OrbitPlot, DATA_COMMAND_QUEUE_CAPACITY)
        {
            RegisterZoomSyncSeriesDimensionTypes();
            RegisterErrorManagerEvents();

            _perCurveValueAxisAutoScaleManagers = new Dictionary<Guid, OrbitValueAxisAutoScaleManager>();
            _perPhysicalQuantityValueAxisAutoScaleManagers = new Dictionary<PhysicalQuantity, OrbitValueAxisAutoScaleManager>();
            _singleModeValueAxisAutoScaleManager = new OrbitValueAxisAutoScaleManager(this);

            InitializeAxisPositionGroups();
        }

        /// <summary>
        /// Builds a plot for the given base dimension and seeds it from the global settings. Groups
        /// must be registered before Initialize, and zoom sync types before both.
        /// </summary>
        public OrbitPlotModel(string name, SeriesDimensionType baseDimensionType)
            : base(name, DATA_COMMAND_QUEUE_CAPACITY, baseDimensionType)
        {
            _orbitWaveformsXAxisPositionGroupId = StandardAxisPositionGroupId.OrbitWaveformsXAxisPositionGroupId;
            OrbitMainXAxisPositionGroupId = StandardAxisPositionGroupId.OrbitMainXAxisPositionGroupId;
            OrbitMainYAxisPositionGroupId = StandardAxisPositionGroupId.OrbitMainYAxisPositionGroupId;
            OrbitXWaveformYAxisPositionGroupId = StandardAxisPositionGroupId.OrbitXWaveformYAxisPositionGroupId;
            OrbitYWaveformYAxisPositionGroupId = StandardAxisPositionGroupId.OrbitYWaveformYAxisPositionGroupId;

            RegisterZoomSyncSeriesDimensionTypes();
            InitializeAxisPositionGroups();
            Initialize();
            RegisterErrorManagerEvents();

            // Overlaid layout always starts with a single Y axis. Otherwise the configured layout
            // Y-axis mode is used.
            YAxisMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.LayoutDisplayMode == PlotDisplayMode.Overlaid ? YAxisMode.Single
                            : LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.LayoutYAxisMode;
            // A single cursor is requested only when the main cursor display setting is on; it is
            // actually created later, once a series exists.
            DataCursorType = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.DisplayMainCursor ? DataCursorType.SingleDataCursor : DataCursorType.NoDataCursor;
            // Goes through the property setter, so the previous mode is recorded and curves and
            // listeners are updated.
            BaselineMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.BaselineMode;

            ShowPoints = false;

            WaveformsVisible = LantariaSingletonSettingsBase<OrbitPlotSettings>.Instance.DisplayWaveforms;

            // The auto-scale manager fields are assigned last here, after the settings above have
            // been applied.
            _singleModeValueAxisAutoScaleManager = new OrbitValueAxisAutoScaleManager(this);
            _perCurveValueAxisAutoScaleManagers = new Dictionary<Guid, OrbitValueAxisAutoScaleManager>();
            _perPhysicalQuantityValueAxisAutoScaleManagers = new Dictionary<PhysicalQuantity, OrbitValueAxisAutoScaleManager>();
        }

        #endregion

        #region Public Methods and Operators

        public override void HandleZoomSmartLoaderConstraintsChanged()
        {
        }

        /// <summary>
        /// The base range is always fetched without offset compensation. For Duration or
        /// Revolutions with compensation requested, it is shifted to start at zero while keeping
        /// its span: Min 2, Max 5 becomes 0..3. Other dimensions are returned unchanged.
        /// </summary>
        public override FloatRange GetValueRange(SeriesDimensionType dimensionType, Unit unit, RectifierFamily rectifierFamily, bool compensateForOffset = false)
        {
            var result = base.GetValueRange(dimensionType, unit, rectifierFamily, false);

            if (compensateForOffset)
            {
                if (dimensionType.Equals(SeriesDimensionType.Duration) || dimensionType.Equals(SeriesDimensionType.Revolutions))
                {
                    result.SetRange(0, -(result.Min - result.Max));
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the visible ranges that describe the plot's current view. The first entry is
        /// the base dimension from the shared waveform X axis, if there is exactly one;
        /// SingleOrDefault throws if there are more. The main X and Y ranges for the data cursor's
        /// series follow, but only when a cursor exists.
        /// </summary>
        public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
        {
            var result = new List<ISeriesDimensionRange>();

            var axisSystem = GetSharedAxes().OfType<WaveformXAxis>().SingleOrDefault();
            if (axisSystem != null)
            {
                // The zoom range is used when waveforms are shown or hidden dimensions are
                // requested; an invalid zoom range falls back to the full axis range.
                var range = includeHiddenChartDimensions || WaveformsVisible ? axisSystem.ZoomRange : axisSystem.Range;
                if (!range.IsValid)
                {
                    range = axisSystem.Range;
                }

                result.Add(new SeriesDimensionRange<float>(this.XDimensionType, range.Min, range.Max));
            }

            if (DataCursor != null)
            {
                var series = DataCursor.Series;

                if (GetAxis(AxisId.CartesianX, SubAreaComponentType.OrbitMain, series) is ValueAxis xValueAxis)
                {
                    result.Add(GetDimensionRange(xValueAxis, SeriesDimensionType.X));
                }

                if (GetAxis(AxisId.CartesianY, SubAreaComponentType.OrbitMain, series) is ValueAxis yValueAxis)
                {
                    result.Add(GetDimensionRange(yValueAxis, SeriesDimensionType.Y));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true with reason null when all orbit series configurations are compatible.
        /// Otherwise it returns false with a list holding a message for each incompatibility flag
        /// set: different rotation directions, different probe locations, or both.
        /// </summary>
        public bool CanGroupAll(out IEnumerable<string> reason)
        {
            reason = null;
            if (this.Series.OfType<OrbitSeries>()
                .Select(s => s.OrbitSeriesConfiguration)
                .AreCompatible(out var hasDifferentRotationDirections, out var hasDifferentOrbitProbeLocations))
            {
                return true;
            }

            var result = new List<string>();
            if (hasDifferentRotationDirections)
            {
                result.Add(Resources.GroupAllError_RotationDirectionDifferent);
            }

            if (hasDifferentOrbitProbeLocations)
            {
                result.Add(Resources.GroupAllError_OrbitProbeLocationDifferent);
            }

            reason = result;
            return false;
        }

        public override bool IsSeriesSupported(ISeries series)
        {
            return series is IOrbitSeries;
        }

        public override bool IsDataTypeSupported(DataType dataType)
        {
            return dataType == DataType.Orbit;
        }

        /// <summary>
        /// Maps a group to the dimensions its axis can show by testing its positions in a fixed
        /// order; the first match wins. The waveform X group yields both Duration and Revolutions,
        /// and an unknown group yields an empty array.
        /// </summary>
        public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
        {
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.OrbitMain)))
            {
                return new[] { SeriesDimensionType.X };
            }

            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.OrbitMain)))
            {
                return new[] { SeriesDimensionType.Y };
            }

            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.OrbitWaveformX)))
            {
                return new[] { SeriesDimensionType.Duration, SeriesDimensionType.Revolutions };
            }

            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.OrbitWaveformX)))
            {
                return new[] { SeriesDimensionType.WaveformX };
            }

            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.OrbitWaveformY)))
            {
                return new[] { SeriesDimensionType.WaveformY };
            }

            return new SeriesDimensionType[0];
        }

        /// <summary>
        /// Only X axes are configurable: the main X axis shows X, and both waveform sub-areas show
        /// the plot's base dimension. Any Y axis or other sub-area throws NotSupportedException.
        /// </summary>
        public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
        {
            if (axisId != AxisId.CartesianX)
            {
                throw new NotSupportedException($"{axisId} is not supported.");
            }

            switch (subAreaComponentType)
            {
                case SubAreaComponentType.OrbitMain:
                    return SeriesDimensionType.X;
                case SubAreaComponentType.OrbitWaveformX:
                case SubAreaComponentType.OrbitWaveformY:
                    return this.XDimensionType;
                default:
                    throw new NotSupportedException($"{subAreaComponentType} is not supported.");
            }
        }

        /// <summary>
        /// Min and max are linked on every axis. Waveform X axes take their scale mode from the
        /// orbit settings and all other axes from the general settings. FullDisplayRange is applied
        /// only if the axis group allows it; otherwise Auto is used. Since only the waveform X
        /// group allows it, a general FullDisplayRange setting gives the main axes Auto.
        /// </summary>
        public override void ApplyDefaultAxisSettings(Axis axis)
        {
            axis.MinMaxLinked = true;

            if (axis is WaveformXAxis)
            {
                if (axis.AxisPositionGroup.AllowFdr || LantariaSingletonSettingsBase<OrbitPlotSettings>.Instance.AxisRangeScaleMode != ScaleMode.FullDisplayRange)
                {
                    axis.MinScaleMode = LantariaSingletonSettingsBase<OrbitPlotSettings>.Instance.AxisRangeScaleMode;
                    axis.MaxScaleMode = LantariaSingletonSettingsBase<OrbitPlotSettings>.Instance.AxisRangeScaleMode;
                }
                else
                {
                    axis.MinScaleMode = ScaleMode.Auto;
                    axis.MaxScaleMode = ScaleMode.Auto;
                }
            }
            else
            {
                if (axis.AxisPositionGroup.AllowFdr || LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode != ScaleMode.FullDisplayRange)
                {
                    axis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                    axis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                }
                else
                {
                    axis.MinScaleMode = ScaleMode.Auto;
                    axis.MaxScaleMode = ScaleMode.Auto;
                }

                // Non-waveform value axes show full-scale values when QuantityAsFdr is set, and
                // engineering units otherwise.
                if (axis is ValueAxis valueAxis)
                {
                    valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
                }
            }
        }

        /// <summary>
        /// Returns the waveform X offset with the largest magnitude over all waveform series, with
        /// that series' index offset in the out value. Offsets of -3 and 2 give -3, and the first
        /// series wins ties. With no waveform series, both results are 0.
        /// </summary>
        public float GetWaveformXOffset(SeriesDimensionType seriesDimensionType, Unit unit, out float synchronizationIndexOffset)
        {
            var series = this.Series.OfType<IWaveformSeries>();

            synchronizationIndexOffset = 0;
            if (series.Any())
            {
                var result = 0f;

                foreach (var s in series)
                {
                    var offset = s.GetWaveformXOffset(seriesDimensionType, unit, out var waveformIndexOffset);
                    if (Math.Abs(offset) > Math.Abs(result))
                    {
                        result = offset;
                        synchronizationIndexOffset = waveformIndexOffset;
                    }
                }

                return result;
            }

            return 0f;
        }

        /// <summary>
        /// Writes this model's state as attributes of the root element, then the base model's XML
        /// nested in a Base child element; ReadXml expects exactly this nesting.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            writer.WriteAttributeString(XML_ATTRIBUTE_WAVEFORMS_VISIBLE, _waveformsVisible.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_BASELINE_MODE, _baselineMode);
            writer.WriteAttributeString(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE, PreviousBaselineMode);

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Walks every remaining node of the reader. Attributes found on the root element set the
        /// fields directly, bypassing the setters, so no events or curve updates fire here; missing
        /// or empty attributes keep the current values. Boolean.Parse and Enum.Parse throw on text
        /// they cannot parse.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            do
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                switch (reader.LocalName)
                {
                    case XML_ELEMENT_PLOT_MODEL:
                        var valueString = reader.GetAttribute(XML_ATTRIBUTE_WAVEFORMS_VISIBLE);
                        if (!string.IsNullOrEmpty(valueString))
                        {
                            _waveformsVisible = Boolean.Parse(valueString);
                        }

                        var baselineModeString = reader.GetAttribute(XML_ATTRIBUTE_BASELINE_MODE);
                        if (!string.IsNullOrEmpty(baselineModeString))
                        {
                            _baselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), baselineModeString);
                        }

                        var previousBaselineModeString = reader.GetAttribute(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE);
                        if (!string.IsNullOrEmpty(previousBaselineModeString))
                        {
                            PreviousBaselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), previousBaselineModeString);
                        }

                        break;
                    case XML_ELEMENT_BASE:
                        // The subtree reader confines base.ReadXml to the Base element. The first
                        // Read lands on Base itself and the second moves to the first node inside
                        // it, which is the base model's own root.
                        using (var subReader = reader.ReadSubtree())
                        {
                            subReader.Read();
                            subReader.Read();
                            base.ReadXml(subReader);
                        }

                        break;
                }
            }
            while (reader.Read());

            // Runs after all XML has been applied, so initialization sees the loaded state; the
            // parameterless constructor leaves this step to here.
            Initialize();
        }

        /// <summary>
        /// Disposes the base first, then every auto-scale manager. The per-curve and per-quantity
        /// maps are emptied so disposed managers are no longer reachable.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _singleModeValueAxisAutoScaleManager.Dispose();

            if (_perCurveValueAxisAutoScaleManagers != null)
            {
                foreach (var autoScaleManager in _perCurveValueAxisAutoScaleManagers.Values)
                {
                    autoScaleManager.Dispose();
                }

                _perCurveValueAxisAutoScaleManagers.Clear();
            }

            if (_perPhysicalQuantityValueAxisAutoScaleManagers != null)
            {
                foreach (var autoScaleManager in _perPhysicalQuantityValueAxisAutoScaleManagers.Values)
                {
                    autoScaleManager.Dispose();
                }

                _perPhysicalQuantityValueAxisAutoScaleManagers.Clear();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Overlaid mode uses the orbit axis-system manager, separated mode uses the plot model
        /// manager, and any other mode throws.
        /// </summary>
        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
        {
            switch (displayMode)
            {
                case PlotDisplayMode.Overlaid:
                    return new OrbitAxisSystemManager(this);
                case PlotDisplayMode.Separated:
                    return new OrbitPlotModelManager(this);
                default:
                    throw new NotSupportedException($"Unsupported display mode: {DisplayMode}");
            }
        }

        /// <summary>
        /// After the base records the type, the matching cursor is created or the current one
        /// removed. Creation does nothing if a cursor of that kind already exists.
        /// </summary>
        protected override void SetDataCursorType(DataCursorType dataCursorType)
        {
            base.SetDataCursorType(dataCursorType);

            if (dataCursorType.Equals(DataCursorType.NoDataCursor))
            {
                RemoveDataCursor();
            }
            else if (dataCursorType.Equals(DataCursorType.SingleDataCursor))
            {
                InitializeSingleDataCursor();
            }
            else if (dataCursorType.Equals(DataCursorType.DualDataCursor))
            {
                InitializeDualDataCursor();
            }
        }

        /// <summary>
        /// A cursor can only be built once a series exists, so an enabled cursor type with no
        /// cursor yet is realised here.
        /// </summary>
        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesAdded(seriesList);

            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                if (this.DataCursor == null && !DataCursorType.Equals(DataCursorType.NoDataCursor))
                {
                    SetDataCursorType(DataCursorType);
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            // With several overlaid axis-system elements in the current Y mode, overlaid mode
            // takes its grid from separated mode, unless rows and columns were already loaded from
            // a project file.
            if (OverlaidAxisSystemElements[this.YAxisMode].Count() > 1 && DisplayMode == PlotDisplayMode.Overlaid && !OverlaidModeProperties.RowsColumnsInitializedFromProjectFile)
            {
                OverlaidModeProperties.ColumnCount = SeparatedModeProperties.ColumnCount;
                OverlaidModeProperties.RowsPerPage = SeparatedModeProperties.RowsPerPage;
            }
        }

        /// <summary>
        /// The cursor is bound to a series, so it is dropped once the last series is gone.
        /// </summary>
        protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesRemoved(seriesList);

            if (Series.Count == 0)
            {
                RemoveDataCursor();
            }
        }

        protected override void HandleAllSeriesRemoved()
        {
            base.HandleAllSeriesRemoved();

            RemoveDataCursor();
        }

        /// <summary>
        /// While DisplayMode still reads Separated and the Y mode is not Single, Single is forced,
        /// matching the constructor's rule that overlaid plots start with one Y axis.
        /// </summary>
        protected override void HandleBeforeDisplayModeChanged()
        {
            base.HandleBeforeDisplayModeChanged();

            if (DisplayMode == PlotDisplayMode.Separated && this.YAxisMode != YAxisMode.Single)
            {
                this.YAxisMode = YAxisMode.Single;
            }
        }

        /// <summary>
        /// Copies the grid layout into the mode just entered from the other mode, but only when the
        /// current Y mode has more than one overlaid element. An unknown mode throws.
        /// </summary>
        protected override void HandleDisplayModeChanged()
        {
            base.HandleDisplayModeChanged();

            if (OverlaidAxisSystemElements[this.YAxisMode].Count() > 1)
            {
                switch (DisplayMode)
                {
                    case PlotDisplayMode.Overlaid:
                        OverlaidModeProperties.ColumnCount = SeparatedModeProperties.ColumnCount;
                        OverlaidModeProperties.RowsPerPage = SeparatedModeProperties.RowsPerPage;
                        break;
                    case PlotDisplayMode.Separated:
                        SeparatedModeProperties.ColumnCount = OverlaidModeProperties.ColumnCount;
                        SeparatedModeProperties.RowsPerPage = OverlaidModeProperties.RowsPerPage;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Each time-navigable series gets the new mode before the base handles the change.
        /// </summary>
        protected override void HandleDataSettingModeChanged()
        {
            Series.OfType<IDynamicTimeNavigableSeries>().ForEach(s =>
                {
                    s.DataSettingMode = DataSettingMode;
                });

            base.HandleDataSettingModeChanged();
        }

        /// <summary>
        /// Iterates a snapshot of the matching series, so changes to Series during SetDataItem do
        /// not disturb the loop; the base runs after all series have moved to the timestamp.
        /// </summary>
        protected override void HandleSetSpecificData(DateTime timestamp)
        {
            Series.OfType<IDynamicTimeNavigableSeries>().ToArray().ForEach(s =>
                {
                    s.SetDataItem(timestamp);
                });

            base.HandleSetSpecificData(timestamp);
        }

        /// <summary>
        /// Only axes from the waveform X group are tracked; others just go to the base. Such an
        /// axis must be a ValueAxis or NotSupportedException is thrown. The old axis is
        /// unsubscribed first, so only one RangeChanged handler is attached at a time.
        /// </summary>
        protected override void AddSharedAxis(Axis axis)
        {
            base.AddSharedAxis(axis);

            if (!axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.OrbitWaveformX)) && !axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.OrbitWaveformY)))
            {
                return;
            }

            if (!(axis is ValueAxis valueAxis))
            {
                throw new NotSupportedException($"shared axis CartesianX must be a {typeof(ValueAxis)}, but was a {axis.GetType()}");
            }

            if (_sharedXAxis != null)
            {
                UnregisterSharedXAxisEvents();
            }

            _sharedXAxis = valueAxis;
            RegisterSharedXAxisEvents();
        }

        /// <summary>
        /// Keeps separated mode's rows per page in step with overlaid mode when the current Y mode
        /// has several overlaid elements; HandleDisplayModeChanged copies in both directions.
        /// </summary>
        protected override void HandleOverlaidModePropertiesRowsPerPageChanged()
        {
            if (OverlaidAxisSystemElements[this.YAxisMode].Count() > 1)
            {
                SeparatedModeProperties.RowsPerPage = OverlaidModeProperties.RowsPerPage;
            }
        }

        /// <summary>
        /// Same mirroring as above, for the column count.
        /// </summary>
        protected override void HandleOverlaidModePropertiesColumnCountChanged()
        {
            if (OverlaidAxisSystemElements[this.YAxisMode].Count() > 1)
            {
                SeparatedModeProperties.ColumnCount = OverlaidModeProperties.ColumnCount;
            }
        }

        /// <summary>
        /// The split descriptor can veto baseline support, so support is recomputed when it
        /// changes.
        /// </summary>
        protected override void HandleSplitModeDescriptorChanged()
        {
            HandleSupportsBaselineChanged();
        }

        /// <summary>
        /// Baseline support requires analysis parameters, so support is recomputed when they
        /// change.
        /// </summary>
        protected override void HandleSupportAnalysisParametersChanged()
        {
            HandleSupportsBaselineChanged();
        }

        /// <summary>
        /// True for the main X and Y groups and both waveform Y groups; the shared waveform X group
        /// keeps the base class's auto-scaling.
        /// </summary>
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
        {
            return axisPositionGroup.Id == OrbitMainXAxisPositionGroupId || axisPositionGroup.Id == OrbitMainYAxisPositionGroupId ||
                axisPositionGroup.Id == OrbitXWaveformYAxisPositionGroupId || axisPositionGroup.Id == OrbitYWaveformYAxisPositionGroupId;
        }

        /// <summary>
        /// Duration and Revolutions, the possible base dimensions, take part in zoom
        /// synchronisation as base axes.
        /// </summary>
        private void RegisterZoomSyncSeriesDimensionTypes()
        {
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Duration, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Revolutions, ZoomSyncAxisType.Base);
        }

        /// <summary>
        /// One group spans the X axes of both waveform sub-areas so they share a single axis, and
        /// it is the only group that allows full display range. Each other group holds a single
        /// axis position.
        /// </summary>
        private void InitializeAxisPositionGroups()
        {
            RegisterAxisPositionGroup(new AxisPositionGroup(_orbitWaveformsXAxisPositionGroupId, new[] { new AxisPosition(AxisId.CartesianX, SubAreaComponentType.OrbitWaveformX), new AxisPosition(AxisId.CartesianX, SubAreaComponentType.OrbitWaveformY) }, allowFdr: true));
            RegisterAxisPositionGroup(new AxisPositionGroup(OrbitXWaveformYAxisPositionGroupId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.OrbitWaveformX) }, allowFdr: false));
            RegisterAxisPositionGroup(new AxisPositionGroup(OrbitYWaveformYAxisPositionGroupId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.OrbitWaveformY) }, allowFdr: false));
            RegisterAxisPositionGroup(new AxisPositionGroup(OrbitMainXAxisPositionGroupId, new[] { new AxisPosition(AxisId.CartesianX, SubAreaComponentType.OrbitMain) }, allowFdr: false));
            RegisterAxisPositionGroup(new AxisPositionGroup(OrbitMainYAxisPositionGroupId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.OrbitMain) }, allowFdr: false));
        }

        /// <summary>
        /// Baseline is supported only with analysis parameters and when there is no split
        /// descriptor or the descriptor supports it. Assigning the property re-pushes curve modes
        /// and raises the event only on a real change.
        /// </summary>
        private void HandleSupportsBaselineChanged()
        {
            SupportsBaseline = this.SupportsAnalysisParameters && (SplitModeDescriptor == null || SplitModeDescriptor.SupportBaseline);
        }

        /// <summary>
        /// Pushes the effective mode to every curve in every axis system: the chosen mode when
        /// supported, Off otherwise. Curves added later are not covered by this call.
        /// </summary>
        private void HandleBaselineSettingsChanged()
        {
            foreach (var curve in AllAxisSystemElements.SelectMany(e => e.AxisSystems).SelectMany(a => a.Curves))
            {
                curve.BaselineMode = SupportsBaseline ? BaselineMode : Client.Plot.BaselineMode.Off;
            }
        }

        private void NotifyBaselineModeChanged()
        {
            this.BaselineModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Switches to a single cursor. If one already exists, it returns inside the try, so the
        /// change handlers after the lock are skipped. Otherwise any other cursor is removed. The
        /// series is the first one that can show a cursor, else the first visible one. If neither
        /// exists, the cursor stays null, but the change handlers still run.
        /// </summary>
        private void InitializeSingleDataCursor()
        {
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                if (this.DataCursor is SingleDataCursor1Index)
                {
                    // nothing to do -> return
                    return;
                }

                NotifyBeforeDataCursorChanged();
                HandleBeforeDataCursorChanged();

                if (this.DataCursor != null)
                {
                    RemoveDataCursor();
                }

                var series = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries)
                             ?? Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);

                if (series != null)
                {
                    this.DataCursor = new SingleDataCursor1Index(this, series);
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            HandleDataCursorChanged();
            NotifyDataCursorChanged();
        }

        /// <summary>
        /// Same flow as the single-cursor case, except that the new dual cursor is assigned under
        /// the write lock, upgraded from the read lock held for the checks.
        /// </summary>
        private void InitializeDualDataCursor()
        {
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                if (this.DataCursor is DualDataCursor1Index)
                {
                    // nothing to do -> return
                    return;
                }

                NotifyBeforeDataCursorChanged();
                HandleBeforeDataCursorChanged();

                if (this.DataCursor != null)
                {
                    RemoveDataCursor();
                }

                var series = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries)
                             ?? Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);

                if (series != null)
                {
                    DataCursorLock.EnterWriteLock();
                    try
                    {
                        this.DataCursor = new DualDataCursor1Index(this, series);
                    }
                    finally
                    {
                        DataCursorLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            HandleDataCursorChanged();
            NotifyDataCursorChanged();
        }

        private void NotifyWaveformsVisibleChanged()
        {
            this.WaveformsVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Attaches a new custom-scaled value axis to the manager for the current Y mode. Single
        /// mode shares one manager. OnePerCurve keys by axis Id and GroupedByPhysicalQuantity keys
        /// by the quantity argument, each creating a manager on first use. The axis is also told
        /// which manager owns it.
        /// </summary>
        protected override void HandleNewAxisInAutoScaleManagers(YAxisMode yAxisMode, Axis axis, PhysicalQuantity physicalQuantity)
        {
            if (axis is ValueAxis valueAxis && HasCustomAutoScaleManager(valueAxis.AxisPositionGroup))
            {
                switch (yAxisMode)
                {
                    case YAxisMode.Single:
                        _singleModeValueAxisAutoScaleManager.AddAxis(valueAxis);
                        valueAxis.ValueAxisAutoScaleManager = _singleModeValueAxisAutoScaleManager;
                        break;
                    case YAxisMode.OnePerCurve:
                        if (!_perCurveValueAxisAutoScaleManagers.ContainsKey(valueAxis.Id))
                        {
                            _perCurveValueAxisAutoScaleManagers.Add(valueAxis.Id, new OrbitValueAxisAutoScaleManager(this));
                        }

                        _perCurveValueAxisAutoScaleManagers[valueAxis.Id].AddAxis(valueAxis);
                        valueAxis.ValueAxisAutoScaleManager = _perCurveValueAxisAutoScaleManagers[valueAxis.Id];
                        break;
                    case YAxisMode.GroupedByPhysicalQuantity:
                        if (!_perPhysicalQuantityValueAxisAutoScaleManagers.ContainsKey(physicalQuantity))
                        {
                            _perPhysicalQuantityValueAxisAutoScaleManagers.Add(physicalQuantity, new OrbitValueAxisAutoScaleManager(this));
                        }

                        _perPhysicalQuantityValueAxisAutoScaleManagers[physicalQuantity].AddAxis(valueAxis);
                        valueAxis.ValueAxisAutoScaleManager = _perPhysicalQuantityValueAxisAutoScaleManagers[physicalQuantity];
                        break;
                    default:
                        throw new NotSupportedException($"Unsupported y-axis mode: {yAxisMode}");
                }
            }
        }

        /// <summary>
        /// Detaches the axis from its Y mode's manager. Per-curve and per-quantity managers with no
        /// axes left are removed and disposed. The quantity lookup uses the axis's own
        /// PhysicalQuantity, and an axis with no matching manager is ignored.
        /// </summary>
        protected override void HandleRemovedAxisInAutoScaleManagers(YAxisMode yAxisMode, Axis axis)
        {
            if (axis is ValueAxis valueAxis && HasCustomAutoScaleManager(valueAxis.AxisPositionGroup))
            {
                switch (yAxisMode)
                {
                    case YAxisMode.Single:
                        _singleModeValueAxisAutoScaleManager.RemoveAxis(valueAxis);
                        break;
                    case YAxisMode.OnePerCurve:
                        if (_perCurveValueAxisAutoScaleManagers.TryGetValue(valueAxis.Id, out var autoScaleManager))
                        {
                            autoScaleManager.RemoveAxis(valueAxis);
                            if (!autoScaleManager.AnyAxis)
                            {
                                _perCurveValueAxisAutoScaleManagers.Remove(valueAxis.Id);
                                autoScaleManager.Dispose();
                            }
                        }

                        break;
                    case YAxisMode.GroupedByPhysicalQuantity:
                        if (_perPhysicalQuantityValueAxisAutoScaleManagers.TryGetValue(valueAxis.PhysicalQuantity, out var physicalQuantityAutoScaleManager))
                        {
                            physicalQuantityAutoScaleManager.RemoveAxis(valueAxis);
                            if (!physicalQuantityAutoScaleManager.AnyAxis)
                            {
                                _perPhysicalQuantityValueAxisAutoScaleManagers.Remove(valueAxis.PhysicalQuantity);
                                physicalQuantityAutoScaleManager.Dispose();
                            }
                        }

                        break;
                    default:
                        throw new NotSupportedException($"Unsupported y-axis mode: {yAxisMode}");
                }
            }
        }

        /// <summary>
        /// Clamps one cursor to the shared X axis range. An invalid range leaves the cursor alone.
        /// A cursor without an index goes to the start of the range, and one whose base value
        /// cannot be read goes to the very beginning. With range 10..20, a value of 5 moves to the
        /// range start and 25 moves to the range end.
        /// </summary>
        private void PutCursorInXAxisRange(SingleDataCursor1Index cursor)
        {
            if (cursor == null)
            {
                throw new ArgumentNullException(nameof(cursor));
            }

            // Only reached from the shared axis's RangeChanged handler, so _sharedXAxis is set by
            // then.
            var axisRange = _sharedXAxis.Range;
            if (!axisRange.IsValid)
            {
                return;
            }

            if (!cursor.TryGetIndex(out var index))
            {
                cursor.MoveToBeginningOfRange();
                return;
            }

            var series = (ISeries1Index)cursor.Series;
            var seriesDimension = series[series.BaseDimensionType];
            if (!series.GetValue<float>(index, seriesDimension, out var seriesX))
            {
                cursor.MoveToBeginning();
                return;
            }

            // If the series value is not in the axis range, move to the range boundary
            if (!axisRange.IsValueInRange(seriesX))
            {
                if (axisRange.Min > seriesX)
                {
                    cursor.MoveToBeginningOfRange();
                    return;
                }

                if (axisRange.Max < seriesX)
                {
                    cursor.MoveToEndOfRange();
                }
            }
        }

        /// <summary>
        /// Both halves of a dual cursor are clamped independently, so they can end up at the same
        /// boundary.
        /// </summary>
        private void PutCursorInXAxisRange(DualDataCursor1Index cursor)
        {
            if (cursor == null)
            {
                throw new ArgumentNullException(nameof(cursor));
            }

            PutCursorInXAxisRange(cursor.SingleDataCursorA);
            PutCursorInXAxisRange(cursor.SingleDataCursorB);
        }

        /// <summary>
        /// Does nothing while no shared axis is known.
        /// </summary>
        private void RegisterSharedXAxisEvents()
        {
            if (_sharedXAxis == null)
            {
                return;
            }

            _sharedXAxis.RangeChanged += OnSharedXAxisRangeChanged;
        }

        private void UnregisterSharedXAxisEvents()
        {
            if (_sharedXAxis == null)
            {
                return;
            }

            _sharedXAxis.RangeChanged -= OnSharedXAxisRangeChanged;
        }

        /// <summary>
        /// DataCursor is read once into a local, so the type test and the clamp act on the same
        /// cursor even if the property changes meanwhile.
        /// </summary>
        private void OnSharedXAxisRangeChanged(object sender, EventArgs e)
        {
            var dataCursor = this.DataCursor;
            if (dataCursor is SingleDataCursor1Index singleCursor)
            {
                PutCursorInXAxisRange(singleCursor);
            }
            else if (dataCursor is DualDataCursor1Index dualCursor)
            {
                PutCursorInXAxisRange(dualCursor);
            }
        }

        #endregion
    }
}
