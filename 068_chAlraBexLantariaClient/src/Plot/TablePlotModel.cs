using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// The plot model for the table plot.
    /// </summary>
    public sealed class TablePlotModel : SeriesDocumentModel, IBaselinePlotModel, ILiveDataValidityChecker
    {
        private const string XML_ELEMENT_TABLE_PLOT_MODEL = "TablePlotModel";

        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ELEMENT_PHYSICAL_QUANTITY_INFOS = "PhysicalQuantityInfos";

        private const string XML_ATTRIBUTE_BASELINE_MODE = "BaselineMode";
        private const string XML_ATTRIBUTE_TRY_SHOW_ALARM_STATE = "TryShowAlarmState";
        private const string XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION = "ApplySlowRollCompensation";
        private const string XML_ATTRIBUTE_ZERO_GAP = "ZeroGap";
        private const string XML_ATTRIBUTE_AMPLITUDE_VISIBLE = "AmplitudeVisible";
        private const string XML_ATTRIBUTE_PHASE_VISIBLE = "PhaseVisible";
        private const string XML_ATTRIBUTE_FREQUENCY_VISIBLE = "FrequencyVisible";
        private const string XML_ATTRIBUTE_VALIDITY_TIMEOUT = "ValidityTimeout";
        private const string XML_ATTRIBUTE_TABLE_PLOT_DISPLAY_MODE = "TablePlotDisplayModeDefinition";

        /// <summary>
        /// Static checking interval (being able able to control more than 1 TablePlot (different interval -> not static)
        /// </summary>
        private static readonly TimeSpan _liveDataValidityCheckInterval = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Plot overhead.
        /// </summary>
        private const double PLOT_OVERHEAD = 500000;

        /// <summary>
        /// Ratio of single plots.
        /// </summary>
        private const double SERIES_RATIO = 0.5d;

        private const int DATA_COMMAND_QUEUE_CAPACITY = 512;

        /// <summary>
        /// Indicates wether the plot supports the baseline feature or not.
        /// </summary>
        private bool _supportsBaseline;

        /// <summary>
        /// The baseline mode.
        /// </summary>
        private BaselineMode _baselineMode;

        /// <summary>
        /// Indicates wether the slow roll compensation shall be applied for the shaft centerline plot or not.
        /// </summary>
        private bool _applySlowRollCompensation;

        /// <summary>
        /// Indicates wether the alarm state shall be displayed if possible or not.
        /// </summary>
        private bool _tryShowAlarmState;

        /// <summary>
        /// Indicates wether the zero gap feature shall be applied for the steady display or not.
        /// </summary>
        private bool _zeroGap;

        /// <summary>
        /// Validity timeout interval of the data coming from the physical quantity.
        /// </summary>
        private TimeSpan _validityTimeout;

        /// <summary>
        /// Indicates wether the amplitudes of the plot are displayed or not.
        /// </summary>
        private VisibleState _amplitudeVisible;

        /// <summary>
        /// Indicates wether the phase values of the plot are displayed or not.
        /// </summary>
        private VisibleState _phaseVisible;

        /// <summary>
        /// Indicates wether the frequency values of the plot are displayed or not.
        /// </summary>
        private VisibleState _frequencyVisible;

        private readonly PlotMeasurementsGroup _plotMeasurementsGroup;

        /// <summary>
        /// The table plots display mode.
        /// </summary>
        private TablePlotDisplayModeDefinition _tablePlotDisplayMode = TablePlotDisplayModeDefinition.Auto;

        /// <summary>
        /// Indicated whether an alarm state shall be displayed or not.
        /// </summary>
        private bool _alarmStateDisplayed = true;

        /// <summary>
        /// The current display date and time.
        /// </summary>
        private DateTime? _currentDisplayDateTime;

        /// <summary>
        /// Occurs when the supports baseline flag has changed.
        /// </summary>
        public event EventHandler SupportsBaselineChanged;

        /// <summary>
        /// Occurs when the baseline mode has changed.
        /// </summary>
        public event EventHandler BaselineModeChanged;

        /// <summary>
        /// Occurs when the apply slow roll compensation flag has changed.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, EventArgs> ApplySlowRollCompensationChanged;

        /// <summary>
        /// Occurs when the zero gap flag has changed.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, EventArgs> ZeroGapChanged;

        /// <summary>
        /// Occurs when a measurement is added.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, Lantaria.EventArgs<IEnumerable<SingleDataPlotMeasurements>>> MeasurementAdded;

        /// <summary>
        /// Occurs when a measurement is removed.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, Lantaria.EventArgs<IEnumerable<SingleDataPlotMeasurements>>> MeasurementRemoved;

        /// <summary>
        /// Occurs when all measurements are removed.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, EventArgs> AllMeasurementRemoved;

        public event Lantaria.EventHandler<TablePlotModel, EventArgs<bool>> MeasurementPathsChanged;

        /// <summary>
        /// Occurs when the alarm state displayed flag has changed.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, EventArgs> AlarmStateDisplayedChanged;

        /// <summary>
        /// Occurs when the amplitudes visible flag has changed.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, EventArgs> AmplitudeVisibleChanged;

        /// <summary>
        /// Occurs when the phase visible flag has changed.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, EventArgs> PhaseVisibleChanged;

        /// <summary>
        /// Occurs when the frequency visible flag has changed.
        /// </summary>
        public event Lantaria.EventHandler<TablePlotModel, EventArgs> FrequencyVisibleChanged;

        /// <summary>
        /// Occurs when the table plots display mode has changed.
        /// </summary>
        public event EventHandler TablePlotDisplayModeChanged;

        /// <summary>
        /// Gets the series ratio.
        /// </summary>
        protected override double SeriesRatio => SERIES_RATIO;

        /// <summary>
        /// Gets the plot overhead.
        /// </summary>
        public override double PerformancePlotOverhead => PLOT_OVERHEAD;

        /// <summary>
        /// Creates the error manager.
        /// </summary>
        /// <returns>The error manager.</returns>
        public override IPlotModelErrorManager CreateErrorManager()
        {
            return new TablePlotModelErrorManager(this);
        }

        /// <summary>
        /// Gets the supports specific value flag.
        /// </summary>
        public override bool SupportsSpecificValue => true;

        /// <summary>
        /// Gets the document type.
        /// </summary>
        public override IDocumentType Type => StandardDocumentTypeProvider.TablePlotType;

        /// <summary>
        /// Gets the maximum number of series that the model can handle.
        /// </summary>
        public override int MaximumNumberOfSeriesPerPlot => int.MaxValue;

        public IEnumerable<SingleDataPlotMeasurements> Measurements => _plotMeasurementsGroup.Measurements;

        /// <summary>
        /// Gets a value indicating whether [supports baseline].
        /// </summary>
        public bool SupportsBaseline
        {
            get { return _supportsBaseline; }
            private set
            {
                if (_supportsBaseline != value)
                {
                    _supportsBaseline = value;

                    // The measurements are updated before listeners hear of the change, because
                    // every dimension's effective mode depends on this flag.
                    HandleBaselineSettingsChanged();

                    SupportsBaselineChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the table plot display mode.
        /// </summary>
        public TablePlotDisplayModeDefinition TablePlotDisplayMode
        {
            get { return _tablePlotDisplayMode; }
            set
            {
                if (value.Equals(_tablePlotDisplayMode))
                {
                    return;
                }

                // The changing notification is raised before the field is updated and the changed
                // notification after it, so listeners see the old value on the first and the new
                // value on the second.
                NotifyModelChanging();

                _tablePlotDisplayMode = value;

                NotifyTablePlotDisplayModeChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Gets or sets the baseline mode.
        /// </summary>
        public BaselineMode BaselineMode
        {
            get { return _baselineMode; }
            set
            {
                if (value.Equals(_baselineMode))
                {
                    return;
                }

                NotifyModelChanging();

                _baselineMode = value;

                // The baseline settings are pushed to the measurements before BaselineModeChanged
                // fires, so handlers already see updated dimensions and alarm state.
                HandleBaselineSettingsChanged();

                NotifyBaselineModeChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [apply slow roll compensation].
        /// </summary>
        public bool ApplySlowRollCompensation
        {
            get { return _applySlowRollCompensation; }
            set
            {
                if (value.Equals(_applySlowRollCompensation))
                {
                    return;
                }

                NotifyModelChanging();

                _applySlowRollCompensation = value;
                // The flag is propagated and the alarm state recomputed before the change event
                // fires.
                HandleApplySlowRollCompensationChanged();

                NotifyApplySlowRollCompensationChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [zero gap] is used.
        /// </summary>
        public bool ZeroGap
        {
            get { return _zeroGap; }
            set
            {
                if (_zeroGap == value)
                    return;

                NotifyModelChanging();

                _zeroGap = value;
                HandleZeroGapChanged();

                NotifyZeroGapChanged();
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Gets the common path.
        /// </summary>
        public string CommonPath { get; private set; }

        /// <summary>
        /// Gets the physical quantity infos.
        /// </summary>
        public IEnumerable<PhysicalQuantityInfo> PhysicalQuantityInfos => _plotMeasurementsGroup.PhysicalQuantityInfos;

        /// <summary>
        /// Gets or sets a value indicating whether [try show alarm state].
        /// </summary>
        public bool TryShowAlarmState
        {
            get { return _tryShowAlarmState; }
            set
            {
                if (_tryShowAlarmState == value)
                {
                    return;
                }

                // This setter raises no change event of its own and does not mark the model as
                // changing. Only the derived AlarmStateDisplayed notifies listeners, and only when
                // its value actually flips.
                _tryShowAlarmState = value;

                AlarmStateDisplayed = CanShowAlarmState();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [alarm state displayed].
        /// </summary>
        public bool AlarmStateDisplayed
        {
            get { return _alarmStateDisplayed; }
            set
            {
                if (_alarmStateDisplayed != value)
                {
                    _alarmStateDisplayed = value;
                    NotifyAlarmDisplayedStateChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the amplitude visible flag.
        /// </summary>
        public VisibleState AmplitudeVisible
        {
            get { return _amplitudeVisible; }
            set
            {
                if (_amplitudeVisible != value)
                {
                    _amplitudeVisible = value;

                    NotifyAmplitudeVisibleChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the phase visible flag.
        /// </summary>
        public VisibleState PhaseVisible
        {
            get { return _phaseVisible; }
            set
            {
                if (_phaseVisible != value)
                {
                    _phaseVisible = value;

                    NotifyPhaseVisibleChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the frequency visible state.
        /// </summary>
        public VisibleState FrequencyVisible
        {
            get { return _frequencyVisible; }
            set
            {
                if (_frequencyVisible != value)
                {
                    _frequencyVisible = value;

                    NotifyFrequencyVisibleChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets validity timeout interval. If elapsed, the state of the physical
        /// quantity is set to "Time out" and the measurements are invalidated.
        /// </summary>
        public TimeSpan ValidityTimeout
        {
            get { return _validityTimeout; }
            set
            {
                if (_validityTimeout != value)
                {
                    _validityTimeout = value;
                    // Unlike the other settings, this setter raises no event and does not notify a
                    // model change.
                    HandleValidityTimeoutChanged();
                }
            }
        }

        /// <summary>
        /// Gets the data category.
        /// </summary>
        public override DataCategory DataCategory => DataCategory.SinglePoint;

        /// <summary>
        /// Gets the checking interval for <see cref="ILiveDataValidityChecker"/>.
        /// </summary>
        public TimeSpan CheckInterval => _liveDataValidityCheckInterval;

        /// <summary>
        /// Initializes a new instance of the <see cref="TablePlotModel"/> class.
        /// </summary>
        public TablePlotModel() : base(Resources.DocumentType_TablePlot, DATA_COMMAND_QUEUE_CAPACITY)
        {
            // The constructor without a name does not call Initialize or apply the default
            // settings. It leaves every setting at its field default for ReadXml to fill in, and
            // ReadXml calls Initialize at the end.
            RegisterErrorManagerEvents();
            _plotMeasurementsGroup = new PlotMeasurementsGroup(true);
            // This subscription is removed in Dispose. Both constructors add it exactly once.
            HierarchicalNameManager.PathsChanged += OnSeriesNameManagerPathsChanged;

            RegisterPlotMeasurementGroupEvents();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TablePlotModel"/> class.
        /// </summary>
        /// <param name="name">Name.</param>
        public TablePlotModel(string name) : base(name, DATA_COMMAND_QUEUE_CAPACITY)
        {
            RegisterErrorManagerEvents();
            _plotMeasurementsGroup = new PlotMeasurementsGroup(true);

            Initialize();

            // The settings go through their setters, so measurements, events and model-change
            // notifications stay consistent with the stored values. Measurements are still empty
            // at this point.
            TablePlotDisplayMode = TablePlotDisplayModeDefinition.Auto;
            BaselineMode = BaselineMode.Off;
            ValidityTimeout = TimeSpan.FromSeconds(15);
            FrequencyVisible = TablePlotSettings.Instance.DisplayFrequency ? VisibleState.Visible : VisibleState.NotVisible;
            PhaseVisible = TablePlotSettings.Instance.DisplayPhase ? VisibleState.Visible : VisibleState.NotVisible;
            AmplitudeVisible = TablePlotSettings.Instance.DisplayAmplitude ? VisibleState.Visible : VisibleState.NotVisible;
            // The field is set directly rather than through TryShowAlarmState, and
            // AlarmStateDisplayed is computed on the next line. At this point CanShowAlarmState
            // still sees the slow-roll flag and baseline mode from before the next lines run, so
            // it is computed again each time those setters change them.
            _tryShowAlarmState = GeneralPlotSettings.Instance.DisplayAlarmLimits;
            AlarmStateDisplayed = CanShowAlarmState();
            ZeroGap = GeneralPlotSettings.Instance.DisplayZeroGap;
            ApplySlowRollCompensation = GeneralPlotSettings.Instance.ApplySlowRollCompensation;
            // A stored Overlaid baseline mode is not taken over; this plot then starts with Off
            // instead, while any other stored mode is used as is.
            BaselineMode = GeneralPlotSettings.Instance.BaselineMode == Lantaria.Client.Plot.BaselineMode.Overlaid ? Lantaria.Client.Plot.BaselineMode.Off : GeneralPlotSettings.Instance.BaselineMode;

            HierarchicalNameManager.PathsChanged += OnSeriesNameManagerPathsChanged;

            RegisterPlotMeasurementGroupEvents();
        }

        /// <summary>
        /// Checks if the specified <paramref name="series"/> is supported by this plot or not.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <returns><c>true</c> if the specified <paramref name="series"/> is supported; otherwise, <c>false</c>.</returns>
        public override bool IsSeriesSupported(ISeries series)
        {
            return series is IDataSeries dataSeries && IsDataTypeSupported(dataSeries.DataType);
        }

        /// <summary>
        /// Gets a value indicating whether series of the specified <paramref name="dataType"/> are supported or not.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <returns><c>true</c> if series of the specified <paramref name="dataType"/> are supported; otherwise, <c>false</c>.</returns>
        public override bool IsDataTypeSupported(DataType dataType)
        {
            // Only these scalar and phasor-like data types can be shown as table values. Any other
            // type of data series is rejected.
            return dataType == DataType.Scalar || dataType == DataType.Vector || dataType == DataType.Phasor || dataType == DataType.Cartesian || dataType == DataType.FrequencyLine;
        }

        /// <summary>
        /// Removes the measurements.
        /// </summary>
        public void RemoveMeasurements(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            RemoveSeries(measurements.Select(m => m.Series).ToArray());
        }

        /// <summary>
        /// Removes all measurements.
        /// </summary>
        public void RemoveAllMeasurements()
        {
            RemoveAllSeries();
        }

        /// <summary>
        /// Called when series name has been set on name manager.
        /// </summary>
        private void OnSeriesNameManagerPathsChanged(object sender, Boolean commonPathChanged)
        {
            // CommonPath is cached before listeners are told, so handlers read the updated value.
            // The bool passed on says whether the common path itself changed.
            CommonPath = HierarchicalNameManager.CommonPath;
            MeasurementPathsChanged?.Invoke(this, new EventArgs<bool>(commonPathChanged));
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">Writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_TABLE_PLOT_MODEL);

            writer.WriteAttributeString(XML_ATTRIBUTE_TRY_SHOW_ALARM_STATE, _tryShowAlarmState.ToString());
            // The baseline mode, visibility states and display mode go through writer overloads
            // that take non-string values. The timeout is written as ticks, and the display mode
            // as its DefinitionId, which is what ReadXml parses back.
            writer.WriteAttributeString(XML_ATTRIBUTE_BASELINE_MODE, _baselineMode);
            writer.WriteAttributeString(XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION, _applySlowRollCompensation);
            writer.WriteAttributeString(XML_ATTRIBUTE_ZERO_GAP, _zeroGap);
            writer.WriteAttributeString(XML_ATTRIBUTE_AMPLITUDE_VISIBLE, _amplitudeVisible);
            writer.WriteAttributeString(XML_ATTRIBUTE_PHASE_VISIBLE, _phaseVisible);
            writer.WriteAttributeString(XML_ATTRIBUTE_FREQUENCY_VISIBLE, _frequencyVisible);
            writer.WriteAttributeString(XML_ATTRIBUTE_VALIDITY_TIMEOUT, _validityTimeout.Ticks);

            writer.WriteAttributeString(XML_ATTRIBUTE_TABLE_PLOT_DISPLAY_MODE, _tablePlotDisplayMode.DefinitionId);

            writer.WriteStartElement(XML_ELEMENT_PHYSICAL_QUANTITY_INFOS);

            foreach (var physicalQuantityInfo in _plotMeasurementsGroup.PhysicalQuantityInfos)
            {
                physicalQuantityInfo.WriteXml(writer);
            }

            writer.WriteEndElement();

            // The base model is wrapped in its own Base element so that ReadXml can hand it an
            // isolated subtree.
            writer.WriteStartElement(XML_ELEMENT_BASE);

            base.WriteXml(writer);

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A do/while is used so the node the reader is already positioned on is examined
            // before the first Read. Unknown elements are skipped, and reading continues to the
            // end of the reader.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case XML_ELEMENT_TABLE_PLOT_MODEL:

                            {
                                // Every attribute is optional. A missing or empty attribute keeps
                                // the current field value, so older or partial XML still loads. A
                                // present but malformed value makes Parse throw, and reading stops
                                // at that point.
                                var tryShowAlarmState = reader.GetAttribute(XML_ATTRIBUTE_TRY_SHOW_ALARM_STATE);
                                if (!string.IsNullOrEmpty(tryShowAlarmState))
                                {
                                    _tryShowAlarmState = Boolean.Parse(tryShowAlarmState);
                                }
                                var baselineMode = reader.GetAttribute(XML_ATTRIBUTE_BASELINE_MODE);
                                if (!string.IsNullOrEmpty(baselineMode))
                                {
                                    _baselineMode = (BaselineMode)Enum.Parse(typeof(BaselineMode), baselineMode);
                                }
                                var applySlowRollCompensation = reader.GetAttribute(XML_ATTRIBUTE_APPLY_SLOW_ROLL_COMPENSATION);
                                if (!string.IsNullOrEmpty(applySlowRollCompensation))
                                {
                                    _applySlowRollCompensation = bool.Parse(applySlowRollCompensation);
                                }
                                var zeroGap = reader.GetAttribute(XML_ATTRIBUTE_ZERO_GAP);
                                if (!string.IsNullOrEmpty(zeroGap))
                                {
                                    _zeroGap = bool.Parse(zeroGap);
                                }
                                var amplitudeVisible = reader.GetAttribute(XML_ATTRIBUTE_AMPLITUDE_VISIBLE);
                                if (!string.IsNullOrEmpty(amplitudeVisible))
                                {
                                    _amplitudeVisible = (VisibleState)Enum.Parse(typeof(VisibleState), amplitudeVisible);
                                }
                                var phaseVisible = reader.GetAttribute(XML_ATTRIBUTE_PHASE_VISIBLE);
                                if (!string.IsNullOrEmpty(phaseVisible))
                                {
                                    _phaseVisible = (VisibleState)Enum.Parse(typeof(VisibleState), phaseVisible);
                                }
                                var frequencyVisible = reader.GetAttribute(XML_ATTRIBUTE_FREQUENCY_VISIBLE);
                                if (!string.IsNullOrEmpty(frequencyVisible))
                                {
                                    _frequencyVisible = (VisibleState)Enum.Parse(typeof(VisibleState), frequencyVisible);
                                }
                                var validityTimeout = reader.GetAttribute(XML_ATTRIBUTE_VALIDITY_TIMEOUT);
                                if (!string.IsNullOrEmpty(validityTimeout))
                                {
                                    // The timeout is stored as raw ticks, so a value of 150000000
                                    // restores as 15 seconds.
                                    _validityTimeout = TimeSpan.FromTicks(long.Parse(validityTimeout));
                                }

                                var tablePlotDisplayMode = reader.GetAttribute(XML_ATTRIBUTE_TABLE_PLOT_DISPLAY_MODE);
                                if (!string.IsNullOrEmpty(tablePlotDisplayMode))
                                {
                                    // The display mode is stored as the Guid of its definition and
                                    // resolved through GetDefinition when read.
                                    _tablePlotDisplayMode = TablePlotDisplayModeDefinition.GetDefinition(new Guid(tablePlotDisplayMode));
                                }
                            }

                            break;

                        case XML_ELEMENT_PHYSICAL_QUANTITY_INFOS:

                            using (var subreader = reader.ReadSubtree())
                            {
                                // This first Read positions the subreader on the
                                // PhysicalQuantityInfos element itself. The loop then reads each
                                // child start element and hands its own subtree to
                                // PhysicalQuantityInfo, and it stops at the first node that is not
                                // a start element.
                                subreader.Read();

                                while (subreader.Read() && subreader.IsStartElement())
                                {
                                    _plotMeasurementsGroup.AddPhysicalQuantityInfo(new PhysicalQuantityInfo(subreader.ReadSubtree()));
                                }
                            }

                            break;

                        case XML_ELEMENT_BASE:

                            using (var subreader = reader.ReadSubtree())
                            {
                                // Two reads skip the Base wrapper element and land on the first
                                // node inside it, which is where base.ReadXml expects to start.
                                subreader.Read();
                                subreader.Read();

                                base.ReadXml(subreader);
                            }

                            break;
                    }
                }
            }
            while (reader.Read());

            // ReadXml writes the backing fields directly, so no setter side effects ran while
            // reading. The alarm display state is therefore derived once here from the restored
            // flag, slow-roll flag and baseline mode.
            AlarmStateDisplayed = CanShowAlarmState();

            // Initialize runs after the whole document has been read, so it sees the restored base
            // state together with the physical quantity infos.
            Initialize();
        }

        /// <summary>
        /// <see cref="ILiveDataValidityChecker.CheckLiveDataValidity"/>
        /// </summary>
        public void CheckLiveDataValidity()
        {
            // This runs once per CheckInterval and leaves each measurement to decide on its own
            // whether its data has timed out.
            _plotMeasurementsGroup.Measurements.ForEach(m => m.CheckLiveDataValidity());
        }

        /// <summary>
        /// Releases all allocated resources.
        /// </summary>
        public override void Dispose()
        {
            // The handlers are detached first, so that removing every measurement during disposal
            // raises no events from this model.
            UnregisterPlotMeasurementGroupEvents();

            _plotMeasurementsGroup?.RemoveAllMeasurements();

            HierarchicalNameManager.PathsChanged -= OnSeriesNameManagerPathsChanged;

            base.Dispose();
        }

        /// <summary>
        /// Called when a series will be added.
        /// </summary>
        protected override void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Shaft centerline series receive the zero-gap flag before they are added, so that
            // their first display already uses it. Series added while ZeroGap is off are left
            // unchanged here.
            if (ZeroGap)
            {
                foreach (var shaftCenterline in seriesList.OfType<ShaftCenterlineSeries>())
                {
                    shaftCenterline.ZeroGap = true;
                }
            }
        }

        /// <summary>
        /// Called when a series has been added.
        /// </summary>
        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesAdded(seriesList);

            // The measurement is created with the current data mode, timeout and live flag. It
            // also receives the last specific display time, which is null until
            // HandleSetSpecificData has run.
            _plotMeasurementsGroup.AddMeasurementsForSeries(seriesList, DataSettingMode, ValidityTimeout, IsLiveData, _currentDisplayDateTime);
        }

        /// <summary>
        /// Called when a series will be removed.
        /// </summary>
        protected override void HandleBeforeSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
        }

        /// <summary>
        /// Called when a series has been removed.
        /// </summary>
        /// <param name="seriesList">The series list.</param>
        protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            _plotMeasurementsGroup.RemoveMeasurementsForSeries(seriesList);
        }

        /// <summary>
        /// Called when all series will be removed.
        /// </summary>
        protected override void HandleBeforeAllSeriesRemoved()
        {
        }

        /// <summary>
        /// Called when all series have been removed.
        /// </summary>
        protected override void HandleAllSeriesRemoved()
        {
            _plotMeasurementsGroup.RemoveAllMeasurements();
        }

        /// <summary>
        /// Called when a series descriptor has been removed.
        /// </summary>
        /// <param name="seriesDescriptor">The series descriptor.</param>
        protected override void HandleSeriesDescriptorRemoved(SeriesDescriptor seriesDescriptor)
        {
            _plotMeasurementsGroup.RemoveMeasurementForSeriesDescriptor(seriesDescriptor);
        }

        protected override void HandleDataSettingModeChanged()
        {
            // The data setting mode is pushed to the measurements before the base handler runs.
            _plotMeasurementsGroup.Measurements.ForEach(m => m.DataSettingMode = DataSettingMode);

            base.HandleDataSettingModeChanged();
        }

        protected override void HandleSetSpecificData(DateTime timestamp)
        {
            // The timestamp is kept so that measurements added later show the same point in time.
            _currentDisplayDateTime = timestamp;

            _plotMeasurementsGroup.Measurements.ForEach(m => m.DisplaySpecificValue(timestamp));

            base.HandleSetSpecificData(timestamp);
        }

        /// <summary>
        /// Called when is live data changed.
        /// </summary>
        protected override void HandleIsLiveDataChanged()
        {
            _plotMeasurementsGroup.Measurements.ForEach(m => m.IsLiveData = IsLiveData);

            base.HandleIsLiveDataChanged();
        }

        /// <summary>
        /// Called when the split mode descriptor has changed.
        /// </summary>
        protected override void HandleSplitModeDescriptorChanged()
        {
            HandleSupportsBaselineChanged();
        }

        /// <summary>
        /// Called when the <see cref="T:ch.AlraBex.Lantaria.Client.Plot.SeriesDocumentModel" />.SupportsAnalysisParameters has changed.
        /// </summary>
        protected override void HandleSupportAnalysisParametersChanged()
        {
            HandleSupportsBaselineChanged();
        }

        private bool CanShowAlarmState()
        {
            // The alarm state is shown only when it was requested and slow-roll compensation is
            // off. A deviation baseline also suppresses it, but only while the baseline is
            // actually supported.
            return _tryShowAlarmState && !ApplySlowRollCompensation &&
                   (BaselineMode != BaselineMode.Deviation || !SupportsBaseline);
        }

        private void RegisterPlotMeasurementGroupEvents()
        {
            _plotMeasurementsGroup.MeasurementAdded += OnPlotMeasurementsGroupMeasurementAdded;
            _plotMeasurementsGroup.MeasurementRemoved += OnPlotMeasurementsGroupMeasurementRemoved;
            _plotMeasurementsGroup.AllMeasurementRemoved += OnPlotMeasurementsGroupAllMeasurementRemoved;
        }

        private void UnregisterPlotMeasurementGroupEvents()
        {
            _plotMeasurementsGroup.MeasurementAdded -= OnPlotMeasurementsGroupMeasurementAdded;
            _plotMeasurementsGroup.MeasurementRemoved -= OnPlotMeasurementsGroupMeasurementRemoved;
            _plotMeasurementsGroup.AllMeasurementRemoved -= OnPlotMeasurementsGroupAllMeasurementRemoved;
        }

        /// <summary>
        /// Notifies the alarm displayed state changed.
        /// </summary>
        private void NotifyAlarmDisplayedStateChanged()
        {
            AlarmStateDisplayedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the amplitude visible changed.
        /// </summary>
        private void NotifyAmplitudeVisibleChanged()
        {
            AmplitudeVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the phase visible changed.
        /// </summary>
        private void NotifyPhaseVisibleChanged()
        {
            PhaseVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the frequency visible changed.
        /// </summary>
        private void NotifyFrequencyVisibleChanged()
        {
            FrequencyVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the table plots display mode changed.
        /// </summary>
        private void NotifyTablePlotDisplayModeChanged()
        {
            TablePlotDisplayModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the baseline mode changed.
        /// </summary>
        private void NotifyBaselineModeChanged()
        {
            BaselineModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the apply slow roll compensation changed.
        /// </summary>
        private void NotifyApplySlowRollCompensationChanged()
        {
            ApplySlowRollCompensationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the zero gap changed.
        /// </summary>
        private void NotifyZeroGapChanged()
        {
            ZeroGapChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the show baseline changed.
        /// </summary>
        private void HandleSupportsBaselineChanged()
        {
            // The baseline is supported only when analysis parameters are supported and the split
            // mode, if any, allows it. When SplitModeDescriptor is null, only the
            // analysis-parameter condition counts.
            SupportsBaseline = SupportsAnalysisParameters &&
                               (SplitModeDescriptor == null || SplitModeDescriptor.SupportBaseline);
        }

        /// <summary>
        /// Handles the baseline settings changed.
        /// </summary>
        private void HandleBaselineSettingsChanged()
        {
            // When the baseline is not supported, each dimension is forced to Off whatever
            // BaselineMode holds, so the stored mode survives until support returns.
            _plotMeasurementsGroup.Measurements.SelectMany(m => m.PlotMeasurementDimensions)
                .ForEach(d => d.BaseLineMode = SupportsBaseline ? BaselineMode : BaselineMode.Off);

            AlarmStateDisplayed = CanShowAlarmState();
        }

        /// <summary>
        /// Handles the apply slow roll compensation changed.
        /// </summary>
        private void HandleApplySlowRollCompensationChanged()
        {
            _plotMeasurementsGroup.Measurements.SelectMany(m => m.PlotMeasurementDimensions)
                .ForEach(d => d.ApplySlowRollCompensation = ApplySlowRollCompensation);

            AlarmStateDisplayed = CanShowAlarmState();
        }

        private void HandleZeroGapChanged()
        {
            // Several dimensions can share one shaft centerline series, so Distinct sets each
            // series only once.
            _plotMeasurementsGroup.Measurements.SelectMany(m => m.PlotMeasurementDimensions.Select(md => md.SeriesDimension.Series))
                .OfType<IShaftCenterlineSeries>()
                .Distinct()
                .ForEach(d => d.ZeroGap = ZeroGap);
        }

        /// <summary>
        /// Handles the validity timeout changed.
        /// </summary>
        private void HandleValidityTimeoutChanged()
        {
            _plotMeasurementsGroup.Measurements.ForEach(m => m.ValidityTimeout = ValidityTimeout);
        }

        /// <summary>
        /// Notifies the measurement added.
        /// </summary>
        private void NotifyMeasurementAdded(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            MeasurementAdded?.Invoke(this, new Lantaria.EventArgs<IEnumerable<SingleDataPlotMeasurements>>(measurements));
        }

        /// <summary>
        /// Notifies the measurement removed.
        /// </summary>
        private void NotifyMeasurementRemoved(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            MeasurementRemoved?.Invoke(this, new Lantaria.EventArgs<IEnumerable<SingleDataPlotMeasurements>>(measurements));
        }

        /// <summary>
        /// Notifies that all measurements were removed.
        /// </summary>
        private void NotifyAllMeasurementRemoved()
        {
            AllMeasurementRemoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when plot measurements group measurement added.
        /// </summary>
        private void OnPlotMeasurementsGroupMeasurementAdded(PlotMeasurementsGroup sender, Lantaria.EventArgs<IEnumerable<SingleDataPlotMeasurements>> args)
        {
            // New measurements are created with default settings, so the current baseline and
            // slow-roll settings are pushed onto them before listeners are told of the addition.
            HandleBaselineSettingsChanged();
            HandleApplySlowRollCompensationChanged();

            HierarchicalNameManager.Update();

            NotifyMeasurementAdded(args.Data);
        }

        /// <summary>
        /// Called when plot measurements group measurement removed.
        /// </summary>
        private void OnPlotMeasurementsGroupMeasurementRemoved(PlotMeasurementsGroup sender, Lantaria.EventArgs<IEnumerable<SingleDataPlotMeasurements>> args)
        {
            NotifyMeasurementRemoved(args.Data);
        }

        /// <summary>
        /// Called when plot measurements group all measurements removed.
        /// </summary>
        private void OnPlotMeasurementsGroupAllMeasurementRemoved(PlotMeasurementsGroup sender, EventArgs args)
        {
            NotifyAllMeasurementRemoved();
        }
    }
}
