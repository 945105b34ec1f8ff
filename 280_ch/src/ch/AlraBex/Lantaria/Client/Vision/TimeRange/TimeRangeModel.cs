/*
 * Holds which kind of time range the plots use, owns the four sub-models that configure each kind,
 * and turns the active one into time-range descriptors. Changes inside the sub-models are relayed
 * through this object's ConfigurationChanged and TimeRangeChanged events, and a mode change raises
 * all three events. GetTimeRangeDescriptors reads the mode and the matching sub-model at call
 * time, so listeners call it after an event to get the new range. The mode and all four sub-models
 * are saved and restored together through IXmlSerializable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    public class TimeRangeModel : IXmlSerializable
    {
        #region Private Fields

        /// <summary>
        /// Backing field for the mode; the alarm relay handler reads it directly.
        /// </summary>
        private TimeRangeMode _timeRangeMode;

        /// <summary>
        /// The attribute and element names are written by WriteXml and matched by ReadXml, so
        /// changing one stops previously saved XML from being read back into that part.
        /// </summary>
        private const string TIME_RANGE_MODE_ATTRIBUTE_NAME = "TimeRangeMode";

        private const string LIVE_DATA_TIME_RANGE_ELEMENT_NAME = "LiveDataTimeRange";
        private const string HISTORICAL_CUSTOM_DATA_TIME_RANGE_ELEMENT_NAME = "HistoricalCustomDataTimeRange";
        private const string MACHINE_STATES_TIME_RANGE_ELEMENT_NAME = "MachineOperatingConditionsTimeRange";
        private const string ALARMS_TIME_RANGE_ELEMENT_NAME = "AlarmsTimeRange";

        #endregion Private Fields

        #region Public Events

        /// <summary>
        /// Occurs when the configuration (for example the time range entries) is changed (not the current time range)
        /// </summary>
        public event EventHandler<TimeRangeModel, EventArgs> ConfigurationChanged;

        /// <summary>
        /// Occurs when the time range changes
        /// </summary>
        public event EventHandler<TimeRangeModel, EventArgs> TimeRangeChanged;

        /// <summary>
        /// Occurs when the current time range mode changes
        /// </summary>
        public event EventHandler<TimeRangeModel, EventArgs> TimeRangeModeChanged;

        #endregion Public Events

        #region Public Properties

        public TimeRangeMode TimeRangeMode
        {
            get
            {
                return _timeRangeMode;
            }
            set
            {
                // Assigning the current mode again does nothing and raises no events.
                if (value == _timeRangeMode)
                {
                    return;
                }

                var oldTimeRangeMode = _timeRangeMode;
                _timeRangeMode = value;

                // Events fire in the order mode, configuration, time range, so handlers of the
                // later events already see the new mode.
                try
                {
                    NotifyTimeRangeModeChanged();
                    NotifyConfigurationChanged();
                    NotifyTimeRangeChanged();
                }
                catch (LimitationException)
                {
                    // When a handler rejects the new mode with LimitationException, the old mode
                    // is restored and all three events fire again, so handlers that already
                    // reacted see the old mode; then the exception reaches the caller. Other
                    // exception types propagate without rollback.
                    _timeRangeMode = oldTimeRangeMode;

                    NotifyTimeRangeModeChanged();
                    NotifyConfigurationChanged();
                    NotifyTimeRangeChanged();

                    throw;
                }
            }
        }

        /// <summary>
        /// Set only in the constructor; the sub-model instances are never replaced, which keeps the
        /// subscriptions made by RegisterChangeEvent attached to the live objects.
        /// </summary>
        public LiveDataTimeRangeModel LiveDataTimeRangeModel { get; private set; }

        public HistoricalDataCustomTimeRangeModel HistoricalDataCustomTimeRangeModel { get; private set; }

        public HistoricalDataMachineStatesTimeRangeModel HistoricalDataMachineStatesTimeRangeModel { get; private set; }

        public HistoricalDataAlarmsTimeRangeModel HistoricalDataAlarmsTimeRangeModel { get; private set; }

        /// <summary>
        /// The maximum number of variables items to load using data decimation.
        /// </summary>
        public int NumberOfVariablesItemsToLoadUsingDecimation { get; set; }

        /// <summary>
        /// The maximum number of 'other' items (like statuses) to load using data decimation.
        /// </summary>
        public int NumberOfOtherItemsToLoadUsingDecimation { get; set; }
        #endregion Public Properties

        #region Constructor

        public TimeRangeModel()
        {
            // Runs before the sub-models exist and before any handler can be attached, so the
            // notifications raised by this assignment reach no one.
            TimeRangeMode = TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions;

            LiveDataTimeRangeModel = new LiveDataTimeRangeModel();
            HistoricalDataCustomTimeRangeModel = new HistoricalDataCustomTimeRangeModel();
            HistoricalDataMachineStatesTimeRangeModel = new HistoricalDataMachineStatesTimeRangeModel();
            HistoricalDataAlarmsTimeRangeModel = new HistoricalDataAlarmsTimeRangeModel();

            // Subscribing must come after the sub-models are created, since RegisterChangeEvent
            // dereferences each of them.
            RegisterChangeEvent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Get the current time range as an <see cref="ITimeRangeDescriptor"/>
        /// </summary>
        public IEnumerable<ITimeRangeDescriptor> GetTimeRangeDescriptors()
        {
            switch (TimeRangeMode)
            {
                case TimeRangeMode.LiveData:
                    // Live data yields no descriptors.
                    return Enumerable.Empty<ITimeRangeDescriptor>();
                case TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions:
                    // One descriptor per selected machine state; ToArray fixes the selection at
                    // call time, so later selection changes need a new call.
                    return HistoricalDataMachineStatesTimeRangeModel.SelectedStateItems.Select(s => new MachineStateTimeRangeDescriptor(s)).ToArray();
                case TimeRangeMode.HistoricalDataBasedOnAlarm:
                    return HistoricalDataAlarmsTimeRangeModel.SelectedStateItems.Select(s => new AlarmStateTimeRangeDescriptor(s)).ToArray();
                case TimeRangeMode.HistoricalDataBasedOnCustomConfiguration:
                    var timeRangePeriod = HistoricalDataCustomTimeRangeModel.TimeRangePeriod;
                    switch (timeRangePeriod)
                    {
                        case TimeRangePeriod.All:
                            // All yields an empty sequence, the same as live data.
                            return Enumerable.Empty<ITimeRangeDescriptor>();
                        case TimeRangePeriod.Relative:
                            // Example: a relative time whose span is 2 hours, with now at 10:00,
                            // gives one range from 08:00 to 10:00 before both ends go through
                            // ConvertToUniversalTime. The end is fixed at call time, so the range
                            // moves forward only when this method is called again.
                            var now = LantariaEnvironment.Instance.Now;
                            var relativeTime = HistoricalDataCustomTimeRangeModel.RelativeTime;
                            var timeSpan = relativeTime.ToTimeSpan();
                            var start = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(now - timeSpan);
                            var endBoundaryTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(now);
                            return new[] { new CustomTimeRangeDescriptor(start, endBoundaryTime, string.Empty) };
                        case TimeRangePeriod.Absolute:
                            // One descriptor per configured absolute period, using its from and to
                            // times as given.
                            return HistoricalDataCustomTimeRangeModel.AbsolutePeriods.Select(p => new CustomTimeRangeDescriptor(p.FromTime, p.ToTime, string.Empty)).ToArray();
                        default:
                            // A custom period value outside the three handled cases throws
                            // NotSupportedException.
                            throw new NotSupportedException();
                    }
                default:
                    // A mode value outside the four handled cases throws NotSupportedException.
                    throw new NotSupportedException();
            }
        }

        #endregion Public Methods

        #region IXmlSerializable implementation

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.Read();
            // A missing or empty attribute keeps the current mode.
            var timeRangeModeString = reader.GetAttribute(TIME_RANGE_MODE_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(timeRangeModeString))
            {
                // Enum.Parse throws on an unknown name; the assignment goes through the property
                // setter, so it raises the mode events and may roll back on LimitationException.
                TimeRangeMode = (TimeRangeMode)Enum.Parse(typeof(TimeRangeMode), timeRangeModeString);
            }

            // Each recognised element is handed to its sub-model through a subtree reader; other
            // elements are not handled, and a missing element leaves that sub-model unchanged.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case LIVE_DATA_TIME_RANGE_ELEMENT_NAME:
                            LiveDataTimeRangeModel.ReadXml(reader.ReadSubtree());
                            break;

                        case HISTORICAL_CUSTOM_DATA_TIME_RANGE_ELEMENT_NAME:
                            HistoricalDataCustomTimeRangeModel.ReadXml(reader.ReadSubtree());
                            break;

                        case MACHINE_STATES_TIME_RANGE_ELEMENT_NAME:
                            HistoricalDataMachineStatesTimeRangeModel.ReadXml(reader.ReadSubtree());
                            break;

                        case ALARMS_TIME_RANGE_ELEMENT_NAME:
                            HistoricalDataAlarmsTimeRangeModel.ReadXml(reader.ReadSubtree());
                            break;
                    }
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // XmlWriter requires attributes to be written before any child element is started, so
            // the mode comes first.
            writer.WriteAttributeString(TIME_RANGE_MODE_ATTRIBUTE_NAME, TimeRangeMode);

            // All four sub-models are written on every save, in a fixed order, whatever mode is
            // active.
            writer.WriteStartElement(LIVE_DATA_TIME_RANGE_ELEMENT_NAME);
            LiveDataTimeRangeModel.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(HISTORICAL_CUSTOM_DATA_TIME_RANGE_ELEMENT_NAME);
            HistoricalDataCustomTimeRangeModel.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(MACHINE_STATES_TIME_RANGE_ELEMENT_NAME);
            HistoricalDataMachineStatesTimeRangeModel.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(ALARMS_TIME_RANGE_ELEMENT_NAME);
            HistoricalDataAlarmsTimeRangeModel.WriteXml(writer);
            writer.WriteEndElement();
        }

        #endregion IXmlSerializable implementation

        #region Private Methods

        /// <summary>
        /// Three sub-models relay their time range changes whatever the mode; the alarms sub-model
        /// goes through a handler that filters by mode.
        /// </summary>
        private void RegisterChangeEvent()
        {
            LiveDataTimeRangeModel.TimeRangeChanged += OnDataCriterionChanged;
            LiveDataTimeRangeModel.ConfigurationChanged += OnModelConfigurationChanged;

            HistoricalDataCustomTimeRangeModel.TimeRangeChanged += OnDataCriterionChanged;
            HistoricalDataCustomTimeRangeModel.ConfigurationChanged += OnModelConfigurationChanged;

            HistoricalDataMachineStatesTimeRangeModel.DataCriterionChanged += OnDataCriterionChanged;
            HistoricalDataMachineStatesTimeRangeModel.ConfigurationChanged += OnModelConfigurationChanged;

            HistoricalDataAlarmsTimeRangeModel.DataCriterionChanged += OnHistoricalDataAlarmsTimeRangeModelDataCriterionChanged;
            HistoricalDataAlarmsTimeRangeModel.ConfigurationChanged += OnModelConfigurationChanged;
        }

        private void UnregisterChangeEvent()
        {
            LiveDataTimeRangeModel.TimeRangeChanged -= OnDataCriterionChanged;
            LiveDataTimeRangeModel.ConfigurationChanged -= OnModelConfigurationChanged;

            HistoricalDataCustomTimeRangeModel.TimeRangeChanged -= OnDataCriterionChanged;
            HistoricalDataCustomTimeRangeModel.ConfigurationChanged -= OnModelConfigurationChanged;

            HistoricalDataMachineStatesTimeRangeModel.DataCriterionChanged -= OnDataCriterionChanged;
            HistoricalDataMachineStatesTimeRangeModel.ConfigurationChanged -= OnModelConfigurationChanged;

            HistoricalDataAlarmsTimeRangeModel.DataCriterionChanged -= OnHistoricalDataAlarmsTimeRangeModelDataCriterionChanged;
            HistoricalDataAlarmsTimeRangeModel.ConfigurationChanged -= OnModelConfigurationChanged;
        }

        private void NotifyConfigurationChanged()
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyTimeRangeModeChanged()
        {
            TimeRangeModeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyTimeRangeChanged()
        {
            TimeRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Private Methods

        #region ChangeEventHandler

        /// <summary>
        /// Forwards a time range change from the live, custom and machine-state sub-models.
        /// </summary>
        private void OnDataCriterionChanged(object sender, EventArgs args)
        {
            NotifyTimeRangeChanged();
        }

        private void OnHistoricalDataAlarmsTimeRangeModelDataCriterionChanged(object sender, EventArgs args)
        {
            // Alarm selection changes raise TimeRangeChanged only while alarm mode is active, and
            // are dropped in the other modes.
            if (_timeRangeMode == TimeRangeMode.HistoricalDataBasedOnAlarm)
            {
                NotifyTimeRangeChanged();
            }
        }

        /// <summary>
        /// Configuration changes from all four sub-models are forwarded whatever the mode.
        /// </summary>
        private void OnModelConfigurationChanged(object sender, EventArgs args)
        {
            NotifyConfigurationChanged();
        }

        #endregion ChangeEventHandler
    }
}
