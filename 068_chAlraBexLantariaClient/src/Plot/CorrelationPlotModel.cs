/*
 * Models a correlation plot, where series are drawn channel against channel in a main sub-area and
 * the CorrelationX and CorrelationY sub-areas share a trend axis whose dimension is time, elapsed
 * time or rotation speed. The constructors register three axis position groups, and in OnePerCurve
 * mode GetAxis reuses the axes of related single- and dual-channel series found through
 * CorrelationSeriesManager. The series add and remove hooks keep that manager,
 * XSeriesDataIdentifierId and the single data cursor in step with Series.
 * UpdateNewSeriesAccordingToOldSeriesDescriptors copies colours and ranks from old descriptors to
 * rebuilt series. WriteXml and ReadXml persist the trend and slow-roll flags around the base
 * model's XML, and ReadXml calls Initialize once reading is done.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Plot.Utils;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Plot model for correlation series: it accepts only SingleChannelCorrelationSeries and
    /// DualChannelCorrelationSeries, uses Time as its base and cursor-sync dimension, and exposes a
    /// single data cursor on a dual-channel series.
    /// </summary>
    public sealed class CorrelationPlotModel : PlotModel, IDataCursorOwner1BaseDimension, ISlowRollPlotModel,
        ISeriesDocumentModelWithElapsedTime
    {
        #region Private Fields

        /// <summary>
        /// XML names shared by WriteXml and ReadXml; changing one breaks reading of documents
        /// written with the old name.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "CorrelationPlotModel";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_TRENDS_VISIBLE = "TrendsVisible";
        private const string XML_ELEMENT_TREND_X_DIMENSION_TYPE = "TrendXDimensionType";
        private const string XML_ATTRIBUTE_TREND_X_DIMENSION_TYPE_ID = "Id";
        private const string XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION = "ApplySlowRollCompensation";

        private static readonly Logger _logger = LoggerProvider.GetLogger("CorrelationPlotModel");

        /// <summary>
        /// Returned by the SeriesRatio override and by the PerformancePlotOverhead override below.
        /// </summary>
        private const double SERIES_RATIO = 0.6;
        private const double PLOT_OVERHEAD = 1000000;
        private const int DATA_COMMAND_QUEUE_CAPACITY = 64;

        /// <summary>
        /// Starts true; when switched off, HandleElapsedTimeEnabledChanged drops the trend axis
        /// from ElapsedTime back to Time.
        /// </summary>
        private bool _elapsedTimeEnabled = true;

        /// <summary>
        /// Dimension of the trend X axis; change it only through SetTrendXDimensionType so the axis
        /// systems are rebuilt.
        /// </summary>
        private SeriesDimensionType _trendXDimensionType;
        private bool _trendsVisible;
        /// <summary>
        /// Ids of the three axis position groups registered by InitializeAxisPositionGroups;
        /// HasCustomAutoScaleManager compares group ids against the first two.
        /// </summary>
        private readonly Guid _cartesianXMainAxisId = new Guid("817F7CE3-865B-4185-868F-A6F2BA79B88D");
        private readonly Guid _cartesianYMainAxisId = new Guid("00000000-0000-0000-0000-000000400004");
        private readonly Guid _cartesianXTrendsAxisId = new Guid("00000000-0000-0000-0000-000000400005");
        /// <summary>
        /// Turns the active axis system elements plus a zoomed resolution into smart-loading
        /// constraints for elapsed-time and time dimensions; used only by
        /// HandleZoomSmartLoaderConstraintsChanged.
        /// </summary>
        private readonly CorrelationPlotDataConstraintsExtractor _dataConstraintsExtractor =
            new CorrelationPlotDataConstraintsExtractor(
                new IDimensionDataConstraintExtractor[]
                    { new ElapsedTimeDataConstraintExtractor(), new TimeDimensionDataConstraintExtractor() });

        private bool _applySlowRollCompensation;

        #endregion

        #region Constructor

        /// <summary>
        /// Registers zoom sync types, error events and axis position groups, but does not call
        /// Initialize or read the plot settings, so trend dimension, cursor type, trend visibility
        /// and slow-roll stay at their field defaults until set later (ReadXml calls Initialize at
        /// its end).
        /// </summary>
        public CorrelationPlotModel()
            : base(Resources.DocumentType_CorrelationPlot, DATA_COMMAND_QUEUE_CAPACITY)
        {
            RegisterZoomSyncSeriesDimensionTypes();
            XSeriesDataIdentifierId = Guid.Empty;
            RegisterErrorManagerEvents();
            InitializeAxisPositionGroups();

            CorrelationSeriesManager = new CorrelationSeriesManager();
        }

        /// <summary>
        /// Builds a ready-to-use plot and takes trend dimension, cursor type, trend visibility and
        /// slow-roll from the global settings.
        /// </summary>
        public CorrelationPlotModel(string name)
            : base(name, DATA_COMMAND_QUEUE_CAPACITY)
        {
            _elapsedTimeEnabled = true;
            // The readonly axis ids are assigned here again before InitializeAxisPositionGroups
            // registers the groups under them, so the groups use the values set in this
            // constructor.
            _cartesianXMainAxisId = new Guid("817F7CE3-865B-4185-868F-A6F2BA79B88D");
            _cartesianYMainAxisId = new Guid("00000000-0000-0000-0000-000000400004");
            _cartesianXTrendsAxisId = new Guid("D3595607-B046-46BA-9563-B9F3AF7E0680");
            _dataConstraintsExtractor = new CorrelationPlotDataConstraintsExtractor(
                new IDimensionDataConstraintExtractor[]
                    { new ElapsedTimeDataConstraintExtractor(), new TimeDimensionDataConstraintExtractor() });
            RegisterZoomSyncSeriesDimensionTypes();
            InitializeAxisPositionGroups();
            XSeriesDataIdentifierId = Guid.Empty;
            Initialize();
            RegisterErrorManagerEvents();

            // Goes through the setter path, so the axis systems are rebuilt and the dimension
            // change is notified; the trend flag on the next lines is assigned to the field and
            // raises no event.
            SetTrendXDimensionType(CorrelationPlotSettings.Instance.TrendXAxisDimensionType);
            DataCursorType = GeneralPlotSettings.Instance.DisplayMainCursor ? DataCursorType.SingleDataCursor : DataCursorType.NoDataCursor;
            _trendsVisible = CorrelationPlotSettings.Instance.DisplayTrends;
            // Uses the property, so every existing curve receives the flag and change events fire.
            ApplySlowRollCompensation = GeneralPlotSettings.Instance.ApplySlowRollCompensation;

            CorrelationSeriesManager = new CorrelationSeriesManager();
        }

        #endregion

        #region Public Properties

        public event EventHandler<CorrelationPlotModel, EventArgs> TrendsVisibleChanged;
        public event EventHandler ApplySlowRollCompensationChanged;
        public event EventHandler<ISeriesDocumentModelWithElapsedTime, EventArgs> ElapsedTimeEnabledChanged;

        protected override bool SupportDataCursorSmartLoading
        {
            get { return true; }
        }

        protected override double SeriesRatio
        {
            get { return SERIES_RATIO; }
        }

        /// <summary>
        /// Tracks the single- and dual-channel series of this plot so axes and colours can be
        /// shared between related series; filled by HandleBeforeSeriesAdded and emptied by the
        /// removal hooks.
        /// </summary>
        internal CorrelationSeriesManager CorrelationSeriesManager { get; }

        public override SeriesDimensionType CursorSyncSeriesDimensionType
        {
            get
            {
                return SeriesDimensionType.Time;
            }
        }

        public override double PerformancePlotOverhead
        {
            get { return PLOT_OVERHEAD; }
        }

        public override IDocumentType Type
        {
            get { return StandardDocumentTypeProvider.CorrelationPlotType; }
        }

        public override SeriesDimensionType BaseDimensionType
        {
            get { return SeriesDimensionType.Time; }
        }

        public SeriesDimensionType TrendXDimensionType
        {
            get { return _trendXDimensionType; }
            set { SetTrendXDimensionType(value); }
        }

        public override IEnumerable<DataCursorType> SupportedDataCursorTypes
        {
            // Only no cursor or one single cursor; SetDataCursorType handles exactly these two.
            get { return new[] { DataCursorType.NoDataCursor, DataCursorType.SingleDataCursor }; }
        }

        public bool TrendsVisible
        {
            get { return _trendsVisible; }
            // Ignores an unchanged value; otherwise raises TrendsVisibleChanged before the
            // model-changed notification.
            set
            {
                if (_trendsVisible == value)
                {
                    return;
                }
                _trendsVisible = value;
                NotifyTrendVisibleChanged();
                NotifyModelChanged();
            }
        }

        public bool ApplySlowRollCompensation
        {
            get
            {
                return _applySlowRollCompensation;
            }
            // Order matters: model-changing is raised before the field changes, the new value is
            // pushed to every curve, then listeners of the specific event and of model-changed run
            // against the updated curves.
            set
            {
                if (value.Equals(_applySlowRollCompensation))
                {
                    return;
                }
                NotifyModelChanging();
                _applySlowRollCompensation = value;
                HandleApplySlowRollCompensationChanged();
                NotifyApplySlowRollCompensationChanged();
                NotifyModelChanged();
            }
        }

        public override IList<IDataSeries> DataCursorSeries
        {
            // Builds a new list on each read, holding only series that report data cursor support.
            get { return DataSeries.Where((s) => (s.IsDataCursorSupported)).ToList(); }
        }

        #endregion

        #region BaseClass Overrides

        public override IPlotModelErrorManager CreateErrorManager()
        {
            return new CorrelationPlotModelErrorManager(this);
        }

        public override DataCategory DataCategory
        {
            get { return DataCategory.SinglePoint; }
        }

        /// <summary>
        /// Id of the channel used as X by the dual-channel series; Guid.Empty means none. Set from
        /// the first X channel series added, by SetXCorrelationData, and cleared when that channel
        /// or all series are removed.
        /// </summary>
        public Guid XSeriesDataIdentifierId
        {
            get;
            set;
        }

        public bool ElapsedTimeEnabled
        {
            get { return _elapsedTimeEnabled; }
            // The trend dimension fallback runs before the event, so listeners already see a valid
            // TrendXDimensionType.
            set
            {
                if (_elapsedTimeEnabled == value)
                {
                    return;
                }
                _elapsedTimeEnabled = value;
                HandleElapsedTimeEnabledChanged();
                NotifyElapsedTimeEnabledChanged();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The trend X range is added when trends are visible or hidden dimensions are requested,
        /// using a TimeAxis for the Time dimension and a ValueAxis otherwise. With a data cursor,
        /// the X and Y ranges of the main-area axes of the cursor's series are added as well. Each
        /// range is added only if the axis lookup and cast succeed, so the list can hold between
        /// zero and three entries.
        /// </summary>
        public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
        {
            List<ISeriesDimensionRange> dimensionRanges = new List<ISeriesDimensionRange>();

            if (includeHiddenChartDimensions || TrendsVisible)
            {
                if (Equals(TrendXDimensionType, SeriesDimensionType.Time))
                {
                    var axis = GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.CorrelationX, AxisType.TimeAxis) as TimeAxis;
                    if (axis != null)
                    {
                        dimensionRanges.Add(GetDimensionRange(axis, TrendXDimensionType));
                    }
                }
                else
                {
                    var axis = GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.CorrelationX, AxisType.ValueAxis) as ValueAxis;
                    if (axis != null)
                    {
                        dimensionRanges.Add(GetDimensionRange(axis, TrendXDimensionType));
                    }
                }
            }

            if (DataCursor != null)
            {
                IDataSeries sampleChartSeries = DataCursor.Series;

                var xAxis = GetAxis(AxisId.CartesianX, SubAreaComponentType.CorrelationMain, sampleChartSeries) as ValueAxis;
                if (xAxis != null)
                {
                    dimensionRanges.Add(GetDimensionRange(xAxis, SeriesDimensionType.X));
                }

                var yAxis = GetAxis(AxisId.CartesianY, SubAreaComponentType.CorrelationMain, sampleChartSeries) as ValueAxis;
                if (yAxis != null)
                {
                    dimensionRanges.Add(GetDimensionRange(yAxis, SeriesDimensionType.Y));
                }
            }

            return dimensionRanges;
        }

        /// <summary>
        /// Only OnePerCurve gets special handling; all other modes use the base lookup. The axis
        /// pool comes from the shared group when the position group is shared across Y modes,
        /// otherwise from the pool of this mode.
        /// </summary>
        public override Axis GetAxis(YAxisMode yAxisMode, AxisId axisId, SubAreaComponentType subAreaComponentType, AxisType axisType, Guid seriesId)
        {
            if (yAxisMode != YAxisMode.OnePerCurve)
            {
                return base.GetAxis(yAxisMode, axisId, subAreaComponentType, axisType, seriesId);
            }

            var axisPosition = new AxisPosition(axisId, subAreaComponentType);
            // SingleOrDefault throws if two registered groups contain the same position; a
            // position in no group raises ArgumentException.
            var axisPositionGroup = AxisPositionGroups.SingleOrDefault((g) => g.AxisPositions.Contains(axisPosition));
            if (axisPositionGroup == null)
            {
                throw new ArgumentException("No AxisPositionGroup found corresponding to the axis.");
            }

            var availableAxes = ((axisPositionGroup.IsSharedAcrossYModes) ? Axis.SharedAxisGroup : Axis[yAxisMode])[axisPositionGroup].OfType<ValueAxis>();

            // Both positions belong to the main-X group, so every series shares one axis there:
            // the first available one, or a new one when the pool is empty.
            if ((subAreaComponentType == SubAreaComponentType.CorrelationX && axisId == AxisId.CartesianY) ||
                (subAreaComponentType == SubAreaComponentType.CorrelationMain && axisId == AxisId.CartesianX))
            {
                if (availableAxes.Any())
                {
                    return availableAxes.First();
                }

                var axisForSeries = (ValueAxis)GetNewAxis(yAxisMode, axisPositionGroup, axisType);
                HandleAxisAdded(yAxisMode, axisForSeries);

                return axisForSeries;
            }

            // For other positions the axis follows related series; a seriesId not in Series raises
            // ApplicationException.
            ISeries series = Series.SingleOrDefault((s) => s.Id == seriesId);
            if (series == null)
            {
                throw new ApplicationException($"Series {seriesId} is not a series of this plot.");
            }

            ValueAxis axis;

            if (series is DualChannelCorrelationSeries dualChannelCorrelationSeries)
            {
                axis = GetAxisForDualChannelSeries(axisType, dualChannelCorrelationSeries, availableAxes);
            }
            else if (series is SingleChannelCorrelationSeries singleChannelCorrelationSeries)
            {
                axis = GetAxisForSingleChannelSeries(axisType, singleChannelCorrelationSeries, availableAxes);
            }
            else
            {
                throw new NotSupportedException($"Series of type {series.GetType()} is not supported in CorrelationPlotModel.");
            }

            // A null from the helpers means no related series owns a matching axis, so a fresh
            // axis is created and registered through HandleAxisAdded.
            if (axis == null)
            {
                axis = (ValueAxis)GetNewAxis(yAxisMode, axisPositionGroup, axisType);
                HandleAxisAdded(yAxisMode, axis);
            }
            else
            {
                _logger.Trace("Axis={0} will be re-used for yAxisMode={1} axisPositionGroup.Id={2} axisType={3}", axis.Id, yAxisMode, axisPositionGroup, axisType);
            }

            return axis;
        }

        /// <summary>
        /// Looks for an axis to share, in this order: the dual-channel series whose Y is this
        /// channel, the first dual-channel series whose X is this channel, and another
        /// single-channel series with the same id and filters. The first non-null axis wins; null
        /// is returned when none match. The cast below throws if the data identifier is not a
        /// DataEntitySeriesDataIdentifier.
        /// </summary>
        private ValueAxis GetAxisForSingleChannelSeries(AxisType axisType, SingleChannelCorrelationSeries singleChannelCorrelationSeries, IEnumerable<Axis> availableAxes)
        {
            ValueAxis axis = null;

            var yId = (DataEntitySeriesDataIdentifier)singleChannelCorrelationSeries.DataIdentifier;
            var yCorrelationSeriesDataIdentifier = new YCorrelationSeriesDataIdentifier(yId.Id, yId.FiltersDescriptors);
            if (CorrelationSeriesManager.TryGetDualChannelSeries(yCorrelationSeriesDataIdentifier, out var dualChannelSeries))
            {
                axis = GetValueAxis(availableAxes, axisType, dualChannelSeries);
                if (axis != null)
                {
                    return axis;
                }
            }

            var xCorrelationSeriesDataIdentifier = new XCorrelationSeriesDataIdentifier(yId.Id, yId.FiltersDescriptors);
            dualChannelSeries = CorrelationSeriesManager.GetDualChannelSeries(xCorrelationSeriesDataIdentifier).FirstOrDefault();
            if (dualChannelSeries != null)
            {
                axis = GetValueAxis(availableAxes, axisType, dualChannelSeries);
                if (axis != null)
                {
                    return axis;
                }
            }

            if (CorrelationSeriesManager.TryGetSingleChannelSeries(yId.Id, yId.FiltersDescriptors, out var otherSingleChannelCorrelationSeries))
            {
                axis = GetValueAxis(availableAxes, axisType, otherSingleChannelCorrelationSeries);
            }

            return axis;
        }

        /// <summary>
        /// Tries the single-channel series holding the dual series' Y channel first, then the one
        /// holding its X channel, both with the dual series' filters. A match of the wrong channel
        /// kind throws NotSupportedException; null is returned when neither yields an axis.
        /// </summary>
        private ValueAxis GetAxisForDualChannelSeries(AxisType axisType, DualChannelCorrelationSeries dualChannelCorrelationSeries, IEnumerable<Axis> availableAxes)
        {
            ValueAxis axis = null;

            var yId = dualChannelCorrelationSeries.CorrelationSeriesDataIdentifier.YId;
            var filtersDescriptors = dualChannelCorrelationSeries.CorrelationSeriesDataIdentifier.FiltersDescriptors;
            if (CorrelationSeriesManager.TryGetSingleChannelSeries(yId, filtersDescriptors, out var specificSingleChannelCorrelationSeries))
            {
                if (specificSingleChannelCorrelationSeries is YChannelCorrelationSeries yChannelCorrelationSeries)
                {
                    axis = GetValueAxis(availableAxes, axisType, yChannelCorrelationSeries);
                }
                else
                {
                    throw new NotSupportedException($"Series of type {specificSingleChannelCorrelationSeries.GetType()} is not a YChannelCorrelationSeries.");
                }
            }

            if (axis == null)
            {
                var xId = dualChannelCorrelationSeries.CorrelationSeriesDataIdentifier.XId;
                var seriesDataFilterDescriptors = dualChannelCorrelationSeries.CorrelationSeriesDataIdentifier.FiltersDescriptors;
                if (CorrelationSeriesManager.TryGetSingleChannelSeries(xId, seriesDataFilterDescriptors, out specificSingleChannelCorrelationSeries))
                {
                    if (specificSingleChannelCorrelationSeries is XChannelCorrelationSeries xChannelCorrelationSeries)
                    {
                        axis = GetValueAxis(availableAxes, axisType, xChannelCorrelationSeries);
                    }
                    else
                    {
                        throw new NotSupportedException($"Series of type {specificSingleChannelCorrelationSeries.GetType()} is not an XChannelCorrelationSeries.");
                    }
                }
            }

            return axis;
        }

        public override bool IsSeriesSupported(ISeries series)
        {
            return series is SingleChannelCorrelationSeries || series is DualChannelCorrelationSeries;
        }

        public override bool IsDataTypeSupported(DataType dataType)
        {
            return dataType == DataType.Scalar || dataType == DataType.FrequencyLine || dataType == DataType.Vector || dataType == DataType.Phasor;
        }

        /// <summary>
        /// Checks run in this order and the first group containing the position wins. Example: the
        /// main-X group also contains (CartesianY, CorrelationX) but is caught by its (CartesianX,
        /// CorrelationMain) entry and returns only X. The trend group returns Time, ElapsedTime
        /// only while enabled, and RotationSpeed.
        /// </summary>
        public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
        {
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.CorrelationMain)))
            {
                return new[]
                {
                    SeriesDimensionType.X,
                };
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.CorrelationMain)))
            {
                return new[]
                {
                    SeriesDimensionType.Y,
                };
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.CorrelationX)))
            {
                var dimensionTypes = new List<SeriesDimensionType> { SeriesDimensionType.Time };
                if (ElapsedTimeEnabled)
                {
                    dimensionTypes.Add(SeriesDimensionType.ElapsedTime);
                }
                dimensionTypes.Add(SeriesDimensionType.RotationSpeed);

                return dimensionTypes;
            }
            return Enumerable.Empty<SeriesDimensionType>();
        }

        /// <summary>
        /// Only CartesianX is configurable: X in the main area and the shared trend dimension in
        /// both side areas; every other axis or sub-area throws.
        /// </summary>
        public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
        {
            if (axisId == AxisId.CartesianX)
            {
                switch (subAreaComponentType)
                {
                    case SubAreaComponentType.CorrelationMain:
                        return SeriesDimensionType.X;

                    case SubAreaComponentType.CorrelationX:
                    case SubAreaComponentType.CorrelationY:
                        return TrendXDimensionType;

                    default:
                        throw new NotSupportedException($"SubAreaComponentType {subAreaComponentType} not supported.");
                }
            }
            else
            {
                throw new NotSupportedException($"{axisId} not supported.");
            }
        }

        public override void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType)
        {
            // All is also true for a group with no positions. Only a group made entirely of
            // CartesianX positions in the side areas may change the trend dimension; an equal
            // value is skipped before the setter.
            if (axisPositionGroup.AxisPositions.All((p) => p.AxisId.Equals(AxisId.CartesianX) && (p.SubAreaComponentType.Equals(SubAreaComponentType.CorrelationX) || p.SubAreaComponentType.Equals(SubAreaComponentType.CorrelationY))))
            {
                if (!Equals(TrendXDimensionType, dimensionType))
                {
                    TrendXDimensionType = dimensionType;
                }
            }
            else
            {
                throw new NotSupportedException("This dimension type can not be changed for this axis.");
            }
        }

        /// <summary>
        /// Records the new X channel, then passes descriptors of all current series to
        /// HandleSeriesModificationsRequired.
        /// </summary>
        public void SetXCorrelationData(Guid xSeriesDataIdentifierId)
        {
            XSeriesDataIdentifierId = xSeriesDataIdentifierId;

            var seriesDescriptors = Series.Select(s => s.Descriptor).ToArray();

            HandleSeriesModificationsRequired(seriesDescriptors);
        }

        /// <summary>
        /// Min and max are linked on every axis. A value axis uses the configured scale mode unless
        /// that mode is FullDisplayRange and its group disallows FDR, in which case it falls back
        /// to Auto; other axes always use Auto.
        /// </summary>
        public override void ApplyDefaultAxisSettings(Axis axis)
        {
            axis.MinMaxLinked = true;

            var valueAxis = axis as ValueAxis;
            if (valueAxis != null)
            {
                if (valueAxis.AxisPositionGroup.AllowFdr ||
                    GeneralPlotSettings.Instance.AxisRangeScaleMode != ScaleMode.FullDisplayRange)
                {
                    valueAxis.MinScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
                    valueAxis.MaxScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
                }
                else
                {
                    valueAxis.MinScaleMode = ScaleMode.Auto;
                    valueAxis.MaxScaleMode = ScaleMode.Auto;
                }

                // Only axes of the main X and Y groups get a value mode, Fsd when quantity-as-FDR
                // is set, otherwise engineering units.
                if (valueAxis.AxisPositionGroup.AxisPositions.Contains(
                        new AxisPosition(AxisId.CartesianX, SubAreaComponentType.CorrelationMain))
                    || valueAxis.AxisPositionGroup.AxisPositions.Contains(
                        new AxisPosition(AxisId.CartesianY, SubAreaComponentType.CorrelationMain)))
                {
                    valueAxis.ValueMode = GeneralPlotSettings.Instance.QuantityAsFdr
                        ? ValueMode.Fsd
                        : ValueMode.EngineeringUnits;
                }
            }
            else
            {
                axis.MinScaleMode = ScaleMode.Auto;
                axis.MaxScaleMode = ScaleMode.Auto;
            }
        }

        public override void HandleZoomSmartLoaderConstraintsChanged()
        {
            // Inactive plots do not push constraints; they are not recomputed until the next call
            // made while active.
            if (Active)
            {
                SizeHelper.Instance.GetZoomedResolution(out var horizontalResolution, out var verticalResolution, DataCategory);
                var constraints =
                    _dataConstraintsExtractor.ExtractConstraints(ActiveAxisSystemElements, horizontalResolution,
                        verticalResolution);
                NotifySmartLoadingFilterChanged(
                    ZoomSmartLoader.Instance, constraints);
            }
        }

        /// <summary>
        /// Writes the plot element with the trends flag, then the trend dimension element, then the
        /// base model wrapped in a Base element, so ReadXml can hand the base a subtree of its own.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            writer.WriteAttributeString(XML_ATTRIBUTE_TRENDS_VISIBLE, _trendsVisible.ToString());

            writer.WriteStartElement(XML_ELEMENT_TREND_X_DIMENSION_TYPE);
            writer.WriteAttributeString(XML_ATTRIBUTE_TREND_X_DIMENSION_TYPE_ID, _trendXDimensionType.Id);
            // The slow-roll flag is written on the trend dimension element, where ReadXml also
            // reads it.
            writer.WriteAttributeString(XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION, _applySlowRollCompensation.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Walks every node from the current position to the end of the reader, acting only on the
        /// three known element names. Fields are set directly and raise no events, except the trend
        /// dimension, which goes through its setter and rebuilds the axis systems. bool.Parse and
        /// the Guid constructor throw on malformed attribute values, and a missing trend dimension
        /// id throws InvalidOperationException.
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
                        string trendsVisible = reader.GetAttribute(XML_ATTRIBUTE_TRENDS_VISIBLE);
                        if (!string.IsNullOrEmpty(trendsVisible))
                        {
                            _trendsVisible = bool.Parse(trendsVisible);
                        }
                        // Slow-roll is accepted on the plot element too; if both elements carry
                        // it, the value read later wins.
                        var temp = reader.GetAttribute(XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION);
                        if (!string.IsNullOrEmpty(temp))
                        {
                            _applySlowRollCompensation = bool.Parse(temp);
                        }
                        break;

                    case XML_ELEMENT_TREND_X_DIMENSION_TYPE:
                        var trendXDimensionTypeId = reader.GetAttribute(XML_ATTRIBUTE_TREND_X_DIMENSION_TYPE_ID);
                        if (String.IsNullOrEmpty(trendXDimensionTypeId))
                        {
                            throw new InvalidOperationException("trendXDimensionTypeId cannot be null or empty.");
                        }
                        TrendXDimensionType = SeriesDimensionType.GetSeriesDimensionType(new Guid(trendXDimensionTypeId));
                        var applySlowRoll = reader.GetAttribute(XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION);
                        if (!string.IsNullOrEmpty(applySlowRoll))
                        {
                            _applySlowRollCompensation = bool.Parse(applySlowRoll);
                        }
                        break;

                    case XML_ELEMENT_BASE:
                        // Disposing the subtree reader leaves the outer reader at the end of the
                        // Base element, so the outer loop resumes after the base content.
                        using (XmlReader subTree = reader.ReadSubtree())
                        {
                            subTree.Read(); // Move to the next element, which is XML_ELEMENT_BASE.
                            subTree.Read(); // Move to the next element, which is the start of the plot.

                            base.ReadXml(subTree);
                        }
                        break;
                }
            } while (reader.Read());

            // Runs once after all elements are read, so initialization sees the restored state.
            Initialize();
        }

        /// <summary>
        /// Ordinary removals go to the base. Removing the X channel currently used as
        /// XSeriesDataIdentifierId also removes all dual-channel series, clears the id and asks for
        /// series modifications with the descriptors snapshotted before removal, so colours and
        /// ranks can be carried over.
        /// </summary>
        internal override void RemoveSeries(IEnumerable<ISeries> seriesList)
        {
            var xChannelCorrelationSeries = seriesList.FirstOrDefault((s) => s is XChannelCorrelationSeries);
            if (xChannelCorrelationSeries == null ||
                XSeriesDataIdentifierId != ((XCorrelationSeriesDataIdentifier)xChannelCorrelationSeries.DataIdentifier).Id)
            {
                base.RemoveSeries(seriesList);
                return;
            }

            var seriesDescriptors = Series.Select(s => s.Descriptor).ToArray();

            base.RemoveSeries(seriesList.Union(Series.OfType<DualChannelCorrelationSeries>()));

            XSeriesDataIdentifierId = Guid.Empty;

            HandleSeriesModificationsRequired(seriesDescriptors);
        }

        /// <summary>
        /// Carries colour and rank from old descriptors to rebuilt series in several passes; later
        /// passes can overwrite colours set earlier for the same series. Several lookups use
        /// SingleOrDefault or Single, which throw when more than one old descriptor or new series
        /// matches.
        /// </summary>
        internal override void UpdateNewSeriesAccordingToOldSeriesDescriptors(IEnumerable<ISeries> newSeries,
            IEnumerable<SeriesDescriptor> oldSeriesDescriptors)
        {
            // Transfer all XCorrelationSeries.
            foreach (var newXCorrelationSeries in newSeries.OfType<XChannelCorrelationSeries>())
            {
                var oldDescriptor =
                    oldSeriesDescriptors.SingleOrDefault((d) => d.DataIdentifier is YCorrelationSeriesDataIdentifier &&
                                                                d.DataIdentifier.ContainsData(
                                                                    newXCorrelationSeries.DataIdentifier,
                                                                    /*entityIndicesAreSameType*/true));

                if (oldDescriptor != null)
                {
                    newXCorrelationSeries.Color = oldDescriptor.Color;
                    // A new X channel series takes the colour of the old Y correlation descriptor
                    // covering its data and is placed at rank 0.
                    newXCorrelationSeries.Rank = 0;
                }
            }

            // Transfer all YChannelCorrelationSeries.
            foreach (var oldXCorrelationDescriptor in oldSeriesDescriptors.Where((d) =>
                         d.DataIdentifier is XCorrelationSeriesDataIdentifier))
            {
                // An old X channel's colour and rank move to the new Y channel series that
                // contains the same data.
                var newYCorrelationSeries = newSeries.OfType<YChannelCorrelationSeries>().SingleOrDefault(
                    (d) => d.DataIdentifier.ContainsData(oldXCorrelationDescriptor.DataIdentifier, true));

                if (newYCorrelationSeries != null)
                {
                    newYCorrelationSeries.Color = oldXCorrelationDescriptor.Color;

                    // Single throws unless exactly one old X descriptor matches the old X channel's
                    // id and the filters of the new Y series.
                    var xCorrelationDescriptor = oldSeriesDescriptors.Single((d) =>
                    {
                        var xCorrelationSeriesDataIdentifier = d.DataIdentifier as XCorrelationSeriesDataIdentifier;
                        return xCorrelationSeriesDataIdentifier != null
                               && xCorrelationSeriesDataIdentifier.Id == ((XCorrelationSeriesDataIdentifier)oldXCorrelationDescriptor.DataIdentifier).Id
                               && xCorrelationSeriesDataIdentifier.FiltersDescriptors.Equals(
                                   newYCorrelationSeries.DataIdentifier.FiltersDescriptors);
                    });

                    newYCorrelationSeries.Rank = xCorrelationDescriptor.Rank;
                }
            }

            // Transfer all YCorrelationSeries.
            foreach (var oldYCorrelationDescriptor in oldSeriesDescriptors.Where((d) =>
                         d.DataIdentifier is YCorrelationSeriesDataIdentifier))
            {
                // Y correlation series are matched by identifier equality, not by data
                // containment.
                var newYCorrelationSeries = newSeries.OfType<IDataSeries>().SingleOrDefault(
                    (s) => s.DataIdentifier is YCorrelationSeriesDataIdentifier &&
                            Equals(s.DataIdentifier, oldYCorrelationDescriptor.DataIdentifier));
                if (newYCorrelationSeries != null)
                {
                    newYCorrelationSeries.Color = oldYCorrelationDescriptor.Color;
                    newYCorrelationSeries.Rank = oldYCorrelationDescriptor.Rank;
                }
            }

            // Transfer all CorrelationSeries.
            foreach (var newCorrelationSeries in newSeries.OfType<IDataSeries>().Where((s) => s.DataIdentifier is CorrelationSeriesDataIdentifier))
            {
                // Dual-channel series keep the colour of an old correlation descriptor with the
                // same Y and filters; failing that, of an old data-entity descriptor whose id
                // equals the new Y id with equal filters.
                var oldDescriptor = oldSeriesDescriptors.SingleOrDefault(
                    (d) =>
                    {
                        var correlationSeriesDataIdentifier = d.DataIdentifier as CorrelationSeriesDataIdentifier;
                        return correlationSeriesDataIdentifier != null &&
                            correlationSeriesDataIdentifier.HasSameYAndFilterDescriptors((CorrelationSeriesDataIdentifier)newCorrelationSeries.DataIdentifier);
                    });

                if (oldDescriptor == null)
                {
                    oldDescriptor = oldSeriesDescriptors.SingleOrDefault(
                    (d) =>
                    {
                        var dataEntitySeriesDataIdentifier = d.DataIdentifier as DataEntitySeriesDataIdentifier;
                        return dataEntitySeriesDataIdentifier != null &&
                            dataEntitySeriesDataIdentifier.Id == ((CorrelationSeriesDataIdentifier)newCorrelationSeries.DataIdentifier).YId &&
                            dataEntitySeriesDataIdentifier.FiltersDescriptors.Equals(((CorrelationSeriesDataIdentifier)newCorrelationSeries.DataIdentifier).FiltersDescriptors);
                    });
                }

                if (oldDescriptor != null)
                {
                    newCorrelationSeries.Color = oldDescriptor.Color;
                }
            }

            // FirstOrDefault takes the first exactly matching old descriptor; UpdateFromDescriptor
            // is called with false for its second argument.
            foreach (var singleCorrelationSeries in newSeries.OfType<SingleChannelCorrelationSeries>())
            {
                var oldDescriptor = oldSeriesDescriptors.FirstOrDefault(
                    (d) => d.DataIdentifier.ContainsExactlySameData(singleCorrelationSeries.DataIdentifier,/*entityIndicesAreSameType*/false)
                    );
                if (oldDescriptor != null)
                {
                    singleCorrelationSeries.UpdateFromDescriptor(oldDescriptor, false);
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The base records the type first; then the cursor is removed or a single cursor is built.
        /// Other types only reach the base.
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
        }

        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
        {
            switch (displayMode)
            {
                case PlotDisplayMode.Overlaid:
                    return new CorrelationPlotAxisSystemManager(this);
                case PlotDisplayMode.Separated:
                    return new CorrelationAxisSystemManager(this);
                default:
                    // Any display mode other than Overlaid or Separated is rejected.
                    throw new NotSupportedException($"PlotDisplayMode={DisplayMode} is not supported.");
            }
        }

        /// <summary>
        /// The correlation manager may dictate a colour, for example to pair related series.
        /// Otherwise the original colours of all X channel series are added to the used set before
        /// the base picks, so a new series does not take an X channel's colour.
        /// </summary>
        protected override Color GetNextSeriesColor(IDataSeries series, IEnumerable<Color> usedColor)
        {
            Color color;
            if (!CorrelationSeriesManager.TryGetNextSeriesColor(series, out color))
            {
                var xChannelCorrelationSeriesList = CorrelationSeriesManager.XChannelCorrelationSeriesList;
                usedColor = usedColor.Union(xChannelCorrelationSeriesList.Select((s) => s.OriginalColor));
                color = base.GetNextSeriesColor(series, usedColor);
            }
            return color;
        }

        /// <summary>
        /// Incoming series are registered with CorrelationSeriesManager before they are part of
        /// Series; the base receives the current Series rather than the incoming list.
        /// </summary>
        protected override void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            base.HandleBeforeSeriesAdded(Series);

            foreach (var series in seriesList)
            {
                CorrelationSeriesManager.AddSeries(series);
            }
        }

        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesAdded(seriesList);

            // The first added series with an X correlation identifier becomes the X channel; later
            // X series in the same batch do not change it.
            var xChannelCorrelationSeries = seriesList.OfType<IDataSeries>().FirstOrDefault(
                (s) => s.DataIdentifier is XCorrelationSeriesDataIdentifier);
            if (xChannelCorrelationSeries != null)
            {
                XSeriesDataIdentifierId = ((XCorrelationSeriesDataIdentifier)((XChannelCorrelationSeries)xChannelCorrelationSeries).DataIdentifier).Id;
            }

            // Holds the cursor lock across the null check and the cursor creation, so the check
            // and the creation see the same cursor state.
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                if (DataCursor == null && !DataCursorType.Equals(DataCursorType.NoDataCursor))
                {
                    SetDataCursorType(DataCursorType);
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// The cursor is removed once one series or none remain, and the X channel id is cleared
        /// only when no series remain.
        /// </summary>
        protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesRemoved(seriesList);

            foreach (var series in seriesList)
            {
                CorrelationSeriesManager.RemoveSeries(series);
            }

            if (Series.Count <= 1)
            {
                RemoveDataCursor();
            }

            if (!Series.Any())
            {
                XSeriesDataIdentifierId = Guid.Empty;
            }
        }

        /// <summary>
        /// Unregisters from the manager while Series still lists every series about to be removed.
        /// </summary>
        protected override void HandleBeforeAllSeriesRemoved()
        {
            base.HandleBeforeAllSeriesRemoved();
            foreach (var series in Series)
            {
                CorrelationSeriesManager.RemoveSeries(series);
            }
        }

        protected override void HandleAllSeriesRemoved()
        {
            base.HandleAllSeriesRemoved();

            RemoveDataCursor();

            XSeriesDataIdentifierId = Guid.Empty;
        }
        /// <summary>
        /// The main X and Y groups use a custom auto-scale manager; the trend group does not.
        /// </summary>
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
        {
            return axisPositionGroup.Id == _cartesianXMainAxisId || axisPositionGroup.Id == _cartesianYMainAxisId;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The three trend axis dimensions are registered as base axes for zoom synchronisation.
        /// </summary>
        private void RegisterZoomSyncSeriesDimensionTypes()
        {
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Time, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.ElapsedTime, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.RotationSpeed, ZoomSyncAxisType.Base);
        }

        /// <summary>
        /// Main-X group: the main horizontal axis together with the vertical axis of the
        /// CorrelationX area. Main-Y group: the main vertical axis together with the vertical axis
        /// of the CorrelationY area. Trend group: the horizontal axes of both side areas. Members
        /// of a group share axes.
        /// </summary>
        private void InitializeAxisPositionGroups()
        {
            RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianXMainAxisId, new[]
            {
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.CorrelationMain),
                new AxisPosition(AxisId.CartesianY, SubAreaComponentType.CorrelationX),
            }, true, false));
            RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianYMainAxisId, new[]
            {
                new AxisPosition(AxisId.CartesianY, SubAreaComponentType.CorrelationMain),
                new AxisPosition(AxisId.CartesianY, SubAreaComponentType.CorrelationY),
            }, true, false));
            RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianXTrendsAxisId, new[]
            {
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.CorrelationX),
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.CorrelationY),
            }, false, true));
        }

        /// <summary>
        /// Does nothing if a single cursor already exists; the lock is released in finally and the
        /// change notifications are skipped. Otherwise any old cursor is removed and one is
        /// attached to the first dual-channel series that can show a cursor, else to the first
        /// visible one. If neither exists, DataCursor stays null but the change notifications still
        /// fire after the lock is released.
        /// </summary>
        private void InitializeSingleDataCursor()
        {
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                if (DataCursor is SingleDataCursor1Index)
                {
                    return;
                }

                NotifyBeforeDataCursorChanged();

                HandleBeforeDataCursorChanged();

                if (DataCursor != null)
                {
                    RemoveDataCursor();
                }

                var series = Series.OfType<DualChannelCorrelationSeries>().FirstOrDefault(CanShowDataCursorForSeries) ??
                            Series.OfType<DualChannelCorrelationSeries>().FirstOrDefault((s) => s.Visible);
                if (series != null)
                {
                    DataCursor = new SingleDataCursor1Index(this, series);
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
        /// Returns the value axis of a compatible type whose dimensions hold the given series,
        /// matched by id among series of the same type. SingleOrDefault throws if two axes qualify.
        /// </summary>
        private static ValueAxis GetValueAxis<TSeries>(IEnumerable<Axis> availableAxes, AxisType axisType, TSeries series) where TSeries : IDataSeries
        {
            return availableAxes.OfType<ValueAxis>().SingleOrDefault(
                (a) => a.Type.IsAssignableFrom(axisType) &&
                        a.Dimensions.Select((d) => d.AxisSystemData.Series).OfType<TSeries>().Select((s) => s.Id).Contains(series.Id));
        }

        private void NotifyTrendVisibleChanged()
        {
            TrendsVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// An equal value is a no-op. Otherwise the field is changed inside RebuildAxisSystems,
        /// then the CartesianX dimension change is notified and the error list is refreshed, if an
        /// error manager exists.
        /// </summary>
        private void SetTrendXDimensionType(SeriesDimensionType dimensionType)
        {
            if (dimensionType.Equals(_trendXDimensionType))
            {
                return;
            }

            RebuildAxisSystems(() => _trendXDimensionType = dimensionType);
            NotifySeriesDimensionTypeChanged(AxisId.CartesianX);

            ErrorManager?.RefreshErrorListAndNotify(true);
        }

        private void HandleApplySlowRollCompensationChanged()
        {
            // Walks every curve of every axis system of all elements; the foreach casts each
            // element to Curve.
            foreach (Curve curve in AllAxisSystemElements.SelectMany((e) => e.AxisSystems).SelectMany((a) => a.Curves))
            {
                curve.ApplySlowRollCompensation = _applySlowRollCompensation;
            }
        }

        /// <summary>
        /// Example: with the trend axis on ElapsedTime, disabling elapsed time resets it to Time,
        /// which rebuilds the axis systems; any other dimension is left unchanged.
        /// </summary>
        private void HandleElapsedTimeEnabledChanged()
        {
            if (!ElapsedTimeEnabled && TrendXDimensionType.Equals(SeriesDimensionType.ElapsedTime))
            {
                TrendXDimensionType = SeriesDimensionType.Time;
            }
        }

        private void NotifyApplySlowRollCompensationChanged()
        {
            ApplySlowRollCompensationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyElapsedTimeEnabledChanged()
        {
            ElapsedTimeEnabledChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
