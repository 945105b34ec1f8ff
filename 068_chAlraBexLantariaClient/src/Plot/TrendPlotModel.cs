/*
 * Holds the state of a trend plot that draws amplitude, phase, frequency and machine-state charts
 * against one shared X dimension (time, elapsed time or rotation speed), building on
 * Cartesian2DPlotModel. Visibility flags, the alarm-limit request, baseline mode and slow-roll
 * compensation live in fields. Their public setters wrap each real change in
 * NotifyModelChanging/NotifyModelChanged, push the value to the axis-system curves and raise a
 * matching event. ShowAlarmLimits has only a private setter and is recomputed from the try flag,
 * slow-roll compensation and baseline state whenever one of these changes. ReadXml and WriteXml
 * keep the same fields as attributes of one element, with the base model nested in a Base child. A
 * data cursor (none, single or dual) is created on the first series that can carry it and is
 * removed once no series remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Settings;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

// ReSharper disable EventExceptionNotDocumented
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    ///     Trend plot model
    /// </summary>
    public class TrendPlotModel : Cartesian2DPlotModel, IDataCursorOwner1BaseDimension, IAlarmLimitsPlotModel,
                                  IBaselinePlotModel, ISlowRollPlotModel,
                                  IPlotModelSpeedSmartLoaderCompatible
    {
        /// <summary>
        /// ReadXml and WriteXml both use these element and attribute names. A saved document whose
        /// names do not match is read without error, but the affected values keep their current
        /// field values.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "TrendPlotModel";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_AMPLITUDE_VISIBLE = "AmplitudeVisible";
        private const string XML_ATTRIBUTE_PHASE_VISIBLE = "PhaseVisible";
        private const string XML_ATTRIBUTE_FREQUENCY_VISIBLE = "FrequencyVisible";
        private const string XML_ATTRIBUTE_MACHINERY_CHART_VISIBLE = "MachineryChartVisible";
        private const string XML_ATTRIBUTE_TRY_SHOW_ALARM_LIMITS = "TryShowAlarmLimits";

        /// <summary>
        /// The previous baseline mode is also persisted, so PreviousBaselineMode survives a save
        /// and reload rather than being rebuilt from the current mode.
        /// </summary>
        private const string XML_ATTRIBUTE_BASELINE_MODE = "BaselineMode";
        private const string XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE = "PreviousBaselineMode";
        private const string XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION = "ApplySlowRollCompensation";

        // Overhead that is automatically added to the table size
        private const double PLOT_OVERHEAD = 500000;

        // Part of the queue size reserved for series
        private const double SERIES_RATIO = 0.7d;

        // Capacity of the data commands consumers queue
        private const int DATA_COMMAND_QUEUE_CAPACITY = 64;

        /// <summary>
        /// Backing flags for the four sub-charts. ReadXml and the second constructor assign them
        /// directly, which bypasses the setters, the change events and
        /// RefreshAxisSystemManagersSeries.
        /// </summary>
        private bool _amplitudeVisible;
        private bool _phaseVisible;
        private bool _frequencyVisible;
        private bool _machineStatesVisible;
        /// <summary>
        /// _tryShowAlarmLimits is the requested state and is persisted. _showAlarmLimits is derived
        /// from it by CanShowAlarmLimits and is not written to XML.
        /// </summary>
        private bool _tryShowAlarmLimits;
        private bool _showAlarmLimits;

        /// <summary>
        /// SupportsBaseline is computed by HandleSupportsBaselineChanged from
        /// SupportsAnalysisParameters and SplitModeDescriptor. When it is false, every curve
        /// receives BaselineMode.Off, whatever _baselineMode holds.
        /// </summary>
        private bool _supportsBaseline;
        private BaselineMode _baselineMode;
        private BaselineMode _previousBaselineMode;

        private bool _applySlowRollCompensation;

        #region events

        /// <summary>
        ///     Amplitude visibility changed
        /// </summary>
        public event EventHandler? AmplitudeVisibilityChanged;

        /// <summary>
        ///     Phase visibility changed
        /// </summary>
        public event EventHandler? PhaseVisibilityChanged;

        /// <summary>
        ///     Frequency visibility changed
        /// </summary>
        public event EventHandler? FrequencyVisibilityChanged;

        /// <summary>
        ///     Machinery chart visibility changed
        /// </summary>
        public event EventHandler? MachineryChartVisibilityChanged;

        /// <summary>
        ///     Baseline supported changed
        /// </summary>
        public event EventHandler? SupportsBaselineChanged;

        /// <summary>
        ///     Baseline mode changed
        /// </summary>
        public event EventHandler? BaselineModeChanged;

        /// <summary>
        /// Apply slow roll compensation has changed
        /// </summary>
        public event EventHandler? ApplySlowRollCompensationChanged;

        /// <summary>
        ///     Show/hide alarm limits changed
        /// </summary>
        public event EventHandler<IAlarmLimitsPlotModel, EventArgs>? ShowAlarmLimitsChanged;

        #endregion

        #region overridden abstract plot model properties

        /// <summary>
        ///     Supports getting a snapshot copy of the data series.
        ///     Returns true, because smart data loading is supported.
        /// </summary>
        protected override bool SupportDataCursorSmartLoading => true;

        /// <summary>
        ///     Xml element plot model name
        /// </summary>
        protected virtual string XmlElementPlotModelName => XML_ELEMENT_PLOT_MODEL;

        /// <summary>
        ///     Fraction of the performance queue to be allocated for series.
        /// </summary>
        protected override double SeriesRatio => SERIES_RATIO;

        /// <summary>
        ///     Specifies the dimension type used to define the default synchronization for the base axis
        /// </summary>
        public override SeriesDimensionType CursorSyncSeriesDimensionType => SeriesDimensionType.Time;

        /// <summary>
        ///     Gets the overhead added to the table size
        /// </summary>
        public override double PerformancePlotOverhead => PLOT_OVERHEAD;

        /// <summary>
        /// Get the plot model base <see cref="SeriesDimensionType"/>.
        /// </summary>
        public override SeriesDimensionType BaseDimensionType => XDimensionType;

        /// <summary>
        ///     Gets all supported data cursor types.
        /// </summary>
        public override IEnumerable<DataCursorType> SupportedDataCursorTypes =>
            new[]
            {
                DataCursorType.NoDataCursor,
                DataCursorType.SingleDataCursor,
                DataCursorType.DualDataCursor
            };

        /// <summary>
        ///     Gets the document model plot type
        /// </summary>
        public override IDocumentType Type => StandardDocumentTypeProvider.TrendPlotType;

        #endregion

        #region public properties

        /// <summary>
        /// Amplitude visible
        /// </summary>
        public bool AmplitudeVisible
        {
            // The four visibility setters share one pattern. An unchanged value returns early.
            // Otherwise the model-changing notice comes before the write, the axis-system series
            // are refreshed so the charts match the new flag, and the specific event is raised
            // before the general model-changed notice.
            get => _amplitudeVisible;
            set
            {
                if (value == _amplitudeVisible)
                {
                    return;
                }
                NotifyModelChanging();
                _amplitudeVisible = value;
                RefreshAxisSystemManagersSeries();
                NotifyAmplitudeVisibilityChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Phase visible
        /// </summary>
        public bool PhaseVisible
        {
            // Same change sequence as AmplitudeVisible. TryGetChartPositionIndex reads this flag,
            // so toggling it shifts the index of every chart placed after the phase chart.
            get => _phaseVisible;
            set
            {
                if (value == _phaseVisible)
                {
                    return;
                }
                NotifyModelChanging();
                _phaseVisible = value;
                RefreshAxisSystemManagersSeries();
                NotifyPhaseVisibilityChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Frequency visible
        /// </summary>
        public bool FrequencyVisible
        {
            // Same change sequence as AmplitudeVisible. The frequency chart is checked last in
            // TryGetChartPositionIndex, so its visibility changes no other chart's index.
            get => _frequencyVisible;
            set
            {
                if (value == _frequencyVisible)
                {
                    return;
                }
                NotifyModelChanging();
                _frequencyVisible = value;
                RefreshAxisSystemManagersSeries();
                NotifyFrequencyVisibilityChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Machine states visible
        /// </summary>
        public bool MachineStatesVisible
        {
            // Machine states come first in TryGetChartPositionIndex. Showing them moves every
            // other visible chart one index further.
            get => _machineStatesVisible;
            set
            {
                if (value == _machineStatesVisible)
                {
                    return;
                }
                NotifyModelChanging();
                _machineStatesVisible = value;
                RefreshAxisSystemManagersSeries();
                NotifyMachineryChartVisibilityChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Try to show alarm limits
        /// </summary>
        public bool TryShowAlarmLimits
        {
            // Only the requested flag is stored here. The model-changing and model-changed notices
            // come from ShowAlarmLimits, and only when the effective visibility actually changes.
            get => _tryShowAlarmLimits;
            set
            {
                if (_tryShowAlarmLimits == value)
                {
                    return;
                }
                _tryShowAlarmLimits = value;
                // For example, with slow-roll compensation on, setting this to true leaves
                // ShowAlarmLimits false and raises no event.
                ShowAlarmLimits = CanShowAlarmLimits();
            }
        }

        /// <summary>
        /// Is alarm limits visible
        /// </summary>
        public bool ShowAlarmLimits
        {
            // Only the class itself assigns this, always with the result of CanShowAlarmLimits.
            // ShowAlarmLimitsChanged fires just when the computed value flips.
            get => _showAlarmLimits;
            private set
            {
                if (_showAlarmLimits == value)
                {
                    return;
                }
                NotifyModelChanging();
                _showAlarmLimits = value;
                NotifyShowAlarmLimitsChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Has amplitude
        /// </summary>
        public bool HasAmplitude => DataSeries.Any(s => s.Dimensions.Any(d => d.DimensionType.Equals(SeriesDimensionType.Amplitude)));

        /// <summary>
        /// Has phase
        /// </summary>
        public bool HasPhase => DataSeries.Any(s => s.Dimensions.Any(d => d.DimensionType.Equals(SeriesDimensionType.Phase)));

        /// <summary> 
        /// Has frequency
        /// </summary>  
        public bool HasFrequency => DataSeries.Any(s => s.Dimensions.Any(d => d.DimensionType.Equals(SeriesDimensionType.Frequency)));

        /// <summary>
        /// Baseline availability
        /// </summary>
        public bool SupportsBaseline
        {
            // The private setter reacts only to a real change. It first re-applies the baseline to
            // the curves and recomputes alarm-limit visibility, then raises
            // SupportsBaselineChanged.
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
        /// Baseline mode
        /// </summary>
        public override BaselineMode BaselineMode
        {
            // The previous mode is recorded only on a real change, so setting the same mode twice
            // leaves PreviousBaselineMode as it was.
            get => _baselineMode;
            set
            {
                if (value.Equals(_baselineMode))
                {
                    return;
                }
                NotifyModelChanging();
                // Baseline mode changed: record previous baseline mode
                _previousBaselineMode = _baselineMode;
                _baselineMode = value;
                // Curves are updated before BaselineModeChanged is raised, so handlers see curves
                // that already carry the new mode (or Off if baseline is unsupported).
                HandleBaselineSettingsChanged();
                NotifyBaselineModeChanged();
                NotifyModelChanged();
                // Runs after the model-changed notice because the baseline mode is one of the
                // smart loader's constraints.
                HandleZoomSmartLoaderConstraintsChanged();
            }
        }

        /// <summary>The baseline mode of the last change</summary>
        public BaselineMode PreviousBaselineMode => _previousBaselineMode;

        /// <summary>
        /// The slow roll compensation value.
        /// </summary>
        public override bool ApplySlowRollCompensation
        {
            // Mirrors the BaselineMode setter: curves are updated and alarm limits recomputed
            // before the event, then the smart-loader constraints are re-evaluated.
            get => _applySlowRollCompensation;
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
                HandleZoomSmartLoaderConstraintsChanged();
            }
        }
        #endregion

        #region overridden abstract plot model events

        /// <summary>
        /// Creates the <see cref="IPlotModelErrorManager"/> for this <see cref="IPlotModel"/>.
        /// </summary>
        /// <returns>The <see cref="IPlotModelErrorManager"/>.</returns>
        public override IPlotModelErrorManager CreateErrorManager()
        {
            // The error manager receives this model so that it can inspect the model's state.
            return new TrendPlotModelErrorManager(this);
        }

        #endregion

        #region overridden virtual plot model properties

        /// <summary>
        ///     Data category for this plot type
        /// </summary>
        public override DataCategory DataCategory => DataCategory.SinglePoint;

        #endregion Overridden virtual plot model properties

        #region IPlotModelSpeedSmartLoaderCompatible Implementation

        /// <summary>
        ///     True whenever a smart data loader based on speed-sets is required, like in case of trend plots.
        /// </summary>
        public bool IsSpeedSmartLoaderRequired => Equals(BaseDimensionType, SeriesDimensionType.RotationSpeed);

        #endregion

        #region Cartesian ids

        /// <summary>
        /// The parameterless constructor keeps these initializer ids. The (name, baseDimensionType)
        /// constructor overwrites all five, which a constructor may do with readonly fields. The
        /// ids identify the axis position groups registered in InitializeAxisPositionGroups and are
        /// compared in HasCustomAutoScaleManager.
        /// </summary>
        private readonly Guid _cartesianXAxisId = new Guid(@"DF4D1F1C-7E23-4002-ADFE-B25FFA471B42");
        private readonly Guid _cartesianYAmplitudeAxisId = new Guid(@"506ECAA4-B5FC-47e5-B130-F686C5325484");

        private readonly Guid _cartesianYPhaseAxisId = new Guid(@"06FFBA2D-F930-410a-9D66-7B643EF3A376");
        private readonly Guid _cartesianYFrequencyAxisId = new Guid(@"16A0CC67-88F2-4b0a-A51D-13DCB6C59D04");
        private readonly Guid _cartesianYMachineAxisId = new Guid(@"1FD50719-D19B-468b-965A-5725B8823713");

        #endregion

        #region Constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        public TrendPlotModel()
            : base(Resources.DocumentType_TrendPlot, DATA_COMMAND_QUEUE_CAPACITY)
        {
            // Unlike the other constructor, this one neither calls Initialize nor loads the
            // visibility flags from settings, so every flag starts as false. ReadXml calls
            // Initialize at its end.
            RegisterZoomSyncSeriesDimensionTypes();
            RegisterErrorManagerEvents();
            InitializeAxisPositionGroups();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The display title.</param>
        /// <param name="baseDimensionType">The plot <see cref="SeriesDimensionType"/> base type.
        /// </param> 
        public TrendPlotModel(string name, SeriesDimensionType baseDimensionType)
            : base(name, DATA_COMMAND_QUEUE_CAPACITY, baseDimensionType)
        {
            // These five ids replace the field-initializer values, so models built with this
            // constructor register their axis groups under different ids from models built with
            // the parameterless one.
            _cartesianXAxisId = new Guid(@"F6FD4A22-1522-4475-9317-BF91F0A7E119");
            _cartesianYAmplitudeAxisId = new Guid(@"6D2157EC-C4E9-4395-91F7-35CA1928F7C9");
            _cartesianYPhaseAxisId = new Guid(@"5E595B89-B33E-42A3-9DA0-6ABC9DD655F0");
            _cartesianYFrequencyAxisId = new Guid(@"CC27AF36-9FFA-4EE7-8DF7-A056ABE388BD");
            _cartesianYMachineAxisId = new Guid(@"F1A3283B-A668-45F9-AC3A-02CDA24BD662");

            // The axis groups must be registered before Initialize so the base initialization can
            // find them.
            RegisterZoomSyncSeriesDimensionTypes();
            InitializeAxisPositionGroups();
            Initialize();

            // Defaults are written straight into the fields after Initialize, so no visibility
            // events are raised and no series refresh happens here.
            _amplitudeVisible = LantariaSingletonSettingsBase<TrendPlotSettings>.Instance.DisplayAmplitude;
            _phaseVisible = LantariaSingletonSettingsBase<TrendPlotSettings>.Instance.DisplayPhase;
            _frequencyVisible = LantariaSingletonSettingsBase<TrendPlotSettings>.Instance.DisplayFrequency;
            _machineStatesVisible = LantariaSingletonSettingsBase<TrendPlotSettings>.Instance.DisplayMachineStates;
            _tryShowAlarmLimits = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.DisplayAlarmLimits;

            // DisplayMainCursor only chooses between a single cursor and none; a dual cursor is
            // never the default.
            DataCursorType = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.DisplayMainCursor
                ? DataCursorType.SingleDataCursor
                : DataCursorType.NoDataCursor;
            // Unlike the flags above, these two values go through their setters. If a value
            // differs from the field default, curves are updated, events fire and the smart-loader
            // constraints are re-evaluated.
            BaselineMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.BaselineMode;
            ApplySlowRollCompensation = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.ApplySlowRollCompensation;
            RegisterErrorManagerEvents();

            // Required because _tryShowAlarmLimits was set directly above, and because the
            // baseline and slow-roll setters may not have run if their values matched the
            // defaults.
            ShowAlarmLimits = CanShowAlarmLimits();
        }

        #endregion

        #region Public interface

        /// <summary>
        /// Gets all <see cref="ISeriesDimensionRange"/>s sharing the same dimensions associated with this <see cref="IPlotModel"/>.
        /// </summary>
        /// <param name="includeHiddenChartDimensions">Include in <see cref="ISeriesDimensionRange"/> search which are hidden.</param>
        /// <returns>
        /// A collection of all <see cref="ISeriesDimensionRange"/>s sharing the same dimensions associated with this <see cref="IPlotModel"/>.
        /// </returns>
        public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
        {
            // Returns at most one range, for the shared X axis. The list stays empty when the
            // shared axis is not of the expected type.
            var result = new List<ISeriesDimensionRange>();
            // A Time dimension is drawn on a TimeAxis. ElapsedTime and RotationSpeed are drawn on
            // a ValueAxis, and the lookup uses the matching axis type.
            if (Equals(XDimensionType, SeriesDimensionType.Time))
            {
                if (GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.TrendAmplitude, AxisType.TimeAxis) is
                    TimeAxis timeAxis)
                {
                    result.Add(GetDimensionRange(timeAxis, XDimensionType));
                }
            }
            else
            {
                if (GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.TrendAmplitude, AxisType.ValueAxis) is
                    ValueAxis valueAxis)
                {
                    result.Add(GetDimensionRange(valueAxis, XDimensionType));
                }
            }
            return result;
        }

        /// <summary>
        ///     Predicate that indicates if the plot can visualize values of the types contained in the
        ///     specified <see cref="ISeries" />.
        /// </summary>
        /// <param name="series">
        ///     The <see cref="ISeries" />.
        /// </param>
        /// <returns>
        ///     True if the specified <paramref name="series" /> is supported, otherwise false.
        /// </returns>
        public override bool IsSeriesSupported(ISeries series)
        {
            // Accepts static data series, machinery series and state series; any other series type
            // is refused.
            return series is IStaticDataSeries || series is IMachinerySeries || series is StateSeries;
        }

        /// <summary>
        ///     Predicate that indicates if the <see cref="IPlotModel" /> can visualize values of the supplied <see cref="DataType" />.
        /// </summary>
        /// <param name="dataType">
        ///     The <see cref="DataType" />.
        /// </param>
        /// <returns>
        ///     True if the specified <paramref name="dataType" /> is supported, otherwise false.
        /// </returns>
        public override bool IsDataTypeSupported(DataType dataType)
        {
            // Five data types are accepted here: Scalar, FrequencyLine, Vector, Phasor and State.
            return dataType == DataType.Scalar || dataType == DataType.FrequencyLine || dataType == DataType.Vector ||
                   dataType == DataType.Phasor || dataType == DataType.State;
        }

        /// <summary>
        ///     Gets the configurable <see cref="SeriesDimensionType" /> for the specified axis.
        /// </summary>
        /// <param name="axisId">
        ///     <see cref="AxisId" /> indicating the axis.
        /// </param>
        /// <param name="subAreaComponentType">
        /// <see cref="SubAreaComponentType"/> indicating the chart.
        /// </param>
        /// <returns>
        ///     The configurable <see cref="SeriesDimensionType" /> for the specified axis.
        /// </returns>
        public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
        {
            // Axis must be CartesianX
            if (axisId != AxisId.CartesianX)
            {
                // Only the shared X axis has a configurable dimension. Y axes are fixed per chart,
                // and subAreaComponentType is not consulted.
                throw new NotSupportedException($"Axis '{axisId}' not supported");
            }
            // The same value applies to whichever chart the X position belongs to, because all
            // four charts share one X axis group.
            return XDimensionType;
        }

        /// <summary>
        ///     Gets all supported <see cref="SeriesDimensionType" /> values for the specified axis.
        /// </summary>
        /// <param name="axisPositionGroup">The <see cref="AxisPositionGroup"/> indicating the axis.</param>
        /// <returns>
        ///     All <see cref="SeriesDimensionType" /> values for the specified axis.
        /// </returns>
        public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(
            AxisPositionGroup axisPositionGroup)
        {
            // Membership is tested with new AxisPosition values, which relies on AxisPosition
            // comparing by value. The X group is recognised by its amplitude-chart position.
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.TrendAmplitude)))
            {
                // Time is always offered and RotationSpeed is always last. ElapsedTime sits
                // between them only when ElapsedTimeEnabled is true, giving either [Time,
                // RotationSpeed] or [Time, ElapsedTime, RotationSpeed].
                var result = new List<SeriesDimensionType> { SeriesDimensionType.Time };
                if (ElapsedTimeEnabled)
                {
                    result.Add(SeriesDimensionType.ElapsedTime);
                }
                result.Add(SeriesDimensionType.RotationSpeed);
                return result;
            }
            if(axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendAmplitude)))
            {
                return new[] { SeriesDimensionType.Amplitude};
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendPhase)))
            {
                return new[] { SeriesDimensionType.Phase };
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendFrequency)))
            {
                return new[] { SeriesDimensionType.Frequency
            };
            }
            // Any other group, including the machine-state Y axis, falls back to Amplitude.
            return new[] { SeriesDimensionType.Amplitude };
        }

        /// <summary>
        /// <see cref="Axis"/> default settings.
        /// </summary>
        /// <param name="axis">The <see cref="Axis"/> to apply the default settings.</param>
        public override void ApplyDefaultAxisSettings(Axis axis)
        {
            // Default values if not specialized in code below
            axis.MinMaxLinked = true;
            // Axes that are not ValueAxis, such as a TimeAxis, go to the final else branch and get
            // Auto scaling at both ends.
            if (axis is ValueAxis valueAxis )
            {
                // The phase axis always uses full display range, ignoring the configured
                // AxisRangeScaleMode. ValueMode is 1 when QuantityAsFdr is set and 0 otherwise.
                if (valueAxis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendPhase )))
                {
                    valueAxis.MinScaleMode = ScaleMode.FullDisplayRange;
                    valueAxis.MaxScaleMode = ScaleMode.FullDisplayRange;
                    valueAxis.ValueMode = (ValueMode) (LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? 1 : 0);
                }
                else if (valueAxis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendAmplitude)))
                {
                    // Amplitude takes its scale mode and ValueMode from the general plot settings.
                    valueAxis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                    valueAxis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                    valueAxis.ValueMode = (ValueMode) (LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? 1 : 0);
                }
                else if (valueAxis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY,  SubAreaComponentType.TrendFrequency)))
                {
                    // Frequency uses the same settings as amplitude and also takes its curve
                    // format from the trend plot settings.
                    valueAxis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                    valueAxis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                    valueAxis.ValueMode = (ValueMode) (LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? 1 : 0);
                    valueAxis.CurveFormat = LantariaSingletonSettingsBase<TrendPlotSettings>.Instance.CurveFrequencyFormat;
                }
                else
                {
                    // Remaining value axes, such as the machine Y axis or a value-based X axis,
                    // follow the configured mode. The exception is a configured FullDisplayRange
                    // on a group whose AllowFdr is false, which falls back to Auto.
                    if (!valueAxis.AxisPositionGroup.AllowFdr && LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode ==ScaleMode.FullDisplayRange)
                    {
                        // Axis does not support FDR, FDR is ignored.
                        valueAxis.MinScaleMode = ScaleMode.Auto;
                        valueAxis.MaxScaleMode = ScaleMode.Auto;
                    }
                    else
                    {
                        // Reached when the group allows FDR or when the configured mode is not
                        // FullDisplayRange.
                        valueAxis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                        valueAxis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;

                    }
                }
            }
            else
            {
                // Other axes: override defaults
                axis.MinScaleMode = ScaleMode.Auto;
                // These overrides replace only the scale modes; MinMaxLinked stays true as set
                // above.
                axis.MaxScaleMode = ScaleMode.Auto;
            }
        }

        /// <summary>
        /// Try to get chart position index for the requested <see cref="SeriesDimensionType"/>.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension type.</param>
        /// <param name="chartPositionIndex">The chart position index.</param>
        /// <returns>True if a chart position index for the requested  <paramref name="seriesDimensionType"/> could be found.</returns>
        public override bool TryGetChartPositionIndex(SeriesDimensionType seriesDimensionType, out int chartPositionIndex)
        {
            // Walks the visible charts in display order and counts each visible one that does not
            // match. Machine states come first. Amplitude then phase under the European
            // convention, phase then amplitude otherwise, with frequency last.
            chartPositionIndex = 0;

            // Example: machine states and all three value charts visible, European convention,
            // Frequency requested. Machine adds 1, amplitude adds 1, phase adds 1, and frequency
            // matches at index 3.
            if (MachineStatesVisible)
            {
                if (Equals(seriesDimensionType, SeriesDimensionType.Machine))
                {
                    return true;
                }
                ++chartPositionIndex;
            }

            // Example under a non-European convention with machine states hidden and phase and
            // amplitude visible: an Amplitude request passes phase (index becomes 1) and returns
            // 1.
            if (PlotLayoutConvention.DefaultConvention == PlotLayoutConventions.European)
            {
                if (AmplitudeVisible)
                {
                    if (Equals(seriesDimensionType, SeriesDimensionType.Amplitude))
                    {
                        return true;
                    }
                    ++chartPositionIndex;
                }
                if (PhaseVisible)
                {
                    if (Equals(seriesDimensionType, SeriesDimensionType.Phase))
                    {
                        return true;
                    }
                    ++chartPositionIndex;
                }
            }
            else
            {
                if (PhaseVisible)
                {
                    if (Equals(seriesDimensionType, SeriesDimensionType.Phase))
                    {
                        return true;
                    }
                    ++chartPositionIndex;
                }
                if (AmplitudeVisible)
                {
                    if (Equals(seriesDimensionType, SeriesDimensionType.Amplitude))
                    {
                        return true;
                    }
                    ++chartPositionIndex;
                }
            }
            if (FrequencyVisible)
            {
                if (Equals(seriesDimensionType, SeriesDimensionType.Frequency)) {
                    return true;
                }
            }
            // Reached when the requested type has no visible chart, for instance Phase while
            // PhaseVisible is false. The out value is reset to -1 rather than left at the partial
            // count.
            chartPositionIndex = -1;
            return false;
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        ///     Read Xml
        /// </summary>
        /// <param name="reader">
        ///     <see cref="XmlReader" />
        /// </param>
        public override void ReadXml(XmlReader reader)
        {
            // A do-while loop, so the node the reader is positioned on when the call starts is
            // examined before the first Read. This matters when the reader already sits on the
            // plot model element.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // XmlElementPlotModelName is virtual, so a derived model can read its own
                    // element name with this same logic.
                    if (reader.LocalName.Equals(XmlElementPlotModelName))
                    {
                        // Each attribute is optional. A missing or empty attribute keeps the
                        // current field value. bool.Parse accepts the "True"/"False" text written
                        // by WriteXml and throws FormatException on anything else.
                        var attr = reader.GetAttribute(XML_ATTRIBUTE_AMPLITUDE_VISIBLE);
                        if (!string.IsNullOrEmpty(attr))
                        {
                            _amplitudeVisible = bool.Parse(attr);
                        }

                        attr = reader.GetAttribute(XML_ATTRIBUTE_PHASE_VISIBLE);
                        if (!string.IsNullOrEmpty(attr))
                        {
                            _phaseVisible = bool.Parse(attr);
                        }

                        attr = reader.GetAttribute(XML_ATTRIBUTE_FREQUENCY_VISIBLE);
                        if (!string.IsNullOrEmpty(attr))
                        {
                            _frequencyVisible = bool.Parse(attr);
                        }

                        attr = reader.GetAttribute(XML_ATTRIBUTE_MACHINERY_CHART_VISIBLE);
                        if (!string.IsNullOrEmpty(attr))
                        {
                            _machineStatesVisible = bool.Parse(attr);
                        }

                        attr = reader.GetAttribute(XML_ATTRIBUTE_TRY_SHOW_ALARM_LIMITS);
                        if (!string.IsNullOrEmpty(attr))
                        {
                            _tryShowAlarmLimits = bool.Parse(attr);
                        }

                        attr = reader.GetAttribute(XML_ATTRIBUTE_BASELINE_MODE);
                        if (!string.IsNullOrEmpty(attr))
                        {
                            // Enum.Parse expects the enum member name as written by ToString in
                            // WriteXml, and throws ArgumentException for an unknown name.
                            _baselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), attr);
                        }

                        attr = reader.GetAttribute(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE);
                        if (!string.IsNullOrEmpty(attr))
                        {
                            _previousBaselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), attr);
                        }

                        attr = reader.GetAttribute(XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION);
                        if (!string.IsNullOrEmpty(attr))
                        {
                            _applySlowRollCompensation = bool.Parse(attr);
                        }
                    }
                    else if(reader.LocalName.Equals(XML_ELEMENT_BASE))
                    {
                        // ReadSubtree confines base.ReadXml to the Base element. Once the subtree
                        // reader is disposed, the outer reader sits on the end of Base and the
                        // loop continues from there.
                        using (var xmlReader = reader.ReadSubtree())
                        {
                            // The first Read moves the fresh subtree reader onto the Base element
                            // itself. The second moves it to Base's first child, the element
                            // written by base.WriteXml.
                            xmlReader.Read();
                            xmlReader.Read();

                            base.ReadXml(xmlReader);
                        }
                    }
                }
            } while (reader.Read());
            // The fields above were assigned without their setters, so alarm-limit visibility is
            // recomputed once after all values are known. This goes through the setter and may
            // raise ShowAlarmLimitsChanged.
            ShowAlarmLimits = CanShowAlarmLimits();
            // Initialize runs after both this model's attributes and the base model have been
            // read.
            Initialize();
        }

        /// <summary>
        ///     Write Xml
        /// </summary>
        /// <param name="writer">
        ///     <see cref="XmlWriter" />
        /// </param>
        public override void WriteXml(XmlWriter writer)
        {
            // Attribute values come from ToString, which gives "True"/"False" for bools and member
            // names for BaselineMode, matching what ReadXml parses.
            writer.WriteStartElement(XmlElementPlotModelName);
            writer.WriteAttributeString(XML_ATTRIBUTE_AMPLITUDE_VISIBLE, _amplitudeVisible.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_PHASE_VISIBLE, _phaseVisible.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_FREQUENCY_VISIBLE, _frequencyVisible.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_MACHINERY_CHART_VISIBLE, _machineStatesVisible.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_TRY_SHOW_ALARM_LIMITS, _tryShowAlarmLimits.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_BASELINE_MODE, _baselineMode.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE, _previousBaselineMode.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION, _applySlowRollCompensation.ToString());

            // The base model is wrapped in its own Base element. ReadXml finds that element by
            // name and hands it to base.ReadXml through a subtree reader.
            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Initialize.
        /// </summary>
        protected sealed override void Initialize()
        {
            // Sealed so that derived models cannot override this method, which the constructor and
            // ReadXml both call.
            base.Initialize();
        }

        /// <summary>
        /// Creates an <see cref="IAxisSystemManager"/> for the specified display mode.
        /// </summary>
        /// <param name="displayMode">The plot display mode.</param>
        /// <returns>An <see cref="IAxisSystemManager"/> for the specified display mode.</returns>
        /// <exception cref="NotSupportedException">For unsupported display mode.</exception>
        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
        {
            // Maps each of the two supported display modes to one axis-system manager type. Any
            // other value throws NotSupportedException.
            switch (displayMode)
            {
                case PlotDisplayMode.Overlaid:
                    return new TrendPlotSeparatedAxisSystemManager(this);
                case PlotDisplayMode.Separated:
                    return new TrendPlotOverlaidAxisSystemManager(this);
                default:
                    throw new NotSupportedException($"Unsupported display mode: {DisplayMode}");
            }
        }

        /// <summary>
        /// Handles <see cref="ISeries"/> being added.
        /// </summary>
        /// <param name="seriesList">List of <see cref="ISeries"/> that were added.</param>
        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Series registration is left to the base class first; the steps below rely on the
            // updated series collection.
            base.HandleSeriesAdded(seriesList);

            // Request modifications on all series
            HandleSeriesModificationsRequired(Array.Empty<SeriesDescriptor>());

            // An upgradeable read lock lets SetDataCursorType take the same lock again inside
            // InitializeSingleDataCursor or InitializeDualDataCursor while this check runs.
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                // Creates the cursor lazily: a cursor type chosen while there were no series left
                // DataCursor null, and the first added series now allows the cursor to be built.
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

        /// <inheritdoc />
        protected override void HandleSplitModeDescriptorChanged()
        {
            // A new split mode descriptor may change whether baselines are allowed, so
            // SupportsBaseline is recomputed.
            HandleSupportsBaselineChanged();
        }

        /// <inheritdoc />
        protected override void HandleSupportAnalysisParametersChanged()
        {
            // SupportsAnalysisParameters is the other input of SupportsBaseline, so it is
            // recomputed here as well.
            HandleSupportsBaselineChanged();
        }

        /// <summary>
        /// Handles <see cref="ISeries"/> being removed.
        /// </summary>
        /// <param name="seriesList">List of <see cref="ISeries"/> that are subject to removal.</param>
        protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesRemoved(seriesList);
            // The cursor is removed only when the last series is gone; removing some series keeps
            // it.
            if (Series.Count == 0)
            {
                RemoveDataCursor();
            }
        }

        /// <summary>
        /// Handles the situation of being left with no <see cref="ISeries"/> left.
        /// </summary>
        protected override void HandleAllSeriesRemoved()
        {
            base.HandleAllSeriesRemoved();
            // Same cleanup as removing the last series, for the path where everything is cleared
            // at once.
            RemoveDataCursor();
        }

        /// <summary>
        ///     Changes the data cursor type
        /// </summary>
        /// <param name="dataCursorType">
        ///     The <see cref="DataCursorType" />.
        /// </param>
        protected override void SetDataCursorType(DataCursorType dataCursorType)
        {
            // The base class records the new type first. This class then builds or removes the
            // matching cursor object.
            base.SetDataCursorType(dataCursorType);

            // Any type other than the three supported ones leaves the current cursor unchanged.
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
        /// Determine if this plot model has a Custom AutoScaleManager for the specified <see cref="AxisPositionGroup"/>.
        /// </summary>
        /// <param name="axisPositionGroup">The axis.</param>
        /// <returns>True if there is a custom AutoScaleManager for the specified axis.</returns>
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
        {
            // The amplitude, frequency and phase Y groups get custom autoscaling. The machine Y
            // group and the shared X group use the default.
            return (axisPositionGroup.Id == _cartesianYAmplitudeAxisId || axisPositionGroup.Id == _cartesianYFrequencyAxisId || axisPositionGroup.Id == _cartesianYPhaseAxisId) ;
        }

        #endregion

        #region Private methods

        private void RegisterZoomSyncSeriesDimensionTypes()
        {
            // Time, ElapsedTime and RotationSpeed are the dimensions GetAllDimensionTypesForAxis
            // offers for X. Registering all three as base keeps zoom synchronisation working
            // whichever one is selected.
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Time, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.ElapsedTime, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.RotationSpeed, ZoomSyncAxisType.Base);
        }

        private void InitializeAxisPositionGroups()
        {
            // One X group covers the X position of all four charts, so they share one X axis,
            // which GetSharedAxis and GetDimensionRanges depend on.
            RegisterAxisPositionGroup(new AxisPositionGroup(
                _cartesianXAxisId,
                new[] { new AxisPosition(AxisId.CartesianX, SubAreaComponentType.TrendAmplitude),
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.TrendPhase),
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.TrendFrequency),
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.TrendMachine) },
                false, 
                true));

            // Each Y group holds a single chart's Y position, so every chart scales its Y axis on
            // its own.
            RegisterAxisPositionGroup(new AxisPositionGroup(
                _cartesianYAmplitudeAxisId,
                new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendAmplitude) },
                true, false));

            RegisterAxisPositionGroup(new AxisPositionGroup(
                _cartesianYPhaseAxisId,
                new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendPhase) },
                true, false));

            RegisterAxisPositionGroup(new AxisPositionGroup(
                _cartesianYFrequencyAxisId,
                new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendFrequency) },
                true, false));

            RegisterAxisPositionGroup(new AxisPositionGroup(
                _cartesianYMachineAxisId,
                new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.TrendMachine) },
                true, false));
        }

        /// <summary>
        /// If a single cursor already exists, the method returns while still holding the lock.
        /// finally releases the lock, and no change notifications are raised.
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

                // Listeners are told before the old cursor is removed, so they can detach from it
                // while it still exists.
                NotifyBeforeDataCursorChanged();
                HandleBeforeDataCursorChanged();

                if (DataCursor != null)
                {
                    RemoveDataCursor();
                }

                // Prefers the first series that CanShowDataCursorForSeries accepts, then falls
                // back to the first visible series. With no candidate no cursor is created, but
                // the change notifications below still fire.
                var owner = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries) ??
                            Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);
                if (owner != null)
                {
                    DataCursor = new SingleDataCursor1Index(this, owner);
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            // Notifications run after the lock is released, so handlers can take the cursor lock
            // themselves.
            HandleDataCursorChanged();
            NotifyDataCursorChanged();
        }

        /// <summary>
        /// Mirrors InitializeSingleDataCursor but creates a DualDataCursor1Index. An existing
        /// single cursor is removed and replaced.
        /// </summary>
        private void InitializeDualDataCursor()
        {
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                if (DataCursor is DualDataCursor1Index)
                {
                    return;
                }

                NotifyBeforeDataCursorChanged();
                HandleBeforeDataCursorChanged();

                // don't notify here DataCursorChanged().
                if (DataCursor != null)
                {
                    RemoveDataCursor();
                }

                // Uses the same owner selection as the single cursor, so switching between single
                // and dual normally keeps the cursor on the same series.
                var owner = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries) ??
                            Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);
                if (owner != null)
                {
                    DataCursor = new DualDataCursor1Index(this, owner);
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            // As with the single cursor, listeners hear about the change only after the lock is
            // released.
            HandleDataCursorChanged();
            NotifyDataCursorChanged();
        }

        private bool CanShowAlarmLimits()
        {
            // Limits show only when requested, with slow-roll compensation off, and not while
            // deviation baseline is active. Example: requested, compensation off, BaselineMode
            // Deviation and SupportsBaseline true gives false. The same case with SupportsBaseline
            // false gives true, because the curves then run with baseline Off.
            return _tryShowAlarmLimits && !ApplySlowRollCompensation &&
                   (BaselineMode != BaselineMode.Deviation || !SupportsBaseline);
        }

        private void HandleSupportsBaselineChanged()
        {
            // A missing split mode descriptor places no restriction. With analysis parameters
            // unsupported, baseline stays unsupported whatever the descriptor says.
            SupportsBaseline = SupportsAnalysisParameters &&
                               (SplitModeDescriptor == null || SplitModeDescriptor.SupportBaseline);
        }

        private void HandleBaselineSettingsChanged()
        {
            // Update all curves
            foreach (var curve in AllAxisSystemElements.SelectMany(e => e.AxisSystems).SelectMany(a => a.Curves))
            {
                // Every curve in every axis system gets the effective mode, so an unsupported
                // baseline is forced to Off on the curves while BaselineMode keeps the requested
                // value.
                curve.BaselineMode = SupportsBaseline ? BaselineMode : BaselineMode.Off;
            }
            
            // Update alarm limits
            ShowAlarmLimits = CanShowAlarmLimits();
        }

        private void HandleApplySlowRollCompensationChanged()
        {
            // Update all curves
            foreach (var curve in AllAxisSystemElements.SelectMany(e => e.AxisSystems).SelectMany(a => a.Curves))
            {
                // Every curve in every axis system gets the model's flag. Unlike baseline, no
                // support check is applied.
                curve.ApplySlowRollCompensation = _applySlowRollCompensation;
            }

            // Update alarm limits
            ShowAlarmLimits = CanShowAlarmLimits();
        }


        /// <summary>
        /// Each Notify helper raises its event with this model as sender and EventArgs.Empty. The
        /// null-conditional call skips raising when nobody is subscribed.
        /// </summary>
        private void NotifyAmplitudeVisibilityChanged()
        {
            AmplitudeVisibilityChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyPhaseVisibilityChanged()
        {
            PhaseVisibilityChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyFrequencyVisibilityChanged()
        {
            FrequencyVisibilityChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyMachineryChartVisibilityChanged()
        {
            MachineryChartVisibilityChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// ShowAlarmLimitsChanged uses a handler typed with IAlarmLimitsPlotModel, so subscribers
        /// receive the model through that interface.
        /// </summary>
        private void NotifyShowAlarmLimitsChanged()
        {
            ShowAlarmLimitsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by the BaselineMode setter after the curves have been updated.
        /// </summary>
        private void NotifyBaselineModeChanged()
        {
            BaselineModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by the ApplySlowRollCompensation setter after the curves have been updated and
        /// alarm-limit visibility recomputed.
        /// </summary>
        private void NotifyApplySlowRollCompensationChanged()
        {
            ApplySlowRollCompensationChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
