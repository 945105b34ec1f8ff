/*
 * Bar plot document model built on the single-data plot model. It keeps its own X value axes, each
 * paired with a display-index auto-scale manager and a custom label manager, in two dictionaries
 * guarded by one reader-writer lock. Axes enter through GetNewXAxis or ReadXml and leave through
 * RemoveXAxis, and series additions, removals and display-state changes refresh the ranges and
 * labels of all registered X axes. Y axes for amplitude, phase and frequency sit in fixed-id
 * position groups, and the XML form nests the base model between the bar color and the X axes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Xml;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot {
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public sealed class BarPlotModel : SingleDataPlotModel {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(BarPlotModel));

        /// <summary>
        /// Element and attribute names shared by ReadXml and WriteXml; changing one breaks reading
        /// documents written with the other.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "BarPlotModel";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_CUSTOMBARCOLOR = "CustomBarColor";
        private const string XML_ELEMENT_XAXES = "XAxes";
        private const string XML_ELEMENT_XAXISITEM = "Item";
        
        /// <summary>
        /// Backing field of CustomBarColor, written straight to XML as an HTML color string.
        /// </summary>
        private Color m_customBarColor;
        /// <summary>
        /// Guards both manager dictionaries; with recursion allowed, a thread already holding it
        /// can enter again without a LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim m_xValueAxisManagersLock = new(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// The keys of this dictionary are the model's X axes: TryGetAxis searches them and
        /// WriteXml saves them, so an axis present only in the label manager dictionary is neither
        /// found nor written.
        /// </summary>
        private readonly Dictionary<ValueAxis, DisplayIndexValueAxisAutoScaleManager> m_xValueAxisAutoScaleManagers;
        private readonly Dictionary<ValueAxis, BarPlotModelXValueAxisCustomLabelManager> m_xValueAxisCustomLabelManagers;

        /// <summary>
        /// Fixed ids, so every instance gets the same position group ids; HasCustomAutoScaleManager
        /// recognises the Y groups by comparing against the three Y ids.
        /// </summary>
        private readonly Guid m_cartesianXAxisGroupId = new("12f28c39-874f-472f-b0c1-e81bc410b7ff");
        private readonly Guid m_cartesianYAmplitudeAxisGroupId = new("eef29eb1-71bd-4334-9cfd-9ded0fe932bb");
        private readonly Guid m_cartesianYPhaseAxisGroupId = new("508e274d-623f-4ee2-b236-64e96699ecd5");
        private readonly Guid m_cartesianYFrequencyAxisGroupId = new("b9745b88-8193-456c-9466-9203fcc04878");
        private AxisPositionGroup m_xAxisPositionGroup;
        
        #region events

        public event EventHandler<BarPlotModel, EventArgs> CustomBarColorChanged;

        #endregion

        /// <summary>
        /// Asks the base model first, then looks for an X axis with that id; SingleOrDefault throws
        /// if two registered X axes share the id.
        /// </summary>
        internal override bool TryGetAxis(Guid id, out Axis axis) {
            if (base.TryGetAxis(id, out axis)) {
                return true;
            }
            axis = m_xValueAxisAutoScaleManagers.Keys.SingleOrDefault(a => a.Id == id);
            return axis != null;
        }


        #region constructors

        /// <summary>
        /// Unlike the named constructor, this one neither calls Initialize nor takes defaults from
        /// the settings singletons; ReadXml calls Initialize once it has read everything.
        /// </summary>
        public BarPlotModel() : base(Resources.DocumentType_BarPlot) {
            RegisterErrorManagerEvents();
            InitializeAxisPositionGroups();
            m_xValueAxisAutoScaleManagers = new Dictionary<ValueAxis, DisplayIndexValueAxisAutoScaleManager>();
            m_xValueAxisCustomLabelManagers = new Dictionary<ValueAxis, BarPlotModelXValueAxisCustomLabelManager>();
        }

        /// <summary>
        /// Axis position groups and both dictionaries must exist before Initialize runs. The
        /// display flags, color mode and bar color then come from the bar plot settings.
        /// ShowAlarmLimits is worked out last so CanShowAlarmLimits sees the state already set.
        /// </summary>
        public BarPlotModel(string name) : base(name) {
            InitializeAxisPositionGroups();
            RegisterErrorManagerEvents();
            m_xValueAxisAutoScaleManagers = new Dictionary<ValueAxis, DisplayIndexValueAxisAutoScaleManager>();
            m_xValueAxisCustomLabelManagers = new Dictionary<ValueAxis, BarPlotModelXValueAxisCustomLabelManager>();
            
            Initialize();
            AmplitudeIsVisible = LantariaSingletonSettingsBase<BarPlotSettings>.Instance.DisplayAmplitude;
            PhaseIsVisible = LantariaSingletonSettingsBase<BarPlotSettings>.Instance.DisplayPhase;
            FrequencyIsVisible = LantariaSingletonSettingsBase<BarPlotSettings>.Instance.DisplayFrequency;
            TryToShowAlarmLimits = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.DisplayAlarmLimits;
            ShowLabels = LantariaSingletonSettingsBase<BarPlotSettings>.Instance.DisplayLabels;
            ColorMode = LantariaSingletonSettingsBase<BarPlotSettings>.Instance.ColorMode;
            CustomBarColor = LantariaSingletonSettingsBase<BarPlotSettings>.Instance.CustomBarColor;
            ShowAlarmLimits = CanShowAlarmLimits();
        }

        #endregion


        #region public methods

        /// <summary>
        /// The new axis joins the shared X position group and gets default settings before both
        /// managers are created for it, so the managers start from the configured axis.
        /// </summary>
        public ValueAxis GetNewXAxis() {
            var result = new ValueAxis(this) {
                AxisPositionGroup = m_xAxisPositionGroup
            };
            ApplyDefaultAxisSettings(result);
            m_xValueAxisManagersLock.EnterWriteLock();
            try {
                // Dictionary.Add throws on a duplicate key, but the axis was just created, so
                // neither dictionary already holds it.
                m_xValueAxisAutoScaleManagers.Add(result, new DisplayIndexValueAxisAutoScaleManager(result));
                m_xValueAxisCustomLabelManagers.Add(result, new BarPlotModelXValueAxisCustomLabelManager(this, result));
            } finally {
                m_xValueAxisManagersLock.ExitWriteLock();
            }
            return result;
        }

        /// <summary>
        /// The upgradeable read lock lets the lookups run first and be upgraded to write access
        /// only when an entry may be removed, while other upgradeable readers wait.
        /// </summary>
        public void RemoveXAxis(ValueAxis valueAxis) {
            m_xValueAxisManagersLock.EnterUpgradeableReadLock();
            try {
                if (m_xValueAxisAutoScaleManagers.TryGetValue(valueAxis, out var autoScaleManager)) {
                    autoScaleManager.Dispose();
                    m_xValueAxisManagersLock.EnterWriteLock();
                    try {
                        // The entry is removed only when no axis system of any element still has
                        // this axis as its Cartesian X axis; an axis still in use stays
                        // registered.
                        if (!AllAxisSystemElements.SelectMany(a => a.AxisSystems).Any(a => a.ContainsAxis(AxisId.CartesianX, valueAxis))) {
                            m_xValueAxisAutoScaleManagers.Remove(valueAxis);
                        }
                    } finally {
                        m_xValueAxisManagersLock.ExitWriteLock();
                    }
                }

                // Same rule for the label manager: the entry stays while some axis system still
                // uses the axis as X.
                if (m_xValueAxisCustomLabelManagers.TryGetValue(valueAxis, out var customLabelManager)) {
                    m_xValueAxisManagersLock.EnterWriteLock();
                    try {
                        if (!AllAxisSystemElements.SelectMany(a => a.AxisSystems).Any(a => a.ContainsAxis(AxisId.CartesianX, valueAxis))) {
                            m_xValueAxisCustomLabelManagers.Remove(valueAxis);
                        }   
                    } finally {
                        m_xValueAxisManagersLock.ExitWriteLock();
                    }
                }
            } finally {
                m_xValueAxisManagersLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Non-value axes are ignored. Axes whose group holds the Y amplitude, phase or frequency
        /// position get full display range scaling on both ends, and value mode Fsd when the
        /// QuantityAsFdr setting is on, engineering units when it is off. Axes in other groups that
        /// disallow FDR get automatic scaling. Axes in groups that allow FDR keep their settings.
        /// </summary>
        public override void ApplyDefaultAxisSettings(Axis axis) {
            if (axis is not ValueAxis valueAxis) {
                return;
            }

            if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SingleDataAmplitude))) {
                valueAxis.MinScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.MaxScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            } else if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SingleDataPhase))) {
                valueAxis.MinScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.MaxScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            } else if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SingleDataFrequency))) {
                valueAxis.MinScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.MaxScaleMode = ScaleMode.FullDisplayRange;
                valueAxis.ValueMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.QuantityAsFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            } else if (!axis.AxisPositionGroup.AllowFdr) {
                valueAxis.MinScaleMode = ScaleMode.Auto;
                valueAxis.MaxScaleMode = ScaleMode.Auto;
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// No series dimension is offered for cursor synchronisation.
        /// </summary>
        public override SeriesDimensionType CursorSyncSeriesDimensionType => null;

        public override IDocumentType Type => StandardDocumentTypeProvider.BarPlotType;

        public override IEnumerable<SingleData> AllSingleData {
            // Collects the single data of the Cartesian 2D axis systems of all elements; ToArray
            // takes a snapshot, so later changes to the axis systems do not show in the returned
            // sequence.
            get { return AllAxisSystemElements.SelectMany(e => e.AxisSystems.OfType<Cartesian2DAxisSystem>()).SelectMany(a => a.SingleDataList).ToArray(); }
        }

        public override IEnumerable<SingleData> ActiveSingleData {
            get { return ActiveAxisSystemElements.SelectMany(e => e.AxisSystems.OfType<Cartesian2DAxisSystem>()).SelectMany(a => a.SingleDataList).ToArray(); }
        }

        public override SeriesDimensionType BaseDimensionType {
            get { return SeriesDimensionType.Time; }
        }

        /// <summary>
        /// Only the no-cursor type is offered, so no data cursor can be chosen for bar plots.
        /// </summary>
        public override IEnumerable<DataCursorType> SupportedDataCursorTypes {
            get { return new[] { DataCursorType.NoDataCursor }; }
        }

        /// <summary>
        /// Setting an equal color does nothing. Otherwise the order is: model-changing notice,
        /// store, CustomBarColorChanged, model-changed notice.
        /// </summary>
        public Color CustomBarColor {
            get { return m_customBarColor; }
            set {
                if (value == m_customBarColor) { return; }
                NotifyModelChanging();
                m_customBarColor = value;
                NotifyCustomBarColorChanged();
                NotifyModelChanged();
            }
        }

        
        #endregion


        #region private methods

        /// <summary>
        /// The index counts the visible charts that come before the requested one, in the order
        /// amplitude, phase, frequency. Example: amplitude hidden, phase and frequency visible,
        /// asking for Frequency: amplitude adds nothing, phase is visible but does not match so the
        /// index becomes 1, and frequency matches, giving true with 1. A hidden or unlisted
        /// dimension gives false with -1.
        /// </summary>
        public override bool TryGetChartPositionIndex(SeriesDimensionType seriesDimensionType, out int chartPositionIndex) {
            chartPositionIndex = 0;
            if (AmplitudeVisible) {
                if (Equals(seriesDimensionType, SeriesDimensionType.Amplitude)) {
                    return true;
                }
                ++chartPositionIndex;
            }
            if (PhaseVisible) {
                if (Equals(seriesDimensionType, SeriesDimensionType.Phase)) {
                    return true;
                }
                ++chartPositionIndex;
            }
            if (FrequencyVisible && Equals(seriesDimensionType, SeriesDimensionType.Frequency)) {
                return true;
            }
            chartPositionIndex = -1;
            return false;
        }


        
        /// <summary>
        /// True for the three Y groups only; the X group is not included, and its auto-scale
        /// managers are the ones held in this class's dictionary.
        /// </summary>
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup) {
            return axisPositionGroup.Id == m_cartesianYAmplitudeAxisGroupId || axisPositionGroup.Id == m_cartesianYPhaseAxisGroupId || axisPositionGroup.Id == m_cartesianYFrequencyAxisGroupId;
        }

        /// <summary>
        /// Overlaid and separated modes each get their own bar plot manager; any other mode throws
        /// NotSupportedException.
        /// </summary>
        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode) {
            switch (displayMode) {
                case PlotDisplayMode.Overlaid:
                    return new BarPlotModelPlotModelManager(this);
                case PlotDisplayMode.Separated:
                    return new BarPlotAxisSystemManager(this);
                default:
                    throw new NotSupportedException("Displaymode '" + DisplayMode + "' is not yet supported by Custom BarPlots");
            }
        }

        #endregion


        #region persistence

        /// <summary>
        /// Walks the nodes of the reader and acts on three elements: the root for the bar color,
        /// Base for the base model, and XAxes for the X axes.
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            do {
                if (reader.NodeType == XmlNodeType.Element) {
                    if (reader.LocalName.Equals(XML_ELEMENT_PLOT_MODEL)) {
                        var customBarColorAttributeValue = reader.GetAttribute(XML_ATTRIBUTE_CUSTOMBARCOLOR);
                        // A missing or empty attribute keeps the current color, and one that
                        // ColorTranslator cannot parse is logged and skipped, so a bad color does
                        // not stop loading.
                        if (!string.IsNullOrEmpty(customBarColorAttributeValue)) {
                            try {
                                CustomBarColor = ColorTranslator.FromHtml(customBarColorAttributeValue);
                            } catch (Exception e) {
                                _logger.Error(e);
                            }
                        }
                    } else if (reader.LocalName.Equals(XML_ELEMENT_BASE)) {
                        // The subtree reader starts before Base; the first Read lands on Base and
                        // the second on the nested base model element that base.ReadXml expects.
                        using var baseReader = reader.ReadSubtree();
                        baseReader.Read(); // read base element
                        baseReader.Read(); // read plot model
                        base.ReadXml(baseReader);
                    } else if (reader.LocalName.Equals(XML_ELEMENT_XAXES)) {
                        using var xAxesReader = reader.ReadSubtree();
                        xAxesReader.Read(); // read: XAxes element
                        while (reader.Read()) {
                            // Each Item holds one value axis. It is created by the factory, read
                            // from the item's subtree, and then registered with both managers, as
                            // GetNewXAxis does for new axes.
                            if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals(XML_ELEMENT_XAXISITEM)) {
                                using var xAxesItemReader = reader.ReadSubtree();
                                xAxesItemReader.Read(); // read: XAxesElement
                                var valueAxis = (ValueAxis)AxisFactory.CreateAxis(AxisType.ValueAxis, this);
                                xAxesItemReader.Read(); // read: ValueAxis
                                valueAxis.ReadXml(xAxesItemReader);
                                m_xValueAxisManagersLock.EnterWriteLock();
                                try {
                                    m_xValueAxisAutoScaleManagers.Add(valueAxis, new DisplayIndexValueAxisAutoScaleManager(valueAxis));
                                    m_xValueAxisCustomLabelManagers.Add(valueAxis, new BarPlotModelXValueAxisCustomLabelManager(this, valueAxis));
                                } finally {
                                    m_xValueAxisManagersLock.ExitWriteLock();
                                }
                            }
                        }
                    }
                }
            } while (reader.Read());
            // WriteXml puts the X axes after Base, so axis references in the axis systems can be
            // resolved only once the whole document has been read.
            AllAxisSystemElements.SelectMany(e => e.AxisSystems).ForEach(a => a.ResolveAxes());

            // Alarm limit visibility depends on state just read, so it is recomputed before
            // Initialize runs.
            ShowAlarmLimits = CanShowAlarmLimits();
            Initialize();
        }

        /// <summary>
        /// Writes a BarPlotModel element holding the CustomBarColor attribute in HTML form, a Base
        /// element wrapping the base model's output, and an XAxes element with one Item per X axis.
        /// This is the layout ReadXml expects.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            writer.WriteAttributeString(XML_ATTRIBUTE_CUSTOMBARCOLOR, ColorTranslator.ToHtml(m_customBarColor));

            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(XML_ELEMENT_XAXES);
            foreach (var valueAxis in m_xValueAxisAutoScaleManagers.Keys) {
                writer.WriteStartElement(XML_ELEMENT_XAXISITEM);
                valueAxis.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // Closes the BarPlotModel element opened at the start.
            writer.WriteEndElement();
        }

        #endregion


        #region custom axis system managers

        /// <summary>
        /// Lets the base model handle the series first, then refreshes X axis ranges and labels so
        /// they match the new series set.
        /// </summary>
        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList) {
            base.HandleSeriesAdded(seriesList);
            UpdateXAxesRangeAndCustomLabels();
        }

        protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList) {
            base.HandleSeriesRemoved(seriesList);
            UpdateXAxesRangeAndCustomLabels();
        }

        protected override void HandleAllSeriesRemoved() {
            base.HandleAllSeriesRemoved();
            UpdateXAxesRangeAndCustomLabels();
        }

        protected override void HandleSeriesDisplayStateChanged(ISeries series, bool propagateSync, bool useCursorSmartLoader) {
            base.HandleSeriesDisplayStateChanged(series, propagateSync, useCursorSmartLoader);
            UpdateXAxesRangeAndCustomLabels();
        }

        /// <summary>
        /// A split mode change is handled as a baseline-support change, without calling the base
        /// handler.
        /// </summary>
        protected override void HandleSplitModeDescriptorChanged() {
            HandleSupportsBaselineChanged();
        }

        /// <summary>
        /// One X group covers the Cartesian X position of all three charts, so each X axis can
        /// serve amplitude, phase and frequency. Each Y group covers a single chart.
        /// </summary>
        private void InitializeAxisPositionGroups() {
            m_xAxisPositionGroup = new AxisPositionGroup(m_cartesianXAxisGroupId, new[] {
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SingleDataAmplitude),
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SingleDataPhase),
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SingleDataFrequency)
            }, false, false);
            RegisterAxisPositionGroup(m_xAxisPositionGroup);
            RegisterAxisPositionGroup(new AxisPositionGroup(m_cartesianYAmplitudeAxisGroupId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SingleDataAmplitude) }, true, false));
            RegisterAxisPositionGroup(new AxisPositionGroup(m_cartesianYPhaseAxisGroupId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SingleDataPhase) }, true, false));
            RegisterAxisPositionGroup(new AxisPositionGroup(m_cartesianYFrequencyAxisGroupId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SingleDataFrequency) }, true, false));
        }

        /// <summary>
        /// Ranges are updated first, then the custom labels of every registered X axis.
        /// </summary>
        private void UpdateXAxesRangeAndCustomLabels() {
            m_xValueAxisAutoScaleManagers.Values.ForEach(a => a.UpdateRange());
            m_xValueAxisCustomLabelManagers.Values.ForEach(a => a.Update());
        }

        #endregion


        #region show alarm limits

        /// <summary>
        /// Baseline and slow roll compensation changes both affect whether alarm limits can be
        /// shown, so each handler recomputes ShowAlarmLimits after the base handler.
        /// </summary>
        protected override void HandleBaselineSettingsChanged() {
            base.HandleBaselineSettingsChanged();
            ShowAlarmLimits = CanShowAlarmLimits();
        }

        protected override void HandleApplySlowRollCompensationChanged() {
            base.HandleApplySlowRollCompensationChanged();
            ShowAlarmLimits = CanShowAlarmLimits();
        }
        #endregion
        
        /// <summary>
        /// Raises CustomBarColorChanged with empty arguments; the CustomBarColor setter calls it
        /// between the model-changing and model-changed notices.
        /// </summary>
        public void NotifyCustomBarColorChanged() {
            CustomBarColorChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
