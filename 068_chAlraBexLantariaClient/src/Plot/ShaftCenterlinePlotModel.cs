/*
 * Models a two-dimensional shaft centerline plot. It accepts only shaft centerline series on
 * cartesian data and maps its three sub areas (main, horizontal gap and vertical gap) to series
 * dimensions. It also holds plot-level display settings: baseline mode, trends, bearing clearance,
 * labels, zero gap and origin. Most setters wrap their change in NotifyModelChanging and
 * NotifyModelChanged and raise a matching event, while baseline and zero gap changes are also
 * pushed down to curves and series. Value axes in the two gap axis position groups get shaft
 * centerline auto-scale managers chosen by the Y axis mode, and settings round-trip through XML
 * with the base class state nested in a Base element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Represents a shaft centerline plot where the shaft centerline is plotted relative to the static center and evolves over time.
    /// </summary>
    public sealed class ShaftCenterlinePlotModel : Cartesian2DPlotModel, Plot.DataCursor.IDataCursorOwner1BaseDimension, IDataCursorOwner, IBaselinePlotModel
    {
        #region private fields

        /// <summary>
        /// Guards the two bearing clearance flags. The TryShowBearingClearance setter holds it
        /// while calling the BearingClearanceVisible setter, which takes it again; this works
        /// because Monitor locks are re-entrant on the same thread.
        /// </summary>
        private readonly object _lock = new object();

        #region plot settings

        /// <summary>
        /// Shared auto-scale manager used when YAxisMode is Single. Both constructors create it and
        /// Dispose releases it; removing axes never disposes it.
        /// </summary>
        private readonly ShaftCenterlineValueAxisAutoScaleManager _singleModeValueAxisAutoScaleManager;
        /// <summary>
        /// Auto-scale managers used in OnePerCurve mode, keyed by value axis Id. An entry is
        /// created when its first axis is added, and it is removed and disposed once it holds no
        /// axis.
        /// </summary>
        private readonly Dictionary<Guid, ShaftCenterlineValueAxisAutoScaleManager> _perCurveValueAxisAutoScaleManagers;
        /// <summary>
        /// Auto-scale managers used in GroupedByPhysicalQuantity mode, keyed by physical quantity,
        /// with the same create-on-first-axis and dispose-when-empty lifecycle as the per-curve
        /// dictionary.
        /// </summary>
        private readonly Dictionary<PhysicalQuantity, ShaftCenterlineValueAxisAutoScaleManager> _perPhysicalQuantityValueAxisAutoScaleManagers;
        /// <summary>
        /// Fixed identifiers of the horizontal and vertical gap axis position groups registered in
        /// InitializeAxisPositionGroups. HasCustomAutoScaleManager compares against exactly these
        /// two ids, so changing either one detaches its axes from the shaft centerline auto-scale
        /// managers.
        /// </summary>
        private readonly Guid _horizontalGapAxisPositionGroupId = new Guid("E09D20F2-69EA-454F-A1E3-855385374339");
        private readonly Guid _verticalGapAxisPositionGroupId = new Guid("03DC41A4-ADBE-4AF8-8032-1981871FF169");

        /// <summary>
        /// Derived by HandleSupportsBaselineChanged from analysis parameter support and the split
        /// mode descriptor. While it is false, every curve gets BaselineMode.Off whatever
        /// _baselineMode holds.
        /// </summary>
        private bool _supportsBaseline;

        private BaselineMode _baselineMode;
        /// <summary>
        /// Receives the outgoing value on each effective BaselineMode change. It is exposed through
        /// PreviousBaselineMode and persisted in XML.
        /// </summary>
        private BaselineMode _previousBaselineMode;
        private bool _trendsVisible;

        private bool _showLabels;

        /// <summary>
        /// Effective visibility. It can stay false while _tryShowBearingClearance is true when no
        /// axis system can show a compatible clearance.
        /// </summary>
        private bool _bearingClearanceVisible;
        /// <summary>
        /// The requested visibility. It is persisted, and it is checked again against
        /// CanDisplayBearingClearance whenever series are added or removed or the display mode
        /// changes.
        /// </summary>
        private bool _tryShowBearingClearance;

        private bool _zeroGap;

        private ShaftCenterlinePlotOrigin _shaftCenterlinePlotOrigin;

        #endregion //plot settings

        #endregion //private fields
        
        #region constants
        /// <summary>
        /// WriteXml and ReadXml share these element and attribute names, so renaming one stops
        /// earlier layouts from restoring that setting.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "ShaftCenterlinePlotModel";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_TRENDS_VISIBLE = "TrendsVisible";
        private const string XML_ATTRIBUTE_TRY_SHOW_BEARING_CLEARANCE = "TryShowBearingClearance";
        private const string XML_ATTRIBUTE_ZERO_GAP = "ZeroGap";
        private const string XML_ATTRIBUTE_SHOW_LABELS = "ShowLabels";
        private const string XML_ATTRIBUTE_BASELINE_MODE = "BaselineMode";
        private const string XML_ATTRIBUTE_PLOT_ORIGIN = "PlotOrigin";
        private const string XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE = "PreviousBaselineMode";
        /// <summary>
        /// Exposed through PerformancePlotOverhead.
        /// </summary>
        private const double PLOT_OVERHEAD = 500000;
        // since we can't faster load shaft centerline series, it's better to have smaller series which will give us more response.
        private const double SERIES_RATIO = 0.6;
        // given that we don't need to filter the data for a single dimension, no stage 2 filtering, and don't have multiple dimension calculations for the phase mark, then we can reduce the capacity of the commands
        private const int DATA_COMMAND_QUEUE_CAPACITY = 64;
        #endregion //constants

        #region events
        public event EventHandler SupportsBaselineChanged;
        public event EventHandler BaselineModeChanged;
        public event EventHandler<ShaftCenterlinePlotModel, EventArgs> TrendsVisibleChanged;
        public event EventHandler<ShaftCenterlinePlotModel, EventArgs> BearingClearanceVisibleChanged;
        public event EventHandler<ShaftCenterlinePlotModel, EventArgs> ShowLabelsChanged;
        public event EventHandler<ShaftCenterlinePlotModel, EventArgs> ZeroGapChanged;
        public event EventHandler<ShaftCenterlinePlotModel, EventArgs> ShaftCenterlinePlotOriginChanged;
        #endregion //events

        #region properties

        /// <summary>
        /// Turns on data cursor smart loading in the base class for this plot type.
        /// </summary>
        protected override bool SupportDataCursorSmartLoading => true;
        protected override double SeriesRatio => SERIES_RATIO;

        /// <summary>
        /// Cursor synchronisation with other plots runs along the time dimension.
        /// </summary>
        public override SeriesDimensionType CursorSyncSeriesDimensionType => SeriesDimensionType.Time;
        
        public override double PerformancePlotOverhead => PLOT_OVERHEAD;
        /// <summary>
        /// Builds the list from two independent parts. The trend X range of the horizontal gap
        /// subplot is added only when trends are visible or hidden dimensions are requested. The
        /// main subplot's horizontal and vertical gap ranges are added only when a data cursor
        /// exists. For example, with trends hidden, includeHiddenChartDimensions false and a cursor
        /// whose main axes are value axes, the result is two entries: HorizontalGap then
        /// VerticalGap.
        /// </summary>
        public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
        {
            var result = new List<ISeriesDimensionRange>();

            if (includeHiddenChartDimensions || TrendsVisible)
            {
                // A time X dimension is read from the shared TimeAxis, and any other base
                // dimension such as elapsed time or rotation speed from a ValueAxis. When the
                // shared axis is of the other type, the `as` cast gives null and no trend range is
                // added.
                if (XDimensionType.Equals(SeriesDimensionType.Time))
                {
                    var timeAxis = GetSharedAxis(AxisId.CartesianX,
                        SubAreaComponentType.ShaftCenterlineHorizontalGap, AxisType.TimeAxis) as TimeAxis;
                    if (timeAxis != null)
                        result.Add(GetDimensionRange(timeAxis, XDimensionType));
                }
                else
                {
                    var valueAxis = GetSharedAxis(AxisId.CartesianX,
                        SubAreaComponentType.ShaftCenterlineHorizontalGap, AxisType.ValueAxis) as ValueAxis;
                    if (valueAxis != null)
                        result.Add(GetDimensionRange(valueAxis, XDimensionType));
                }
            }
            // The main subplot axes are looked up for the series the cursor is attached to, so the
            // gap ranges come from that series' axis system.
            if (DataCursor != null)
            {
                IDataSeries dataSeries = DataCursor.Series;
                var xAxisSingleCartesian = GetAxis(AxisId.CartesianX,
                    SubAreaComponentType.ShaftCenterlineMain, dataSeries);
                if (xAxisSingleCartesian is ValueAxis valueXAxisSingleCartesian)
                    result.Add(GetDimensionRange(valueXAxisSingleCartesian, SeriesDimensionType.HorizontalGap));
                var yAxis =
                    GetAxis(AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineMain, dataSeries);
                if (yAxis is ValueAxis valueYAxis)
                    result.Add(GetDimensionRange(valueYAxis, SeriesDimensionType.VerticalGap));
            }

            return result;
        }

        public override IDocumentType Type => StandardDocumentTypeProvider.ShaftCenterlinePlotType;

        /// <summary>
        /// The base dimension is whatever dimension the trend subplots' X axis shows.
        /// </summary>
        public override SeriesDimensionType BaseDimensionType => XDimensionType;

        public override IEnumerable<DataCursorType> SupportedDataCursorTypes => new[]
        {
            Plot.DataCursor.DataCursorType.NoDataCursor,
            Plot.DataCursor.DataCursorType.SingleDataCursor,
            Plot.DataCursor.DataCursorType.DualDataCursor
        };

        /// <summary>
        /// Changes only when the value differs. It reapplies the effective baseline mode to all
        /// curves before raising SupportsBaselineChanged, so listeners see curves already updated.
        /// </summary>
        public bool SupportsBaseline
        {
            get => _supportsBaseline;
            private set
            {
                if (_supportsBaseline != value)
                {
                    _supportsBaseline = value;
                    HandleBaselineSettingsChanged();
                    SupportsBaselineChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// A change stores the old mode in _previousBaselineMode and applies the new one to all
        /// curves (Off when baselines are unsupported). It then raises BaselineModeChanged and
        /// NotifyModelChanged, and finally lets the zoom smart loader react.
        /// </summary>
        public override BaselineMode BaselineMode
        {
            get => _baselineMode;
            set
            {
                // Assigning the current mode does nothing and leaves _previousBaselineMode
                // untouched.
                if (value.Equals(_baselineMode))
                    return;

                NotifyModelChanging();

                _previousBaselineMode = _baselineMode;
                _baselineMode = value;
                HandleBaselineSettingsChanged();

                NotifyBaselineModeChanged();
                NotifyModelChanged();

                // Runs after the model-changed notification, when the new mode is already stored
                // and applied to the curves.
                HandleZoomSmartLoaderConstraintsChanged();
            }
        }

        /// <summary>
        /// <c>ApplySlowRollCompensation</c> property is not supported for 2D shaft centerline plot.
        /// </summary>
        public override bool ApplySlowRollCompensation
        {
            get => false;
            set { }
        }

        public BaselineMode PreviousBaselineMode => _previousBaselineMode;

        /// <summary>
        /// Only stores the flag and raises events. GetDimensionRanges reads it to decide whether
        /// the trend X range is reported.
        /// </summary>
        public bool TrendsVisible
        {
            get => _trendsVisible;
            set
            {
                if (_trendsVisible == value)
                    return;

                NotifyModelChanging();

                _trendsVisible = value;
                NotifyTrendVisibleChanged();

                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Records the request and forwards it to BearingClearanceVisible, which can settle on
        /// false when clearance cannot be shown. Reading BearingClearanceVisible right after
        /// setting this to true may therefore still return false.
        /// </summary>
        public bool TryShowBearingClearance
        {
            get
            {
                lock (_lock)
                {
                    return _tryShowBearingClearance;
                }
            }
            set
            {
                lock (_lock)
                {
                    // When the request equals the stored one, visibility is not re-checked here.
                    // The series-added, series-removed and display-mode-changed handlers re-check
                    // it instead.
                    if (_tryShowBearingClearance == value)
                        return;
                    
                    _tryShowBearingClearance = value;
                    BearingClearanceVisible = value;
                }
            }
        }

        /// <summary>
        /// Read under _lock. Only this class sets it: through TryShowBearingClearance and after
        /// series or display mode changes.
        /// </summary>
        public bool BearingClearanceVisible
        {
            get
            {
                lock (_lock)
                {
                    return _bearingClearanceVisible;
                }
            }
            private set
            {
                lock (_lock)
                {
                    if (_bearingClearanceVisible == value)
                        return;

                    NotifyModelChanging();

                    // A request to show is turned into false when CanDisplayBearingClearance finds
                    // no eligible axis. In that case the flag stays false and
                    // BearingClearanceVisibleChanged is not raised.
                    if (value && !CanDisplayBearingClearance())
                    {
                        _bearingClearanceVisible = false;
                        return;
                    }

                    _bearingClearanceVisible = value;
                    NotifyBearingClearanceVisibleChanged();

                    NotifyModelChanged();
                }
            }
        }

        /// <summary>
        /// Only stores the flag and raises ShowLabelsChanged between the model-changing and
        /// model-changed notifications.
        /// </summary>
        public bool ShowLabels
        {
            get => _showLabels;
            set
            {
                if (_showLabels == value)
                    return;

                NotifyModelChanging();

                _showLabels = value;
                NotifyShowLabelsChanged();

                NotifyModelChanged();
            }
        }

        /// <summary>
        /// A change pushes the new flag to every ShaftCenterlineSeries while data command
        /// processing is paused. It then raises events and lets the zoom smart loader react after
        /// NotifyModelChanged.
        /// </summary>
        public bool ZeroGap
        {
            get => _zeroGap;
            set
            {
                if (_zeroGap == value)
                    return;

                NotifyModelChanging();

                _zeroGap = value;
                HandleZeroGapChanged();
                NotifyZeroGapChanged();

                NotifyModelChanged();

                HandleZoomSmartLoaderConstraintsChanged();
            }
        }

        /// <summary>
        /// The origin is only stored and announced; this class does not use the value itself.
        /// </summary>
        public ShaftCenterlinePlotOrigin ShaftCenterlinePlotOrigin
        {
            get => _shaftCenterlinePlotOrigin;
            set
            {
                if (_shaftCenterlinePlotOrigin == value)
                    return;

                NotifyModelChanging();

                _shaftCenterlinePlotOrigin = value;
                NotifyShaftCenterlinePlotOriginChanged();

                NotifyModelChanged();
            }
        }

        #endregion //properties
        
        #region constructors
        /// <summary>
        /// Registers zoom sync dimensions, error manager events, auto-scale managers and axis
        /// position groups. Unlike the named constructor, it does not call Initialize or read
        /// defaults from GeneralPlotSettings or ShaftCenterlinePlotSettings. The flags keep their
        /// language defaults until ReadXml assigns them and calls Initialize.
        /// </summary>
        public ShaftCenterlinePlotModel() : base(Resources.DocumentType_ShaftCenterlinePlot, DATA_COMMAND_QUEUE_CAPACITY)
        {
            RegisterZoomSyncSeriesDimensionTypes();
            RegisterErrorManagerEvents();

            _perCurveValueAxisAutoScaleManagers = new Dictionary<Guid, ShaftCenterlineValueAxisAutoScaleManager>();
            _perPhysicalQuantityValueAxisAutoScaleManagers = new Dictionary<PhysicalQuantity, ShaftCenterlineValueAxisAutoScaleManager>();
            _singleModeValueAxisAutoScaleManager = new ShaftCenterlineValueAxisAutoScaleManager(this);

            InitializeAxisPositionGroups();
        }

        /// <summary>
        /// Axis position groups are registered before Initialize. Then YAxisMode is set: overlaid
        /// layouts are forced to Single, and separated layouts use the configured Y axis mode. The
        /// data cursor and baseline mode go through their property setters, so their side effects
        /// run. Trends, bearing clearance request, labels, zero gap and origin are written straight
        /// to fields, with no events or series updates.
        /// </summary>
        public ShaftCenterlinePlotModel(string name, SeriesDimensionType trendBaseDimensionType) : base(name,
            DATA_COMMAND_QUEUE_CAPACITY, trendBaseDimensionType)
        {
            RegisterZoomSyncSeriesDimensionTypes();
            
            InitializeAxisPositionGroups();
            Initialize();
            RegisterErrorManagerEvents();

            // set the plot display settings
            YAxisMode = GeneralPlotSettings.Instance.LayoutDisplayMode == PlotDisplayMode.Overlaid
                ? YAxisMode.Single
                : GeneralPlotSettings.Instance.LayoutYAxisMode;
            // Set the active data cursor
            DataCursorType = GeneralPlotSettings.Instance.DisplayMainCursor
                ? Plot.DataCursor.DataCursorType.SingleDataCursor
                : Plot.DataCursor.DataCursorType.NoDataCursor;
            // Set the baseline mode
            BaselineMode = GeneralPlotSettings.Instance.BaselineMode;
            // Show trends
            _trendsVisible = ShaftCenterlinePlotSettings.Instance.DisplayTrends;
            // Show bearing clearance
            _tryShowBearingClearance = ShaftCenterlinePlotSettings.Instance.DisplayBearingClearance;
            // Show labels
            _showLabels = ShaftCenterlinePlotSettings.Instance.DisplayLabels;
            // Show Zero gap
            _zeroGap = GeneralPlotSettings.Instance.DisplayZeroGap;
            // Set shaft centerline origin
            _shaftCenterlinePlotOrigin = ShaftCenterlinePlotSettings.Instance.Origin;

            // create auto scale managers
            _singleModeValueAxisAutoScaleManager = new ShaftCenterlineValueAxisAutoScaleManager(this);
            _perCurveValueAxisAutoScaleManagers = new Dictionary<Guid, ShaftCenterlineValueAxisAutoScaleManager>();
            _perPhysicalQuantityValueAxisAutoScaleManagers = new Dictionary<PhysicalQuantity, ShaftCenterlineValueAxisAutoScaleManager>();
        }
        #endregion
        
        #region functions
        /// <summary>
        /// Returns true when the configurations of all ShaftCenterlineSeries pass AreCompatible,
        /// and then reason stays null. Otherwise reason holds one message about differing rotation
        /// directions.
        /// </summary>
        public bool CanGroupAll(out IEnumerable<string> reason)
        {
            reason = null;

            if (Series.OfType<ShaftCenterlineSeries>().Select(s => s.ShaftCenterlineSeriesConfiguration)
                .AreCompatible(out var rotationDirectionCompatible)) return true;

            reason = new[] { Resources.GroupAllError_RotationDirectionDifferent };
            return false;
        }

        #region protected functions for cartesian 2d plot model
        /// <summary>
        /// Accepts anything implementing IShaftCenterlineSeries. CanGroupAll, zero gap handling and
        /// the per-axis bearing clearance check filter on the concrete ShaftCenterlineSeries class,
        /// so series that only implement the interface are accepted but skipped there.
        /// </summary>
        public override bool IsSeriesSupported(ISeries series)
        {
            return series is IShaftCenterlineSeries;
        }

        public override bool IsDataTypeSupported(DataType dataType)
        {
            return DataType.Cartesian == dataType;
        }

        
        /// <summary>
        /// Only X axes can be configured; any Y axis throws NotSupportedException. The main
        /// subplot's X always shows horizontal gap, while both gap subplots' X follow
        /// XDimensionType, the trend base dimension.
        /// </summary>
        public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
        {
            if (axisId != AxisId.CartesianX)
                throw new NotSupportedException($"Axis Id {axisId} not supported by {nameof(ShaftCenterlinePlotModel)}.");

            switch (subAreaComponentType)
            {
                case SubAreaComponentType.ShaftCenterlineMain:
                    return SeriesDimensionType.HorizontalGap;
                case SubAreaComponentType.ShaftCenterlineHorizontalGap:
                case SubAreaComponentType.ShaftCenterlineVerticalGap:
                    return XDimensionType;
                
                default:
                    throw new NotSupportedException($"Sub area component type {subAreaComponentType} not supported by {nameof(ShaftCenterlinePlotModel)}.");
            }
        }

        /// <summary>
        /// Checks group membership in a fixed order. The group holding the horizontal gap trend X
        /// position yields Time, then ElapsedTime if enabled, then RotationSpeed. Main X yields
        /// HorizontalGap, main Y yields VerticalGap, and any other group yields an empty list. For
        /// example, with ElapsedTimeEnabled false the trend group yields [Time, RotationSpeed].
        /// </summary>
        public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
        {
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineHorizontalGap)))
            {
                var seriesDimensionTypes = new List<SeriesDimensionType>{SeriesDimensionType.Time};
                if (ElapsedTimeEnabled)
                    seriesDimensionTypes.Add(SeriesDimensionType.ElapsedTime);
                seriesDimensionTypes.Add(SeriesDimensionType.RotationSpeed);
                return seriesDimensionTypes;
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineMain)))
                return new[] {SeriesDimensionType.HorizontalGap};

            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineMain)))
                return new[] {SeriesDimensionType.VerticalGap };

            return new SeriesDimensionType[] {};
        }

        /// <summary>
        /// Every axis gets linked min and max. A value axis takes the global range scale mode,
        /// unless that mode is FullDisplayRange and the axis's group disallows it; then it falls
        /// back to Auto. Non-value axes always use Auto.
        /// </summary>
        public override void ApplyDefaultAxisSettings(Axis axis)
        {
            axis.MinMaxLinked = true;
            if (axis is ValueAxis valueAxis)
            {
                if (valueAxis.AxisPositionGroup.AllowFdr || GeneralPlotSettings.Instance.AxisRangeScaleMode != ScaleMode.FullDisplayRange)
                {
                    valueAxis.MinScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
                    valueAxis.MaxScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
                }
                else
                {
                    valueAxis.MinScaleMode = ScaleMode.Auto;
                    valueAxis.MaxScaleMode = ScaleMode.Auto;
                }

                // Y axes of either gap subplot also get Fsd or engineering units according to
                // QuantityAsFdr. Value axes in other positions keep their current ValueMode.
                if (valueAxis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY,
                    SubAreaComponentType.ShaftCenterlineVerticalGap)))
                {
                    valueAxis.ValueMode =
                        GeneralPlotSettings.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
                    return;
                }

                if (valueAxis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY,
                    SubAreaComponentType.ShaftCenterlineHorizontalGap)))
                {
                    valueAxis.ValueMode =
                        GeneralPlotSettings.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
                    return;
                }
            }
            else
            {
                axis.MinScaleMode = ScaleMode.Auto;
                axis.MaxScaleMode = ScaleMode.Auto;
            }
        }

        /// <summary>
        /// Writes the full plot model settings for the shaft centerline plot into an xml file under <see cref="SettingType.Layout"/> (the destination is controlled by a <see cref="XmlWriter"/> instance).
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> that will be used to generate the xml element.</param>
        /// <seealso cref="Cartesian2DPlotModel.WriteXml(System.Xml.XmlWriter)"/>
        public override void WriteXml(XmlWriter writer)
        {
            // Writes baseline mode, the flags, origin and previous baseline mode as attributes,
            // then nests the base class state in a Base child element. BearingClearanceVisible and
            // SupportsBaseline are not written. ReadXml looks attributes up by name, so their
            // order here does not matter.
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);

            writer.WriteAttributeString(XML_ATTRIBUTE_BASELINE_MODE, _baselineMode);
            
            writer.WriteAttributeString(XML_ATTRIBUTE_TRENDS_VISIBLE, _trendsVisible.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_TRY_SHOW_BEARING_CLEARANCE, _tryShowBearingClearance.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_SHOW_LABELS, _showLabels.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_ZERO_GAP, _zeroGap.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_PLOT_ORIGIN, _shaftCenterlinePlotOrigin);

            writer.WriteAttributeString(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE, _previousBaselineMode);

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Generates the plot model settings from the xml in a <see cref="XmlReader"/> with the highest precedence settings.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> used to parse the xml settings.</param>
        /// <seealso cref="ISettingsObject.ReadXml(System.Xml.XmlReader)"/>
        public override void ReadXml(XmlReader reader)
        {
            // The do-while handles the current node before advancing, then reads forward to the
            // end of the reader, so it consumes all remaining input. A missing or empty attribute
            // keeps the current value, and unparsable text makes bool.Parse or Enum.Parse throw.
            // Values go straight into fields, with no change events or curve updates.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case XML_ELEMENT_PLOT_MODEL:

                            var trendsVisibilityText = reader.GetAttribute(XML_ATTRIBUTE_TRENDS_VISIBLE);
                            if (!string.IsNullOrEmpty(trendsVisibilityText))
                            {
                                _trendsVisible = bool.Parse(trendsVisibilityText);
                            }

                            var tryShowBearingClearanceText = reader.GetAttribute(XML_ATTRIBUTE_TRY_SHOW_BEARING_CLEARANCE);
                            if (!string.IsNullOrEmpty(tryShowBearingClearanceText))
                            {
                                _tryShowBearingClearance = bool.Parse(tryShowBearingClearanceText);
                            }

                            var showLabelsText = reader.GetAttribute(XML_ATTRIBUTE_SHOW_LABELS);
                            if (!string.IsNullOrEmpty(showLabelsText))
                            {
                                _showLabels = bool.Parse(showLabelsText);
                            }

                            var zeroGapText = reader.GetAttribute(XML_ATTRIBUTE_ZERO_GAP);
                            if (!string.IsNullOrEmpty(zeroGapText))
                            {
                                _zeroGap = bool.Parse(zeroGapText);
                            }

                            var plotOriginText = reader.GetAttribute(XML_ATTRIBUTE_PLOT_ORIGIN);
                            if (!string.IsNullOrEmpty(plotOriginText))
                            {
                                _shaftCenterlinePlotOrigin = (ShaftCenterlinePlotOrigin)Enum.Parse(typeof(ShaftCenterlinePlotOrigin), plotOriginText);
                            }

                            var baselineModeText = reader.GetAttribute(XML_ATTRIBUTE_BASELINE_MODE);
                            if (!string.IsNullOrEmpty(baselineModeText))
                            {
                                _baselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), baselineModeText);
                            }

                            var previousBaselineModeText = reader.GetAttribute(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE);
                            if (!string.IsNullOrEmpty(previousBaselineModeText))
                            {
                                _previousBaselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), previousBaselineModeText);
                            }
                            break;

                        case XML_ELEMENT_BASE:

                            // ReadSubtree limits the base class to the Base element. Disposing the
                            // subtree reader leaves the outer reader on the Base end tag, so the
                            // outer loop moves past it without re-matching nested elements in this
                            // switch.
                            using (XmlReader subTreeReader = reader.ReadSubtree())
                            {
                                subTreeReader.Read(); // Read the start tag.
                                subTreeReader.Read(); // Advance again to the first element to read.
                                base.ReadXml(subTreeReader);
                            }
                            break;
                    }
                }
            } while (reader.Read());
            // Runs once, after all plot attributes and the base state have been restored.
            Initialize();
        }

        public override void Dispose()
        {
            // The base class is disposed first, then the shared manager, then every per-curve and
            // per-quantity manager; both dictionaries are emptied afterwards.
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
        #endregion //protected functions

        #region internal functions

        /// <summary>
        /// Overlaid and Separated each get their own shaft centerline axis system manager; any
        /// other display mode throws NotSupportedException.
        /// </summary>
        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
        {
            switch (displayMode)
            {
                case PlotDisplayMode.Overlaid:
                    return new ShaftCenterlineAxisSystemManager(this);

                case PlotDisplayMode.Separated:
                    return new ShaftCenterlineSeparatedAxisSystemManager(this);

                default:
                    throw new NotSupportedException($"Not supported {nameof(PlotDisplayMode)}: {DisplayMode}");
            }
        }

        /// <summary>
        /// Only the horizontal and vertical gap groups, which pair gap Y axes with the main X or Y
        /// axis, use shaft centerline auto-scale managers. The trend X group does not.
        /// </summary>
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
        {
            return axisPositionGroup.Id == _horizontalGapAxisPositionGroupId || axisPositionGroup.Id == _verticalGapAxisPositionGroupId;
        }

        /// <summary>
        /// Registers a value axis from one of the custom groups with a manager chosen by the Y axis
        /// mode, and points the axis back to that manager. In OnePerCurve mode the key is the axis
        /// Id, so each axis gets its own manager created on demand. In GroupedByPhysicalQuantity
        /// mode, axes passed with the same quantity share one manager. Other axes are ignored, and
        /// unknown modes throw.
        /// </summary>
        protected override void HandleNewAxisInAutoScaleManagers(YAxisMode yAxisMode, Axis axis, PhysicalQuantity physicalQuantity)
        {
            if (axis is ValueAxis valueAxis)
            {
                if (HasCustomAutoScaleManager(valueAxis.AxisPositionGroup))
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
                                _perCurveValueAxisAutoScaleManagers.Add(valueAxis.Id, new ShaftCenterlineValueAxisAutoScaleManager(this));
                            }
                            _perCurveValueAxisAutoScaleManagers[valueAxis.Id].AddAxis(valueAxis);
                            valueAxis.ValueAxisAutoScaleManager = _perCurveValueAxisAutoScaleManagers[valueAxis.Id];
                            break;
                        case YAxisMode.GroupedByPhysicalQuantity:
                            if (!_perPhysicalQuantityValueAxisAutoScaleManagers.ContainsKey(physicalQuantity))
                            {
                                _perPhysicalQuantityValueAxisAutoScaleManagers.Add(physicalQuantity, new ShaftCenterlineValueAxisAutoScaleManager(this));
                            }
                            _perPhysicalQuantityValueAxisAutoScaleManagers[physicalQuantity].AddAxis(valueAxis);
                            valueAxis.ValueAxisAutoScaleManager = _perPhysicalQuantityValueAxisAutoScaleManagers[physicalQuantity];
                            break;
                        default:
                            throw new NotSupportedException($"Not supported {nameof(YAxisMode)}: {yAxisMode}");
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the add path. In Single mode the axis leaves the shared manager, which stays
        /// alive. In the other modes the manager is disposed and dropped once AnyAxis is false. The
        /// grouped lookup uses the axis's own PhysicalQuantity, so it finds the manager only if
        /// that equals the quantity passed when the axis was added.
        /// </summary>
        protected override void HandleRemovedAxisInAutoScaleManagers(YAxisMode yAxisMode, Axis axis)
        {
            if (axis is ValueAxis valueAxis)
            {
                if (HasCustomAutoScaleManager(valueAxis.AxisPositionGroup))
                {
                    switch (yAxisMode)
                    {
                        case YAxisMode.Single:
                            _singleModeValueAxisAutoScaleManager.RemoveAxis(valueAxis);
                            break;
                        case YAxisMode.OnePerCurve:
                            if (_perCurveValueAxisAutoScaleManagers.TryGetValue(valueAxis.Id, out var curveAutoScaleManager))
                            {
                                curveAutoScaleManager.RemoveAxis(valueAxis);
                                if (!curveAutoScaleManager.AnyAxis)
                                {
                                    _perCurveValueAxisAutoScaleManagers.Remove(valueAxis.Id);
                                    curveAutoScaleManager.Dispose();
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
                            throw new NotSupportedException($"Not supported {nameof(YAxisMode)}: {yAxisMode}");
                    }
                }
            }
        }

        /// <summary>
        /// After the base class handles the new series, this creates a data cursor if a cursor type
        /// is chosen but none exists yet, for example when the first series arrives. It then
        /// re-checks bearing clearance if requested, applies zero gap to the new series, and may
        /// copy the layout grid from separated to overlaid mode.
        /// </summary>
        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesAdded(seriesList);

            DataCursorLock.EnterUpgradeableReadLock();

            try
            {
                // The upgradeable read lock lets DataCursor be checked consistently while the
                // cursor setup it triggers can still take the write lock.
                if (DataCursor == null && !DataCursorType.Equals(Plot.DataCursor.DataCursorType.NoDataCursor))
                    SetDataCursorType(DataCursorType);
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            if (TryShowBearingClearance)
            {
                BearingClearanceVisible = CanDisplayBearingClearance();
            }

            if (ZeroGap)
            {
                // Only the newly added series are switched on. When ZeroGap is false, new series
                // keep their own setting.
                foreach (var shaftCenterlineSeries in seriesList.OfType<ShaftCenterlineSeries>())
                {
                    shaftCenterlineSeries.ZeroGap = true;
                }
            }

            // The separated layout's column and row counts are copied only when the current Y axis
            // mode has more than one overlaid axis system element and the overlaid grid was not
            // already restored from a project file.
            if (this.OverlaidAxisSystemElements[YAxisMode].Count() > 1 &&
                DisplayMode == PlotDisplayMode.Overlaid &&
                !OverlaidModeProperties.RowsColumnsInitializedFromProjectFile)
            {
                OverlaidModeProperties.ColumnCount = SeparatedModeProperties.ColumnCount;
                OverlaidModeProperties.RowsPerPage = SeparatedModeProperties.RowsPerPage;

            }
        }

        /// <summary>
        /// Removing the last series also removes the data cursor, because the cursor needs a
        /// series. Bearing clearance visibility is re-checked against the remaining series.
        /// </summary>
        protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesRemoved(seriesList);

            if (Series.Count == 0)
                RemoveDataCursor();

            if (TryShowBearingClearance)
            {
                BearingClearanceVisible = CanDisplayBearingClearance();
            }
        }

        protected override void HandleAllSeriesRemoved()
        {
            base.HandleAllSeriesRemoved();
            // The data cursor is removed whatever the cursor type setting is; the setting itself
            // is not changed.
            RemoveDataCursor();
        }

        #endregion //internal functions

        #region private functions

        /// <summary>
        /// Provide the implementation for setting a data cursor. Users should call DataCursorType instead of this function.
        /// </summary>
        /// <param name="dataCursorType">Data cursor type.</param>
        protected override void SetDataCursorType(DataCursorType dataCursorType)
        {
            // The base class records the type first, then the matching cursor is built or removed.
            // Types other than the three listed get no handling beyond the base call.
            base.SetDataCursorType(dataCursorType);

            if (dataCursorType.Equals(Plot.DataCursor.DataCursorType.NoDataCursor))
            {
                RemoveDataCursor();
                return;
            }

            if (dataCursorType.Equals(Plot.DataCursor.DataCursorType.SingleDataCursor))
            {
                InitializeSingleDataCursor();
                return;
            }

            if (dataCursorType.Equals(Plot.DataCursor.DataCursorType.DualDataCursor))
            {
                InitializeDualDataCursor();
            }
        }

        /// <summary>
        /// In Separated mode with a Y axis mode other than Single, this forces the Y axis mode back
        /// to Single before the display mode switch goes ahead.
        /// </summary>
        protected override void HandleBeforeDisplayModeChanged()
        {
            base.HandleBeforeDisplayModeChanged();

            if (DisplayMode == PlotDisplayMode.Separated &&
                YAxisMode != YAxisMode.Single)
            {
                YAxisMode = YAxisMode.Single;
            }
        }

        /// <summary>
        /// After the switch, bearing clearance is re-checked, since Separated mode always allows
        /// it. When the current Y axis mode has several overlaid axis system elements, the grid
        /// size of the other mode is copied into the mode now active; an unknown display mode
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        protected override void HandleDisplayModeChanged()
        {
            base.HandleDisplayModeChanged();

            if (TryShowBearingClearance)
            {
                BearingClearanceVisible = CanDisplayBearingClearance();
            }

            if (this.OverlaidAxisSystemElements[YAxisMode].Count() > 1)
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
        /// While several overlaid elements exist, this keeps the separated row count in step with
        /// edits to the overlaid one.
        /// </summary>
        protected override void HandleOverlaidModePropertiesRowsPerPageChanged()
        {
            if (this.OverlaidAxisSystemElements[YAxisMode].Count() > 1)
            {
                SeparatedModeProperties.RowsPerPage = OverlaidModeProperties.RowsPerPage;
            }
        }

        /// <summary>
        /// Same as for rows, for the column count.
        /// </summary>
        protected override void HandleOverlaidModePropertiesColumnCountChanged()
        {
            if (this.OverlaidAxisSystemElements[YAxisMode].Count() > 1)
            {
                SeparatedModeProperties.ColumnCount = OverlaidModeProperties.ColumnCount;
            }
        }

        /// <summary>
        /// Split mode descriptor and analysis parameter support are the two inputs of
        /// SupportsBaseline, so either change recomputes it.
        /// </summary>
        protected override void HandleSplitModeDescriptorChanged()
        {
            HandleSupportsBaselineChanged();
        }

        protected override void HandleSupportAnalysisParametersChanged()
        {
            HandleSupportsBaselineChanged();
        }

        /// <summary>
        /// The trend X dimensions are registered as base axes for zoom synchronisation; these are
        /// the same dimensions GetAllDimensionTypesForAxis offers for the trend X group.
        /// </summary>
        private void RegisterZoomSyncSeriesDimensionTypes()
        {
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Time, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.ElapsedTime, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.RotationSpeed, ZoomSyncAxisType.Base);
        }

        /// <summary>
        /// Registers three groups. The trend X axes of both gap subplots share one group, so they
        /// range together. The horizontal gap Y axis is paired with main X, and the vertical gap Y
        /// axis with main Y, so each gap trend scales with the matching axis of the centerline
        /// view.
        /// </summary>
        private void InitializeAxisPositionGroups()
        {
            RegisterAxisPositionGroup(new AxisPositionGroup(new Guid("E9310EE7-8A36-4AA3-B4C4-4A77D8FA6C14"),
                new[]
                {
                    new AxisPosition(AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineHorizontalGap),
                    new AxisPosition(AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineVerticalGap)
                },
                false,
                true));

            RegisterAxisPositionGroup(new AxisPositionGroup(_horizontalGapAxisPositionGroupId,
                new[]
                {
                    new AxisPosition(AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineHorizontalGap),
                    new AxisPosition(AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineMain)
                },
                true,
                false));

            RegisterAxisPositionGroup(new AxisPositionGroup(_verticalGapAxisPositionGroupId,
                new[]
                {
                    new AxisPosition(AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineVerticalGap),
                    new AxisPosition(AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineMain)
                },
                true,
                false));
        }

        /// <summary>
        /// Provides an implementation for instantiating Single Data Cursor at 1 index.
        /// </summary>
        private void InitializeSingleDataCursor()
        {
            // An existing single cursor causes an early return inside the try. The finally block
            // still releases the lock, but the change notifications at the end are skipped.
            // Otherwise the old cursor is removed and the write lock is taken only around the
            // assignment.
            DataCursorLock.EnterUpgradeableReadLock();

            try
            {
                if (DataCursor is SingleDataCursor1Index)
                    return;

                NotifyBeforeDataCursorChanged();
                HandleBeforeDataCursorChanged();
                if (DataCursor != null)
                    RemoveDataCursor();

                // Prefers the first one-index series that passes CanShowDataCursorForSeries and
                // falls back to the first visible one. If neither exists, DataCursor stays null
                // after the removal, yet the change notifications below still fire.
                var firstDataSeries = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries) ??
                                      Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);

                if (firstDataSeries != null)
                {
                    DataCursorLock.EnterWriteLock();

                    try
                    {
                        DataCursor = new SingleDataCursor1Index(this, firstDataSeries);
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

        /// <summary>
        /// Provides an implementation for instantiating Dual Data Cursor at 1 index.
        /// </summary>
        private void InitializeDualDataCursor()
        {
            // Same flow as the single cursor: it returns early, without notifications, when a dual
            // cursor already exists, and otherwise replaces any cursor with one on the first
            // eligible series.
            DataCursorLock.EnterUpgradeableReadLock();

            try
            {
                if (DataCursor is DualDataCursor1Index)
                    return;

                NotifyBeforeDataCursorChanged();
                HandleBeforeDataCursorChanged();
                if (DataCursor != null)
                    RemoveDataCursor();

                var firstDataSeries = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries) ??
                                      Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);

                if (firstDataSeries != null)
                    DataCursor = new DualDataCursor1Index(this, firstDataSeries);
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            HandleDataCursorChanged();
            NotifyDataCursorChanged();
        }
        #endregion

        #region bearing clearance
        /// <summary>
        /// Separated mode always allows clearance. In overlaid mode, each shaft centerline series'
        /// main X and Y value axes are looked up in all three Y axis modes. The result is true as
        /// soon as one of those six axes passes CanDisplayBearingClearanceForAxis. With no shaft
        /// centerline series, the loop never runs and the result is false.
        /// </summary>
        private bool CanDisplayBearingClearance()
        {
            if (DisplayMode == PlotDisplayMode.Separated)
            {
                return true;
            }

            foreach (var shaftCenterlineSeries in Series.OfType<IShaftCenterlineSeries>())
            {
                var xSingleMain = (ValueAxis)GetAxis(YAxisMode.Single, AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineMain, AxisType.ValueAxis, shaftCenterlineSeries.Id);
                var xOnePerCurveMain = (ValueAxis)GetAxis(YAxisMode.OnePerCurve, AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineMain, AxisType.ValueAxis, shaftCenterlineSeries.Id);
                var xGroupedByPhysicalQuantityMain = (ValueAxis)GetAxis(YAxisMode.GroupedByPhysicalQuantity, AxisId.CartesianX, SubAreaComponentType.ShaftCenterlineMain, AxisType.ValueAxis, shaftCenterlineSeries.Id);
                var ySingleMain = (ValueAxis)GetAxis(YAxisMode.Single, AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineMain, AxisType.ValueAxis, shaftCenterlineSeries.Id);
                var yOnePerCurveMain = (ValueAxis)GetAxis(YAxisMode.OnePerCurve, AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineMain, AxisType.ValueAxis, shaftCenterlineSeries.Id);
                var yGroupedByPhysicalQuantityMain = (ValueAxis)GetAxis(YAxisMode.GroupedByPhysicalQuantity, AxisId.CartesianY, SubAreaComponentType.ShaftCenterlineMain, AxisType.ValueAxis, shaftCenterlineSeries.Id);

                if (CanDisplayBearingClearanceForAxis(xSingleMain) ||
                    CanDisplayBearingClearanceForAxis(xOnePerCurveMain) ||
                    CanDisplayBearingClearanceForAxis(xGroupedByPhysicalQuantityMain) ||
                    CanDisplayBearingClearanceForAxis(ySingleMain) ||
                    CanDisplayBearingClearanceForAxis(yOnePerCurveMain) ||
                    CanDisplayBearingClearanceForAxis(yGroupedByPhysicalQuantityMain))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An axis qualifies when at least one of its active main-subplot axis systems holds
        /// ShaftCenterlineSeries whose configurations all have compatible bearing clearances. An
        /// active axis system without such series does not count. The Separated check repeats the
        /// caller's, so this also holds when called alone.
        /// </summary>
        private bool CanDisplayBearingClearanceForAxis(ValueAxis axis)
        {
            if (DisplayMode == PlotDisplayMode.Separated)
            {
                return true;
            }

            foreach (var axisSystem in axis.AxisSystems
                .Where(a => a.SubAreaComponentType == SubAreaComponentType.ShaftCenterlineMain && a.Active))
            {
                var shaftCenterlineSeriesConfigurations =
                    axisSystem.Curves.Select(c => c.Series).OfType<ShaftCenterlineSeries>()
                        .Select(s => s.ShaftCenterlineSeriesConfiguration);
                if (shaftCenterlineSeriesConfigurations.Any() &&
                    shaftCenterlineSeriesConfigurations.AreAllBearingClearancesCompatible())
                {
                    return true;
                }
            }

            return false;
        }
        #endregion //bearing clearance

        #region zero gap
        private void HandleZeroGapChanged()
        {
            // Data command processing is paused while each series' ZeroGap flag changes. The
            // finally block resumes it even if a series setter throws.
            PauseDataCommandProcessing();

            try
            {
                foreach (var shaftCenterlineSeries in Series.OfType<ShaftCenterlineSeries>())
                {
                    shaftCenterlineSeries.ZeroGap = _zeroGap;
                }
            }
            finally
            {
                ResumeDataCommandProcessing();
            }
        }
        #endregion

        #region baseline

        private void HandleSupportsBaselineChanged()
        {
            // For example, with analysis parameters supported and no split mode descriptor the
            // result is true. With a descriptor whose SupportBaseline is false, it is false
            // whatever else holds.
            SupportsBaseline = SupportsAnalysisParameters && (
                                   SplitModeDescriptor == null ||
                                   SplitModeDescriptor.SupportBaseline);
        }

        private void HandleBaselineSettingsChanged()
        {
            // Walks every curve of every axis system element. Because _baselineMode is kept while
            // baselines are unsupported, curves regain the chosen mode as soon as SupportsBaseline
            // becomes true again.
            foreach (var curve in AllAxisSystemElements.SelectMany(e => e.AxisSystems).SelectMany(a => a.Curves))
            {
                curve.BaselineMode = SupportsBaseline ? BaselineMode : BaselineMode.Off;
            }
        }
        #endregion //baseline

        #region notifying changed function
        /// <summary>
        /// These helpers use null-conditional invocation, so raising an event with no subscribers
        /// does nothing.
        /// </summary>
        private void NotifyBaselineModeChanged()
        {
            BaselineModeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyTrendVisibleChanged()
        {
            TrendsVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyBearingClearanceVisibleChanged()
        {
            BearingClearanceVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyShowLabelsChanged()
        {
            ShowLabelsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyZeroGapChanged()
        {
            ZeroGapChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyShaftCenterlinePlotOriginChanged()
        {
            ShaftCenterlinePlotOriginChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion //notifying changed function
        #endregion //functions

        #region overrides
        public override IPlotModelErrorManager CreateErrorManager()
        {
            return new ShaftCenterlinePlotModelErrorManager(this);
        }

        /// <summary>
        /// Marks this plot as showing single-point data.
        /// </summary>
        public override DataCategory DataCategory => DataCategory.SinglePoint;
        #endregion
    }
}
