/*
 * Defines a sealed Cartesian plot model for high-speed waveform-point and state data, drawn
 * against the configured X dimension with an amplitude Y axis. It narrows what the base model
 * accepts (series kinds, data types, sampling mode) and fixes baseline and slow-roll compensation
 * by throwing on their setters. Both constructors register two axis position groups keyed by
 * instance GUIDs, and only the Y group is reported as having its own auto-scale manager. XML
 * output wraps the base model's content in two elements, and reading ends by calling Initialize.
 * Data cursor changes run under an upgradeable read lock, replace any existing cursor, and raise
 * notifications before and after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.DataSourceWrapper;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Utils;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public sealed class LongWaveformPlotModel : Cartesian2DPlotModel, IDataCursorOwner1BaseDimension {

        #region fields

        private const int DATA_COMMAND_QUEUE_CAPACITY = 64;
        private const double SERIES_RATIO = 0.7;
        private const double PLOT_OVERHEAD = 500000;

        private const string XML_ELEMENT_PLOT_MODEL = "LongWaveformPlotModel";
        private const string XML_ELEMENT_BASE = "Base";

        /// <summary>
        /// The second constructor overwrites this with an equal extractor, so every instance holds
        /// a time-dimension extractor for zoom constraints.
        /// </summary>
        private readonly Cartesian2DAxisSystemDataConstraintsExtractor _dataConstraintsExtractor = new Cartesian2DAxisSystemDataConstraintsExtractor(new IDimensionDataConstraintExtractor[] { new TimeDimensionDataConstraintExtractor() });

        /// <summary>
        /// These default group ids serve the parameterless constructor; the other constructor
        /// overwrites both before InitializeAxisPositionGroups reads them.
        /// </summary>
        private readonly Guid _cartesianXAxisId = new Guid("996CC6C3-4287-4C63-B929-8295A842D04E");
        private readonly Guid _cartesianYAxisId = new Guid("CF3B6B7C-7125-46B3-A28D-53320A28D7AC");

        #endregion

        #region properties

        protected override double SeriesRatio { get { return SERIES_RATIO; } }

        public override IDocumentType Type {
            get { return StandardDocumentTypeProvider.LongWaveformPlotType; }
        }

        public override double PerformancePlotOverhead { get { return PLOT_OVERHEAD; } }

        public override Lantaria.Common.Configuration.DataCategory DataCategory {
            get { return Lantaria.Common.Configuration.DataCategory.Collected; }
        }

        public override SeriesDimensionType CursorSyncSeriesDimensionType {
            get { return SeriesDimensionType.Time; }
        }

        public override SeriesDimensionType BaseDimensionType {
            get { return XDimensionType; }
        }

        public override IEnumerable<DataCursorType> SupportedDataCursorTypes {
            get {
                return new[] {
                        DataCursorType.NoDataCursor,
                        DataCursorType.SingleDataCursor,
                        DataCursorType.DualDataCursor
                    };
            }
        }

        /// <summary>
        /// Reads always return Off; any assignment throws, so callers must not set it on this
        /// model.
        /// </summary>
        public override BaselineMode BaselineMode {
            get { return BaselineMode.Off; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Reads always return false; any assignment throws NotSupportedException.
        /// </summary>
        public override bool ApplySlowRollCompensation {
            get { return false; }
            set { throw new NotSupportedException(); }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Unlike the other constructor, this one neither calls Initialize nor sets the cursor type
        /// or ShowPoints; ReadXml calls Initialize once it has read the document.
        /// </summary>
        public LongWaveformPlotModel()
                            : base(Resources.DocumentType_LongWaveformPlot, DATA_COMMAND_QUEUE_CAPACITY) {
            InitializeAxisPositionGroups();
            this.RegisterErrorManagerEvents();
        }

        /// <summary>
        /// The ids must be assigned before InitializeAxisPositionGroups, because that method builds
        /// the groups from them.
        /// </summary>
        public LongWaveformPlotModel(string name, SeriesDimensionType xDimensionType)
                            : base(name, DATA_COMMAND_QUEUE_CAPACITY, xDimensionType) {
            this._dataConstraintsExtractor = new Cartesian2DAxisSystemDataConstraintsExtractor(new IDimensionDataConstraintExtractor[] { new TimeDimensionDataConstraintExtractor() });

            this._cartesianXAxisId = new Guid("6AD63938-1E2B-4A15-8D85-B11F37F56D43");
            this._cartesianYAxisId = new Guid("185A11C5-DC39-4075-A7E4-423F49318753");

            InitializeAxisPositionGroups();
            Initialize();

            this.DataCursorType = DataCursorType.SingleDataCursor;
            this.ShowPoints = false;

            this.RegisterErrorManagerEvents();
        }

        #endregion

        #region IPlotModel interface

        public override IPlotModelErrorManager CreateErrorManager() {
            return new LongWaveformPlotModelErrorManager(this);
        }

        public override bool IsSeriesSupported(ISeries series) {
            return series is ILongWaveformSeries || series is StateSeries;
        }

        public override bool IsDataTypeSupported(DataType dataType) {
            return dataType == DataType.Waveform ||
                   dataType == DataType.Rotor ||
                   dataType == DataType.WaveformPoint ||
                   dataType == DataType.State;
        }

        /// <summary>
        /// State wrappers are always accepted, and waveform-point wrappers only in HighSpeed
        /// sampling mode. For example, a waveform-point wrapper in any other mode, or any other
        /// wrapper type, yields false.
        /// </summary>
        public override bool IsDataSupported(ISeriesDocumentModelDataSourceWrapper dataSourceWrapper) {
            if (dataSourceWrapper is StateEntityDataSourceWrapper) {
                return true;
            }

            IWaveformPointDataEntityDataSourceWrapper longWaveformDataSourceWrapper = dataSourceWrapper as IWaveformPointDataEntityDataSourceWrapper;
            // This type test matches the null outcome of the as-cast above, so the wrapper is
            // non-null past this point.
            if (!(dataSourceWrapper is IWaveformPointDataEntityDataSourceWrapper)) {
                return false;
            }
            
            return longWaveformDataSourceWrapper.SamplingMode == SamplingMode.HighSpeed;
        }

        /// <summary>
        /// Yields at most one range: only when X is Time and the shared main X axis is a TimeAxis;
        /// otherwise the list is empty. The includeHiddenChartDimensions flag is not consulted.
        /// </summary>
        public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions) {
            List<ISeriesDimensionRange> plotDimensionRanges = new List<ISeriesDimensionRange>();

            if (this.XDimensionType.Equals(SeriesDimensionType.Time)) {
                TimeAxis axis = GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.Main, AxisType.TimeAxis) as TimeAxis;
                if (axis != null) {
                    plotDimensionRanges.Add(GetDimensionRange(axis, this.XDimensionType));
                }
            }

            return plotDimensionRanges;
        }

        /// <summary>
        /// The main X position maps to Time and the main Y position to Amplitude. X is tested
        /// first, so a group holding both positions yields Time, and any other group yields an
        /// empty sequence.
        /// </summary>
        public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup) {
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main))) {
                return new List<SeriesDimensionType> { SeriesDimensionType.Time };
            } else if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main))) {
                return new SeriesDimensionType[] { SeriesDimensionType.Amplitude };
            }

            return new SeriesDimensionType[] { };
        }

        /// <summary>
        /// Only the X axis qualifies, whatever the sub-area; any other axis throws
        /// NotSupportedException.
        /// </summary>
        public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType) {
            if (axisId != AxisId.CartesianX) {
                throw new NotSupportedException($"Only the X axis is configurable; {axisId} is not supported by this method.");
            }

            return this.XDimensionType;
        }

        /// <summary>
        /// Deliberately empty: no per-axis defaults are applied for this plot type.
        /// </summary>
        public override void ApplyDefaultAxisSettings(Axis axis) {

        }

        /// <summary>
        /// Inactive models send nothing. Otherwise the zoomed resolution limits for the Collected
        /// category and the active axis elements are turned into a time constraint and passed to
        /// ZoomSmartLoader.
        /// </summary>
        public override void HandleZoomSmartLoaderConstraintsChanged() {
            if (this.Active) {
                SizeHelper.Instance.GetZoomedResolution(out int lowLimit, out int highLimit, this.DataCategory);
                var condition = this._dataConstraintsExtractor.ExtractConstraints(this.ActiveAxisSystemElements, lowLimit, highLimit);
                this.NotifySmartLoadingFilterChanged(ZoomSmartLoader.Instance, condition);
            }
        }

        #endregion

        #region Cartesian2DPlotModel overrides

        /// <summary>
        /// True only for this instance's Y group id, so the X group relies on the base
        /// auto-scaling.
        /// </summary>
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup) {
            return (axisPositionGroup.Id == this._cartesianYAxisId);
        }

        /// <summary>
        /// Overlaid and Separated each get their own manager; any other mode throws.
        /// </summary>
        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode) {
            switch (displayMode) {
                case PlotDisplayMode.Overlaid:
                    return new LongWaveformAxisSystemManager(this);
                case PlotDisplayMode.Separated:
                    return new AxisSystemManager_LongWaveformPlotModel(this);
                default:
                    throw new NotSupportedException($"DisplayMode '{this.DisplayMode}' is not supported!");
            }
        }

        /// <summary>
        /// Produces &lt;LongWaveformPlotModel&gt;&lt;Base&gt;base
        /// content&lt;/Base&gt;&lt;/LongWaveformPlotModel&gt;, the layout ReadXml expects.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            writer.WriteStartElement(XML_ELEMENT_BASE);

            base.WriteXml(writer);

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Walks every remaining node of the reader. The outer element is skipped, unknown elements
        /// are ignored, and only Base is passed to the base class through a subtree reader.
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            do {
                if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.LocalName) {
                        case XML_ELEMENT_PLOT_MODEL:
                            break;
                        case XML_ELEMENT_BASE:
                            // The subtree reader stops at the end of Base, so base.ReadXml cannot
                            // consume siblings, and disposing it leaves the outer reader after
                            // Base.
                            using (XmlReader subTreeReader = reader.ReadSubtree()) {
                                subTreeReader.Read(); // read <Base> Element
                                // Moves to Base's first child so that base.ReadXml starts inside
                                // the element, not on its start tag.
                                subTreeReader.Read();
                                base.ReadXml(subTreeReader);
                            }
                            break;
                    }
                }
            } while (reader.Read());

            // Runs once the whole input is consumed, so initialization sees the restored base
            // state.
            Initialize();
        }

        #endregion

        #region others

        /// <summary>
        /// Each group holds one main-area position; the two boolean flags are set in opposite order
        /// for X and Y.
        /// </summary>
        private void InitializeAxisPositionGroups() {
            this.RegisterAxisPositionGroup(new AxisPositionGroup(this._cartesianXAxisId, new[] { new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main) },
                                                                false, true));
            this.RegisterAxisPositionGroup(new AxisPositionGroup(this._cartesianYAxisId, new[] { new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main) },
                                                                true, false));
        }

        /// <summary>
        /// The base call comes first; a cursor type other than the three listed only updates the
        /// base state.
        /// </summary>
        protected override void SetDataCursorType(DataCursorType dataCursorType) {
            base.SetDataCursorType(dataCursorType);
            if (dataCursorType.Equals(DataCursorType.NoDataCursor)) {
                this.RemoveDataCursor();
            } else if (dataCursorType.Equals(DataCursorType.SingleDataCursor)) {
                this.InitializeSingleDataCursor();
            } else if (dataCursorType.Equals(DataCursorType.DualDataCursor)) {
                this.InitializeDualDataCursor();
            }
        }

        /// <summary>
        /// If a single cursor already exists, it returns inside the try: the finally still releases
        /// the lock, but no change notifications are raised.
        /// </summary>
        private void InitializeSingleDataCursor() {
            this.DataCursorLock.EnterUpgradeableReadLock();
            try {
                if (this.DataCursor is SingleDataCursor1Index) {
                    return;
                }

                this.NotifyBeforeDataCursorChanged();
                this.HandleBeforeDataCursorChanged();

                // The old cursor is removed while the lock is held, between the before-change and
                // after-change notifications.
                if (this.DataCursor != null) {
                    this.RemoveDataCursor();
                }

                // Takes the first ISeries1Index that passes CanShowDataCursorForSeries; if none
                // does, DataCursor stays unset, yet the after-change notifications still fire.
                var firstAvailableSeries = this.Series.OfType<ISeries1Index>().FirstOrDefault(this.CanShowDataCursorForSeries);
                if (firstAvailableSeries != null) {
                    this.DataCursor = new SingleDataCursor1Index(this, firstAvailableSeries);
                }
            } finally {
                this.DataCursorLock.ExitUpgradeableReadLock();
            }
            // After-change handling runs only once the lock has been released.
            this.HandleDataCursorChanged();
            this.NotifyDataCursorChanged();
        }

        /// <summary>
        /// Follows the same sequence as the single cursor, but with a fallback when choosing the
        /// series.
        /// </summary>
        private void InitializeDualDataCursor() {
            this.DataCursorLock.EnterUpgradeableReadLock();
            try {
                if (this.DataCursor is DualDataCursor1Index) {
                    return;
                }

                this.NotifyBeforeDataCursorChanged();
                this.HandleBeforeDataCursorChanged();

                if (this.DataCursor != null) {
                    this.RemoveDataCursor();
                }

                var firstVisibleAvailableSeries = this.Series.OfType<ISeries1Index>().FirstOrDefault(this.CanShowDataCursorForSeries);
                if (firstVisibleAvailableSeries == null) {
                    // If no series passes CanShowDataCursorForSeries, the first visible
                    // ISeries1Index is taken; with none visible, no dual cursor is created.
                    firstVisibleAvailableSeries = this.Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);
                }
                var series = firstVisibleAvailableSeries;

                if (series != null) {
                    this.DataCursor = new DualDataCursor1Index(this, series);
                }
            } finally {
                this.DataCursorLock.ExitUpgradeableReadLock();
            }
            this.HandleDataCursorChanged();
            this.NotifyDataCursorChanged();
        }

        #endregion
    }
}
