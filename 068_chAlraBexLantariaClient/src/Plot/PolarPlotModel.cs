/*
 * Models a polar plot document for vector and phasor series. Amplitude and phase are drawn in a
 * polar main area, and trend areas run over a selectable X dimension: time, elapsed time or
 * rotation speed. Most property setters bracket a change with NotifyModelChanging and
 * NotifyModelChanged and raise their own event; ElapsedTimeEnabled and SupportsBaseline raise only
 * their own event. ShowAlarmLimits is never set from outside: CanShowAlarmLimits recomputes it
 * whenever the alarm request, slow-roll compensation, baseline mode or baseline support changes.
 * Baseline and slow-roll changes are pushed into every curve of all axis systems. Five fixed axis
 * position groups, registered by both constructors, decide axis lookup, dimension choice and
 * default scaling. XML stores this model's attributes, then the trend X dimension, then the base
 * state nested in a Base element; reading rebuilds derived state afterwards.
 */
namespace ch.AlraBex.Lantaria.Client.Plot {
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Client;
    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
    using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
    using ch.AlraBex.Lantaria.Client.Plot.Properties;
    using ch.AlraBex.Lantaria.Client.Plot.Settings;
    using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
    using ch.AlraBex.Lantaria.Client.Series;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Settings;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    /// <summary>
    /// Accepts only IVectorSeries, and only Vector or Phasor data, through the Is*Supported
    /// overrides below.
    /// </summary>
    public sealed class PolarPlotModel : Circular2DPlotModel, IAlarmLimitsPlotModel, IBaselinePlotModel, ISlowRollPlotModel, ISeriesDocumentModelWithElapsedTime, IPlotModelSpeedSmartLoaderCompatible {
        /// <summary>
        /// Starts true, so ElapsedTime is offered as a trend X dimension until a caller switches it
        /// off.
        /// </summary>
        private bool _elapsedTimeEnabled = true;
        private const string XML_ELEMENT_PLOT_MODEL = "PolarPlotModel";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_SHOW_LABELS = "ShowLabels";
        private const string XML_ATTRIBUTE_TRY_SHOW_ALARM_LIMITS = "TryShowAlarmLimits";
        private const string XML_ATTRIBUTE_BASELINE_MODE = "BaselineMode";
        private const string XML_ATTRIBUTE_PREVIOUS_BASELINE_MODE = "PreviousBaselineMode";
        private const string XML_ELEMENT_TREND_X_DIMENSION_TYPE = "TrendXDimensionType";
        private const string XML_ATTRIBUTE_TREND_X_DIMENSION_TYPE_ID = "Id";
        private const string XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION = "ApplySlowRollCompensation";
        /// <summary>
        /// SeriesRatio and PerformancePlotOverhead below return literal values rather than these
        /// constants, so a change here must be repeated there.
        /// </summary>
        private const double PLOT_OVERHEAD = 2e+06;
        private const double SERIES_RATIO = 0.6;
        /// <summary>
        /// The five group ids are registered in InitializeAxisPositionGroups;
        /// HasCustomAutoScaleManager compares against three of them.
        /// </summary>
        private readonly Guid _cartesianXTrendsAxisGroupId = new Guid("E6DD4150-713E-4767-94CD-0C5EFC005F7D");
        private readonly Guid _cartesianYAmplitudeAxisGroupId = new Guid("385C4580-E350-4205-8E30-A9DBC03C1AF3");
        private readonly Guid _polarAmplitudeMainAxisGroupId = new Guid("B0F69128-3817-45FF-86DF-D10B93CA8E69");
        private readonly Guid _cartesianYPhaseAxisGroupId = new Guid("53A31931-85F7-4843-8A9F-FD9E801C12A0");
        private readonly Guid _polarAngleMainAxisGroupId = new Guid("784B9CEE-3527-4ECE-9BA3-751D3A146D4C");
        /// <summary>
        /// Turns the active axis systems into per-Guid speed filter constraints for the zoom smart
        /// loader; see HandleZoomSmartLoaderConstraintsChanged.
        /// </summary>
        private readonly Circular2DSpeedDataConstraintsExtractor _speedDataConstraintExtractor = new Circular2DSpeedDataConstraintsExtractor();
        private const int DATA_COMMAND_QUEUE_CAPACITY = 64;
        public event EventHandler<PolarPlotModel, EventArgs> ShowLabelsChanged;
        public event EventHandler<IAlarmLimitsPlotModel, EventArgs> ShowAlarmLimitsChanged;
        public event EventHandler SupportsBaselineChanged;
        public event EventHandler BaselineModeChanged;
        public event EventHandler ApplySlowRollCompensationChanged;
        public event EventHandler<ISeriesDocumentModelWithElapsedTime, EventArgs> ElapsedTimeEnabledChanged;
        /// <summary>
        /// Cursors synchronise on time whatever TrendXDimensionType is set to.
        /// </summary>
        public override SeriesDimensionType CursorSyncSeriesDimensionType {
            get {
                return SeriesDimensionType.Time;
            }
        }
        protected override double SeriesRatio {
            get {
                return 0.6;
            }
        }
        public override double PerformancePlotOverhead {
            get {
                return 2000000.0;
            }
        }
        private SeriesDimensionType _trendXDimensionType;
        /// <summary>
        /// Mirrors TrendXDimensionType, so switching the trend X axis also switches the base
        /// dimension that IsSpeedSmartLoaderRequired tests.
        /// </summary>
        public override SeriesDimensionType BaseDimensionType {
            get {
                return this.TrendXDimensionType;
            }
        }
        public override IDocumentType Type {
            get {
                return StandardDocumentTypeProvider.PolarPlotType;
            }
        }
        public SeriesDimensionType TrendXDimensionType {
            get {
                return this._trendXDimensionType;
            }
            // Routes through SetTrendXDimensionType, which rebuilds the axis systems and raises
            // several notifications; it is not a plain field store.
            set {
                this.SetTrendXDimensionType(value);
            }
        }
        private bool _showLabels;
        public bool ShowLabels {
            get {
                return this._showLabels;
            }
            set {
                // An unchanged value returns early, so no model-change notifications fire.
                if (this._showLabels == value) {
                    return;
                }
                // Order is changing, store, ShowLabelsChanged, changed; listeners to
                // ShowLabelsChanged see the new value before the model reports it has changed.
                this.NotifyModelChanging();
                this._showLabels = value;
                this.NotifyShowLabelsChanged();
                this.NotifyModelChanged();
            }
        }
        private bool _tryShowAlarmLimits;
        /// <summary>
        /// The user's request only. It raises no model notifications itself; ShowAlarmLimits does,
        /// and only if the effective value flips. Example: turning this on while slow-roll
        /// compensation is active leaves ShowAlarmLimits false and fires nothing.
        /// </summary>
        public bool TryShowAlarmLimits {
            get {
                return this._tryShowAlarmLimits;
            }
            set {
                if (this._tryShowAlarmLimits == value) {
                    return;
                }
                this._tryShowAlarmLimits = value;
                this.ShowAlarmLimits = this.CanShowAlarmLimits();
            }
        }
        private bool _showAlarmLimits;
        /// <summary>
        /// Derived state: the private setter is only fed by CanShowAlarmLimits.
        /// </summary>
        public bool ShowAlarmLimits {
            get {
                return this._showAlarmLimits;
            }
            private set {
                if (this._showAlarmLimits == value) {
                    return;
                }
                this.NotifyModelChanging();
                this._showAlarmLimits = value;
                this.NotifyShowAlarmLimitsChanged();
                this.NotifyModelChanged();
            }
        }
        private bool _supportsBaseline;
        /// <summary>
        /// Set by HandleSupportsBaselineChanged when split mode or analysis-parameter support
        /// changes.
        /// </summary>
        public bool SupportsBaseline {
            get {
                return this._supportsBaseline;
            }
            private set {
                if (this._supportsBaseline != value) {
                    this._supportsBaseline = value;
                    // Re-applies the baseline to the curves (Off when unsupported) and recomputes
                    // alarm limits before SupportsBaselineChanged fires.
                    this.HandleBaselineSettingsChanged();
                    EventHandler supportsBaselineChanged = this.SupportsBaselineChanged;
                    if (supportsBaselineChanged != null) {
                        supportsBaselineChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        private BaselineMode _baselineMode;
        public BaselineMode BaselineMode {
            get {
                return this._baselineMode;
            }
            set {
                // Equality check skips all notifications and curve updates when the mode is
                // already set.
                if (value.Equals(this._baselineMode)) {
                    return;
                }
                this.NotifyModelChanging();
                // Keeps the mode being replaced; it is written to and read back from XML alongside
                // the current mode.
                this.PreviousBaselineMode = this._baselineMode;
                this._baselineMode = value;
                // Curves get the new mode, and ShowAlarmLimits is re-evaluated, before
                // BaselineModeChanged fires, so handlers observe consistent state.
                this.HandleBaselineSettingsChanged();
                this.NotifyBaselineModeChanged();
                this.NotifyModelChanged();
            }
        }
        public BaselineMode PreviousBaselineMode {
            get;
            private set;
        }
        private bool _applySlowRollCompensation;
        public bool ApplySlowRollCompensation {
            get {
                return this._applySlowRollCompensation;
            }
            set {
                if (value.Equals(this._applySlowRollCompensation)) {
                    return;
                }
                this.NotifyModelChanging();
                this._applySlowRollCompensation = value;
                // Pushes the flag to every curve and re-evaluates ShowAlarmLimits, because
                // compensation suppresses alarm limits.
                this.HandleApplySlowRollCompensationChanged();
                this.NotifyApplySlowRollCompensationChanged();
                this.NotifyModelChanged();
            }
        }
        public override IPlotModelErrorManager CreateErrorManager() {
            return new PolarPlotModelErrorManager(this);
        }
        public override DataCategory DataCategory {
            get {
                return DataCategory.SinglePoint;
            }
        }
        /// <summary>
        /// Raises only ElapsedTimeEnabledChanged, not the model-changing pair.
        /// </summary>
        public bool ElapsedTimeEnabled {
            get {
                return this._elapsedTimeEnabled;
            }
            set {
                if (this._elapsedTimeEnabled == value) {
                    return;
                }
                this._elapsedTimeEnabled = value;
                // Runs before the event: disabling this while the trend X axis shows ElapsedTime
                // falls back to Time, so listeners never see a disabled dimension selected.
                this.HandleElapsedTimeEnabledChanged();
                this.NotifyElapsedTimeEnabledChanged();
            }
        }
        /// <summary>
        /// True only when the base (trend X) dimension is RotationSpeed.
        /// </summary>
        public bool IsSpeedSmartLoaderRequired {
            get {
                return object.Equals(this.BaseDimensionType, SeriesDimensionType.RotationSpeed);
            }
        }
        protected override bool SupportDataCursorSmartLoading {
            get {
                return true;
            }
        }
        /// <summary>
        /// Unlike the named constructor, this does not call Initialize or set the trend X
        /// dimension, cursor type, baseline mode or slow-roll default; ReadXml sets those it finds
        /// and calls Initialize at its end.
        /// </summary>
        public PolarPlotModel()
            : base(Resources.DocumentType_PolarPlot, 64) {
            this.RegisterZoomSyncSeriesDimensionTypes();
            this.RegisterErrorManagerEvents();
            this.InitializeAxisPositionGroups();
            this.ShowLabels = PolarPlotSettings.Instance.DisplayLabels;
        }
        /// <summary>
        /// Builds a new document with defaults from GeneralPlotSettings and PolarPlotSettings.
        /// </summary>
        public PolarPlotModel(string name, SeriesDimensionType trendBaseDimensionType)
            : base(name, 64) {
            this.RegisterZoomSyncSeriesDimensionTypes();
            // Axis position groups must exist before TrendXDimensionType is set, since that
            // rebuilds axis systems.
            this.InitializeAxisPositionGroups();
            this.Initialize();
            this.RegisterErrorManagerEvents();
            this.TrendXDimensionType = trendBaseDimensionType;
            this.DataCursorType = GeneralPlotSettings.Instance.DisplayMainCursor ? DataCursorType.SingleDataCursor : DataCursorType.NoDataCursor;
            this.BaselineMode = GeneralPlotSettings.Instance.BaselineMode;
            this.ApplySlowRollCompensation = GeneralPlotSettings.Instance.ApplySlowRollCompensation;
            this.ShowLabels = PolarPlotSettings.Instance.DisplayLabels;
            // The field is set directly and ShowAlarmLimits is computed once, after baseline mode
            // and slow-roll compensation have been applied, so the derived value reflects both.
            this._tryShowAlarmLimits = GeneralPlotSettings.Instance.DisplayAlarmLimits;
            this.ShowAlarmLimits = this.CanShowAlarmLimits();
        }
        /// <summary>
        /// Returns at most one range, that of the shared trend X axis. The list is empty when
        /// trends are hidden and hidden dimensions are not requested, or when the shared axis is
        /// missing or of another axis type.
        /// </summary>
        public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions) {
            global::System.Collections.Generic.List<ISeriesDimensionRange> list = new global::System.Collections.Generic.List<ISeriesDimensionRange>();
            if (includeHiddenChartDimensions || this.TrendsVisible) {
                // Time uses a TimeAxis; ElapsedTime and RotationSpeed use a ValueAxis.
                if (object.Equals(this.TrendXDimensionType, SeriesDimensionType.Time)) {
                    TimeAxis timeAxis = GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.PolarAmplitude, AxisType.TimeAxis) as TimeAxis;
                    if (timeAxis != null) {
                        list.Add(GetDimensionRange(timeAxis, this.TrendXDimensionType));
                    }
                }
                else {
                    ValueAxis valueAxis = GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.PolarAmplitude, AxisType.ValueAxis) as ValueAxis;
                    if (valueAxis != null) {
                        list.Add(GetDimensionRange(valueAxis, this.TrendXDimensionType));
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// On success reason stays null. On failure it holds one resource message per differing
        /// aspect: rotation direction, tacho location or probe location.
        /// </summary>
        public bool CanGroupAll(out IEnumerable<string> reason) {
            reason = null;
            bool rotationDirectionDifferent;
            bool tachoLocationDifferent;
            bool probeLocationDifferent;
            if (this.Series.OfType<IVectorSeries>().Select((IVectorSeries s) => s.VectorSeriesConfiguration).AreCompatible(OriginAtProbeLocation, out rotationDirectionDifferent, out tachoLocationDifferent, out probeLocationDifferent)) {
                return true;
            }
            global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>();
            if (rotationDirectionDifferent) {
                list.Add(Resources.GroupAllError_RotationDirectionDifferent);
            }
            if (tachoLocationDifferent) {
                list.Add(Resources.GroupAllError_TachoLocationDifferent);
            }
            if (probeLocationDifferent) {
                list.Add(Resources.GroupAllError_PolarProbeLocationDifferent);
            }
            reason = list;
            return false;
        }
        /// <summary>
        /// Reuses an angle axis with the same origin setting and rotation direction. When the
        /// origin is at the probe location, probe and tacho orientations must match too; otherwise
        /// orientations are ignored. If no axis matches, a new one is created. SingleOrDefault
        /// throws if two existing axes match.
        /// </summary>
        public AngularValueAxis GetAngularValueAxis(YAxisMode yAxisMode, AngleValue probeOrientation, AngleValue tachoOrientation, global::ch.AlraBex.Lantaria.Common.Configuration.RotationDirection rotationDirection, bool originAtProbeLocation) {
            AxisPosition axisPosition = new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain);
            // Exactly one registered group holds the PolarAngle/PolarMain position; none means the
            // groups were never registered.
            AxisPositionGroup group = AxisPositionGroups.SingleOrDefault((AxisPositionGroup g) => g.AxisPositions.Contains(axisPosition));
            if (group == null) {
                throw new ArgumentException("There is no angle axis position in this document.");
            }
            IEnumerable<AngularValueAxis> candidates = GetAxes(yAxisMode, group).OfType<AngularValueAxis>().Where((AngularValueAxis a) => a.OriginAtProbeLocation == originAtProbeLocation && a.RotationDirection == rotationDirection);
            AngularValueAxis angularAxis = originAtProbeLocation ? candidates.SingleOrDefault((AngularValueAxis a) => a.ProbeOrientation == probeOrientation && a.TachoOrientation == tachoOrientation) : candidates.SingleOrDefault();
            if (angularAxis == null) {
                angularAxis = GetNewAngularValueAxis(yAxisMode, probeOrientation, tachoOrientation, rotationDirection, originAtProbeLocation);
            }
            return angularAxis;
        }
        /// <summary>
        /// Always creates and registers a new axis, even if an equal one exists;
        /// GetAngularValueAxis is the reusing entry point.
        /// </summary>
        public AngularValueAxis GetNewAngularValueAxis(YAxisMode yAxisMode, AngleValue probeOrientation, AngleValue tachoOrientation, global::ch.AlraBex.Lantaria.Common.Configuration.RotationDirection rotationDirection, bool originAtProbeLocation) {
            AxisPosition axisPosition = new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain);
            AxisPositionGroup group = AxisPositionGroups.SingleOrDefault((AxisPositionGroup g) => g.AxisPositions.Contains(axisPosition));
            if (group == null) {
                throw new ArgumentException("There is no angle axis position in this document.");
            }
            AngularValueAxis angularAxis = new AngularValueAxis(this, probeOrientation, tachoOrientation, rotationDirection, originAtProbeLocation) {
                AxisPositionGroup = group
            };
            // The group must be assigned before this call, because ApplyDefaultAxisSettings
            // branches on the group's positions.
            this.ApplyDefaultAxisSettings(angularAxis);
            this.AddAxis(yAxisMode, angularAxis);
            return angularAxis;
        }
        public override bool IsSeriesSupported(ISeries series) {
            return series is IVectorSeries;
        }
        public override bool IsDataTypeSupported(DataType dataType) {
            // Only Vector and Phasor are accepted.
            if (dataType != DataType.Vector) {
                return dataType == DataType.Phasor;
            }
            return true;
        }
        public override bool IsDataSupported(ISeriesDocumentModelDataSourceWrapper dataSourceWrapper) {
            // Needs a vector data wrapper whose signals have equal angles and whose phase quantity
            // is the Phase physical quantity.
            return dataSourceWrapper is VectorDataEntityDataSourceWrapper wrapper && wrapper.AreSignalsAngleEquals && wrapper.PhasePhysicalQuantity.Equals(global::ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities.Phase);
        }
        /// <summary>
        /// Only the CartesianX axis has a configurable dimension, the trend X; the sub-area is not
        /// checked.
        /// </summary>
        public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType) {
            if (!(axisId == AxisId.CartesianX)) {
                throw new NotSupportedException($"Synchronized zooming is not supported for this axis ({axisId}).");
            }
            return this.TrendXDimensionType;
        }
        /// <summary>
        /// Example: the trend X group yields Time, ElapsedTime (only while ElapsedTimeEnabled) and
        /// RotationSpeed; the polar groups each yield one fixed dimension; any other group yields
        /// none.
        /// </summary>
        public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup) {
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.PolarAmplitude, SubAreaComponentType.PolarMain))) {
                return new SeriesDimensionType[1] { SeriesDimensionType.Amplitude };
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain))) {
                return new SeriesDimensionType[1] { SeriesDimensionType.Phase };
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.PolarAmplitude))) {
                global::System.Collections.Generic.List<SeriesDimensionType> list = new global::System.Collections.Generic.List<SeriesDimensionType>();
                list.Add(SeriesDimensionType.Time);
                if (this.ElapsedTimeEnabled) {
                    list.Add(SeriesDimensionType.ElapsedTime);
                }
                list.Add(SeriesDimensionType.RotationSpeed);
                return list;
            }
            return new SeriesDimensionType[0];
        }
        public override void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType) {
            // Accepted only if every position is CartesianX in the amplitude or phase trend
            // sub-area, that is the trend X group. All also returns true for a group with no
            // positions.
            if (axisPositionGroup.AxisPositions.All((AxisPosition p) => p.AxisId.Equals(AxisId.CartesianX) && (p.SubAreaComponentType.Equals(SubAreaComponentType.PolarAmplitude) || p.SubAreaComponentType.Equals(SubAreaComponentType.PolarPhase)))) {
                if (!object.Equals(this.TrendXDimensionType, dimensionType)) {
                    this.TrendXDimensionType = dimensionType;
                }
                return;
            }
            throw new NotSupportedException();
        }
        /// <summary>
        /// Chooses defaults by slot. Radial or trend amplitude axes go to
        /// SetRadialAxisDefaultSettings, where the cast throws if the axis is not a ValueAxis. The
        /// angle axis and the trend phase axis get their own defaults, and anything else, such as
        /// the trend X axis, gets linked min and max below.
        /// </summary>
        public override void ApplyDefaultAxisSettings(Axis axis) {
            if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.PolarAmplitude, SubAreaComponentType.PolarMain)) || axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.PolarAmplitude))) {
                PolarPlotModel.SetRadialAxisDefaultSettings((ValueAxis)axis);
            }
            else if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain))) {
                this.SetAngularAxisDefaultSettings(axis);
            }
            else if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.PolarPhase))) {
                this.SetTrendPhaseAxisDefaultSettings(axis);
            }
            else {
                axis.MinMaxLinked = true;
                if (axis is ValueAxis) {
                    // The configured scale mode is used unless it is FullDisplayRange and the
                    // group disallows that; then both ends fall back to Auto.
                    if (axis.AxisPositionGroup.AllowFdr || !(LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode == ScaleMode.FullDisplayRange)) {
                        axis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                        axis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                    }
                    else {
                        axis.MinScaleMode = ScaleMode.Auto;
                        axis.MaxScaleMode = ScaleMode.Auto;
                    }
                }
                else {
                    axis.MinScaleMode = ScaleMode.Auto;
                    axis.MaxScaleMode = ScaleMode.Auto;
                }
            }
        }
        /// <summary>
        /// Layout: a PolarPlotModel element with the flag and mode attributes, a
        /// TrendXDimensionType child carrying the Guid Id, then a Base element wrapping the base
        /// model's XML. ReadXml matches on these same names.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            writer.WriteStartElement("PolarPlotModel");
            writer.WriteAttributeString<bool>("ShowLabels", this._showLabels);
            // Written with bool.ToString, which gives True or False; bool.Parse in ReadXml accepts
            // both.
            writer.WriteAttributeString("TryShowAlarmLimits", this._tryShowAlarmLimits.ToString());
            writer.WriteAttributeString<BaselineMode>("BaselineMode", this._baselineMode);
            writer.WriteAttributeString<BaselineMode>("PreviousBaselineMode", this.PreviousBaselineMode);
            writer.WriteAttributeString<bool>("ApplySlowRollCompensation", this._applySlowRollCompensation);
            writer.WriteStartElement("TrendXDimensionType");
            writer.WriteAttributeString<Guid>("Id", this._trendXDimensionType.Id);
            writer.WriteEndElement();
            writer.WriteStartElement("Base");
            base.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// Walks every node to the reader's end and dispatches on element name. Missing attributes
        /// keep the current values, but an empty TrendXDimensionType Id throws.
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            do {
                if (reader.NodeType != XmlNodeType.Element) {
                    continue;
                }
                switch (reader.LocalName) {
                    case "TrendXDimensionType": {
                            string attribute4 = reader.GetAttribute("Id");
                            if (string.IsNullOrEmpty(attribute4)) {
                                throw new InvalidOperationException("Invalid series dimension type");
                            }
                            // Goes through the property, so axis systems are rebuilt while
                            // reading.
                            this.TrendXDimensionType = SeriesDimensionType.GetSeriesDimensionType(new Guid(attribute4));
                            break;
                        }
                    case "PolarPlotModel": {
                            string attribute = reader.GetAttribute("ShowLabels");
                            if (!string.IsNullOrEmpty(attribute)) {
                                // ShowLabels uses its property and raises its events; the other
                                // values are stored in fields directly, so no notifications or
                                // curve updates run here.
                                this.ShowLabels = bool.Parse(attribute);
                            }
                            string attribute2 = reader.GetAttribute("TryShowAlarmLimits");
                            if (!string.IsNullOrEmpty(attribute2)) {
                                this._tryShowAlarmLimits = bool.Parse(attribute2);
                            }
                            string attribute3 = reader.GetAttribute("BaselineMode");
                            if (!string.IsNullOrEmpty(attribute3)) {
                                // Enum.Parse throws on a name that is not a BaselineMode member.
                                this._baselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), attribute3);
                            }
                            string attribute5 = reader.GetAttribute("PreviousBaselineMode");
                            if (!string.IsNullOrEmpty(attribute5)) {
                                this.PreviousBaselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), attribute5);
                            }
                            string attribute6 = reader.GetAttribute("ApplySlowRollCompensation");
                            if (!string.IsNullOrEmpty(attribute6)) {
                                this._applySlowRollCompensation = bool.Parse(attribute6);
                            }
                            break;
                        }
                    case "Base": {
                            // The first Read lands on the Base element itself and the second on
                            // its first child, the base model's own element. Disposing the subtree
                            // reader leaves the outer reader on Base's end tag, so the loop
                            // resumes after it.
                            using (XmlReader xmlReader = reader.ReadSubtree()) {
                                xmlReader.Read();
                                xmlReader.Read();
                                base.ReadXml(xmlReader);
                            }
                            break;
                        }
                }
            }
            while (reader.Read());
            // The fields were set directly above, so the derived alarm-limit flag is recomputed
            // once all attributes are known.
            this.ShowAlarmLimits = this.CanShowAlarmLimits();
            this.Initialize();
        }
        protected override void HandleZoomReset() {
            // Clears the zoomed areas of each circular axis system before the base reset runs.
            foreach (Circular2DAxisSystem item in AllAxisSystemElements.SelectMany((IAxisSystemElement a) => a.AxisSystems).OfType<Circular2DAxisSystem>()) {
                item.ZoomedAreas = null;
            }
            base.HandleZoomReset();
        }
        /// <summary>
        /// The trend Y amplitude, polar amplitude and trend Y phase groups use a custom auto-scale
        /// manager; the trend X and angle groups do not.
        /// </summary>
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup) {
            if (!(axisPositionGroup.Id == this._cartesianYAmplitudeAxisGroupId) && !(axisPositionGroup.Id == this._polarAmplitudeMainAxisGroupId)) {
                return axisPositionGroup.Id == this._cartesianYPhaseAxisGroupId;
            }
            return true;
        }
        /// <summary>
        /// Overlaid and Separated each get their own manager; any other mode throws.
        /// </summary>
        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode) {
            return displayMode switch {
                PlotDisplayMode.Overlaid => new OverlaidPolarAxisSystemManager(this), 
                PlotDisplayMode.Separated => new PolarAxisSystemManager(this), 
                _ => throw new NotSupportedException($"Cannot create axis system manager for display mode {this.DisplayMode}"), 
            };
        }
        /// <summary>
        /// After the base adds the series, a cursor is created if none exists but a cursor type
        /// other than NoDataCursor is selected, for example when the first series arrives.
        /// </summary>
        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList) {
            base.HandleSeriesAdded(seriesList);
            this.DataCursorLock.EnterUpgradeableReadLock();
            try {
                if (this.DataCursor == null && !this.DataCursorType.Equals(DataCursorType.NoDataCursor)) {
                    this.SetDataCursorType(this.DataCursorType);
                }
            }
            finally {
                this.DataCursorLock.ExitUpgradeableReadLock();
            }
        }
        /// <summary>
        /// Split mode and analysis-parameter support both feed SupportsBaseline, so both handlers
        /// recompute it.
        /// </summary>
        protected override void HandleSplitModeDescriptorChanged() {
            this.HandleSupportsBaselineChanged();
        }
        protected override void HandleSupportAnalysisParametersChanged() {
            this.HandleSupportsBaselineChanged();
        }
        protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList) {
            base.HandleSeriesRemoved(seriesList);
            // The cursor is dropped only once the last series is gone.
            if (this.Series.Count == 0) {
                this.RemoveDataCursor();
            }
        }
        protected override void HandleAllSeriesRemoved() {
            base.HandleAllSeriesRemoved();
            this.RemoveDataCursor();
        }
        protected override void SetDataCursorType(DataCursorType dataCursorType) {
            base.SetDataCursorType(dataCursorType);
            if (dataCursorType.Equals(DataCursorType.NoDataCursor)) {
                this.RemoveDataCursor();
            }
            else if (dataCursorType.Equals(DataCursorType.SingleDataCursor)) {
                // Builds a phase/amplitude cursor, or keeps an existing single cursor.
                this.InitializeSingleDataCursor();
            }
            else if (dataCursorType.Equals(DataCursorType.DualDataCursor)) {
                throw new NotImplementedException();
            }
        }
        protected override void HandleDisplayModeChanged() {
            base.HandleDisplayModeChanged();
            // On switching to Overlaid with more than one overlaid element, the separated layout
            // is copied; with one element or none the layout is forced to 1 by 1. Separated needs
            // no change, and other modes throw.
            switch (this.DisplayMode) {
                case PlotDisplayMode.Overlaid:
                    if (this.OverlaidAxisSystemElements[this.YAxisMode].Count() > 1) {
                        this.OverlaidModeProperties.ColumnCount = this.SeparatedModeProperties.ColumnCount;
                        this.OverlaidModeProperties.RowsPerPage = this.SeparatedModeProperties.RowsPerPage;
                    }
                    else {
                        this.OverlaidModeProperties.ColumnCount = 1;
                        this.OverlaidModeProperties.RowsPerPage = 1;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
                case PlotDisplayMode.Separated:
                    break;
            }
        }
        protected override void HandleOverlaidModePropertiesRowsPerPageChanged() {
            // Copies back only with more than one overlaid element, so the forced 1-by-1 layout
            // never overwrites the separated page layout.
            if (this.OverlaidAxisSystemElements[this.YAxisMode].Count() > 1) {
                this.SeparatedModeProperties.RowsPerPage = this.OverlaidModeProperties.RowsPerPage;
            }
        }
        protected override void HandleOverlaidModePropertiesColumnCountChanged() {
            if (this.OverlaidAxisSystemElements[this.YAxisMode].Count() > 1) {
                this.SeparatedModeProperties.ColumnCount = this.OverlaidModeProperties.ColumnCount;
            }
        }
        /// <summary>
        /// All three trend X dimensions zoom-synchronise on the base axis.
        /// </summary>
        private void RegisterZoomSyncSeriesDimensionTypes() {
            this.RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Time, ZoomSyncAxisType.Base);
            this.RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.ElapsedTime, ZoomSyncAxisType.Base);
            this.RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.RotationSpeed, ZoomSyncAxisType.Base);
        }
        public override void HandleZoomSmartLoaderConstraintsChanged() {
            // Inactive documents skip both the base update and the speed constraints.
            if (base.Active) {
                base.HandleZoomSmartLoaderConstraintsChanged();
                // Speed constraints come from the active axis system elements only and are
                // reported to the zoom smart loader keyed by Guid.
                global::System.Collections.Generic.Dictionary<Guid, global::System.Collections.Generic.ICollection<IDataFilterConstraint>> dictionary = this._speedDataConstraintExtractor.ExtractConstraints(this.ActiveAxisSystemElements);
                this.NotifySmartLoadingFilterChanged(ZoomSmartLoader.Instance, dictionary);
            }
        }
        /// <summary>
        /// Each axis position belongs to exactly one group, which the SingleOrDefault lookups rely
        /// on. Amplitude and phase trend X share one group, so both trends use one X dimension.
        /// </summary>
        private void InitializeAxisPositionGroups() {
            this.RegisterAxisPositionGroup(new AxisPositionGroup(this._cartesianXTrendsAxisGroupId, new AxisPosition[2] {
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.PolarAmplitude),
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.PolarPhase)
            }, false, true));
            this.RegisterAxisPositionGroup(new AxisPositionGroup(this._cartesianYAmplitudeAxisGroupId, new AxisPosition[1] {
                new AxisPosition(AxisId.CartesianY, SubAreaComponentType.PolarAmplitude)
            }, allowFdr: true));
            this.RegisterAxisPositionGroup(new AxisPositionGroup(this._polarAmplitudeMainAxisGroupId, new AxisPosition[1] {
                new AxisPosition(AxisId.PolarAmplitude, SubAreaComponentType.PolarMain)
            }, allowFdr: true));
            this.RegisterAxisPositionGroup(new AxisPositionGroup(this._cartesianYPhaseAxisGroupId, new AxisPosition[1] {
                new AxisPosition(AxisId.CartesianY, SubAreaComponentType.PolarPhase)
            }, false));
            this.RegisterAxisPositionGroup(new AxisPositionGroup(this._polarAngleMainAxisGroupId, new AxisPosition[1] {
                new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain)
            }, false));
        }
        /// <summary>
        /// Returns early if a single cursor already exists, which also skips the change
        /// notifications. Otherwise it raises the before-change notices, removes any other cursor,
        /// and attaches a cursor to the first series passing CanShowDataCursorForSeries. If none
        /// passes it uses the first visible one, and if there is none the cursor stays null.
        /// </summary>
        private void InitializeSingleDataCursor() {
            this.DataCursorLock.EnterUpgradeableReadLock();
            try {
                if (this.DataCursor is SingleDataCursor1Index) {
                    return;
                }
                this.NotifyBeforeDataCursorChanged();
                this.HandleBeforeDataCursorChanged();
                if (this.DataCursor != null) {
                    this.RemoveDataCursor();
                }
                ISeries1Index cursorSeries = Enumerable.FirstOrDefault<ISeries1Index>(Enumerable.OfType<ISeries1Index>(this.Series), (ISeries1Index s) => CanShowDataCursorForSeries(s));
                if (cursorSeries == null) {
                    cursorSeries = Enumerable.FirstOrDefault<ISeries1Index>(Enumerable.OfType<ISeries1Index>(this.Series), (ISeries1Index s) => s.Visible);
                }
                if (cursorSeries != null) {
                    this.DataCursor = new PhaseAmplitudeDataCursor(this, cursorSeries);
                }
            }
            finally {
                this.DataCursorLock.ExitUpgradeableReadLock();
            }
            // Called after the lock is released, and also when no series was found.
            this.HandleDataCursorChanged();
            this.NotifyDataCursorChanged();
        }
        /// <summary>
        /// Example: with alarms requested, compensation off and BaselineMode Deviation, limits show
        /// only if SupportsBaseline is false. In that case the curves get baseline Off, so no
        /// deviation is actually drawn.
        /// </summary>
        private bool CanShowAlarmLimits() {
            return this._tryShowAlarmLimits && !this.ApplySlowRollCompensation && (this.BaselineMode != BaselineMode.Deviation || !this.SupportsBaseline);
        }
        private void HandleElapsedTimeEnabledChanged() {
            if (!this.ElapsedTimeEnabled && object.Equals(this.TrendXDimensionType, SeriesDimensionType.ElapsedTime)) {
                this.TrendXDimensionType = SeriesDimensionType.Time;
            }
        }
        private void NotifyShowLabelsChanged() {
            EventHandler<PolarPlotModel, EventArgs> showLabelsChanged = this.ShowLabelsChanged;
            if (showLabelsChanged != null) {
                showLabelsChanged(this, EventArgs.Empty);
            }
        }
        private void NotifyShowAlarmLimitsChanged() {
            EventHandler<IAlarmLimitsPlotModel, EventArgs> showAlarmLimitsChanged = this.ShowAlarmLimitsChanged;
            if (showAlarmLimitsChanged != null) {
                showAlarmLimitsChanged(this, EventArgs.Empty);
            }
        }
        private void NotifyBaselineModeChanged() {
            EventHandler baselineModeChanged = this.BaselineModeChanged;
            if (baselineModeChanged != null) {
                baselineModeChanged(this, EventArgs.Empty);
            }
        }
        private void NotifyElapsedTimeEnabledChanged() {
            this.ElapsedTimeEnabledChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Inside RebuildAxisSystems the field is stored and BaseDimensionTypeChanging raised.
        /// Afterwards the base dimension change and the CartesianX dimension change are announced,
        /// and the error list refresh is forced. The null check on ErrorManager lets this run
        /// before an error manager exists.
        /// </summary>
        private void SetTrendXDimensionType(SeriesDimensionType dimensionType) {
            if (dimensionType.Equals(this._trendXDimensionType)) {
                return;
            }
            this.RebuildAxisSystems(() => {
                this._trendXDimensionType = dimensionType;
                this.NotifyBaseDimensionTypeChanging();
            });
            this.NotifyBaseDimensionTypeChanged();
            this.NotifySeriesDimensionTypeChanged(AxisId.CartesianX);
            this.ErrorManager?.RefreshErrorListAndNotify(forceNotification: true);
        }
        private void HandleSupportsBaselineChanged() {
            ISeriesSplitModeDescriptor splitModeDescriptor = base.SplitModeDescriptor;
            // Baseline needs analysis-parameter support and either no split descriptor or one that
            // supports baseline.
            this.SupportsBaseline = base.SupportsAnalysisParameters && (splitModeDescriptor == null || splitModeDescriptor.SupportBaseline);
        }
        private void HandleBaselineSettingsChanged() {
            // Touches every curve of every axis system, hidden ones included; curves get Off while
            // baseline is unsupported.
            foreach (Curve item in this.AllAxisSystemElements.SelectMany((IAxisSystemElement e) => e.AxisSystems).SelectMany((AxisSystem a) => a.Curves)) {
                item.BaselineMode = (this.SupportsBaseline ? this.BaselineMode : BaselineMode.Off);
            }
            this.ShowAlarmLimits = this.CanShowAlarmLimits();
        }
        private void HandleApplySlowRollCompensationChanged() {
            // Every curve gets the flag unchanged; compensation has no support condition, unlike
            // baseline.
            foreach (Curve item in this.AllAxisSystemElements.SelectMany((IAxisSystemElement e) => e.AxisSystems).SelectMany((AxisSystem a) => a.Curves)) {
                item.ApplySlowRollCompensation = this._applySlowRollCompensation;
            }
            this.ShowAlarmLimits = this.CanShowAlarmLimits();
        }
        private void NotifyApplySlowRollCompensationChanged() {
            EventHandler applySlowRollCompensationChanged = this.ApplySlowRollCompensationChanged;
            if (applySlowRollCompensationChanged != null) {
                applySlowRollCompensationChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Trend phase axes always use linked full-display-range scaling in engineering units,
        /// ignoring the global scale setting.
        /// </summary>
        private void SetTrendPhaseAxisDefaultSettings(Axis axis) {
            axis.MinMaxLinked = true;
            axis.MinScaleMode = ScaleMode.FullDisplayRange;
            axis.MaxScaleMode = ScaleMode.FullDisplayRange;
            if (axis is ValueAxis valueAxis) {
                valueAxis.ValueMode = ValueMode.EngineeringUnits;
            }
        }
        /// <summary>
        /// The radial minimum is pinned to 0 manually. FDR allowed and configured: min manual, max
        /// FDR, unlinked. Any other configured mode: both ends follow it, linked. FDR configured
        /// but the group disallows it: min manual, max Auto.
        /// </summary>
        private static void SetRadialAxisDefaultSettings(ValueAxis axis) {
            if (!axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.PolarAmplitude, SubAreaComponentType.PolarMain)) && !axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.PolarAmplitude))) {
                throw new ArgumentException("Axis position group does not refer Cartesian Y or Polar R axis.", "axis");
            }
            axis.ManualRangeMin = 0f;
            if (axis.AxisPositionGroup.AllowFdr || !(LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode == ScaleMode.FullDisplayRange)) {
                if (LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode == ScaleMode.FullDisplayRange) {
                    axis.MinMaxLinked = false;
                    axis.MinScaleMode = ScaleMode.Manual;
                    axis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                }
                else {
                    axis.MinMaxLinked = true;
                    axis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                    axis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                }
            }
            else {
                axis.MinMaxLinked = false;
                axis.MinScaleMode = ScaleMode.Manual;
                axis.MaxScaleMode = ScaleMode.Auto;
            }
            // QuantityAsFdr selects the Fsd value mode; otherwise engineering units.
            axis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
        }
        /// <summary>
        /// The angle axis follows the global scale mode on both ends, linked, whether or not its
        /// group allows FDR.
        /// </summary>
        private void SetAngularAxisDefaultSettings(Axis axis) {
            axis.MinMaxLinked = true;
            axis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
            axis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
            if (axis is ValueAxis valueAxis) {
                valueAxis.ValueMode = (LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits);
            }
        }
    }
}
