/*
 * Holds the time-range and selection settings for a historical data and alarms view. These cover a
 * relative or absolute period, the selected machine, point and measurements, unselected
 * severities, selected state items and how many items to load. Each public setter changes a field,
 * raises ConfigurationChanged and, where the change affects queries, raises AlarmsCriterionChanged
 * or DataCriterionChanged; if a ConfigurationChanged handler throws LimitationException, the
 * setter restores the old value, raises ConfigurationChanged again and rethrows. The selected
 * machine owner, point, measurements and state items each mirror into an id-only form, and ReadXml
 * and WriteXml persist the model as attributes plus RelativeTime and SelectedStateItems child
 * elements. UpdateAccordingToConfiguration re-binds the selected objects to a newer configuration,
 * and Dispose detaches from the TimeRangeSettings singleton that the constructor subscribes to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    /// <summary>
    /// Implements IXmlSerializable by hand, so the XML layout is fixed by the constants below, and
    /// IDisposable only to unsubscribe from TimeRangeSettings.
    /// </summary>
    public class HistoricalDataAlarmsTimeRangeModel : IXmlSerializable, IDisposable
    {
        // attributes
        private const string IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME = "IsConfiguredWithAdvancedMode";
        /// <summary>
        /// Attribute names on the model's own element; WriteXml and ReadXml share these constants,
        /// so renaming one stops previously saved settings from being read back.
        /// </summary>
        private const string MACHINE_ID_ATTRIBUTE_NAME = "MachineId";
        private const string POINT_ID_ATTRIBUTE_NAME = "PointId";
        private const string MEASUREMENT_IDS_ATTRIBUTE_NAME = "MeasurementIds";
        private const string NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME = "NumberOfItemsToLoad";
        private const string UNSELECTED_SEVERITY_IDS_ATTRIBUTE_NAME = "UnselectedSeverityIds";
        private const string TIME_RANGE_PERIOD_ATTRIBUTE_NAME = "TimeRangePeriod";
        private const string ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME = "AbsoluteFromTime";
        private const string ABSOLUTE_TO_TIME_ATTRIBUTE_NAME = "AbsoluteToTime";

        // elements
        private const string RELATIVE_TIME_ELEMENT_NAME = "RelativeTime";
        /// <summary>
        /// Child elements written after the attributes; ReadXml finds them by local name while
        /// scanning forward.
        /// </summary>
        private const string SELECTED_STATE_ITEMS_ELEMENT_NAME = "SelectedStateItems";

        // state element
        private const string STATE_ITEM_ELEMENT_NAME = "StateItem";
        /// <summary>
        /// Each StateItem stores a configuration node id and a begin timestamp as UTC ticks;
        /// ReadXml drops any StateItem lacking either.
        /// </summary>
        private const string STATE_ITEM_CONFIGURATION_NODE_ID_ATTRIBUTE_NAME = "ConfigurationNodeId";
        private const string STATE_ITEM_TIMESTAMP_BEGIN_TICKS_ATTRIBUTE_NAME = "TimestampBeginTicks";

        /// <summary>
        /// Floor and reset value for NumberOfItemsToLoad: its setter ignores anything smaller, and
        /// changes of machine, point, measurements, period or the active time range put the count
        /// back to this value.
        /// </summary>
        public const int NUMBER_OF_ITEMS_TO_LOAD = 100;

        /// <summary>
        /// Raised on every change to a persisted setting, including the second raise after a
        /// rollback; a handler may throw LimitationException to veto the change.
        /// </summary>
        public event EventHandler<EventArgs> ConfigurationChanged;
        /// <summary>
        /// Raised when alarm query inputs change: machine, point, measurements, period, or the
        /// active relative or absolute range.
        /// </summary>
        public event EventHandler<EventArgs> AlarmsCriterionChanged;
        /// <summary>
        /// Raised when a non-empty state item selection is set and whenever TimeRangeSettings
        /// reports a change.
        /// </summary>
        public event EventHandler<EventArgs> DataCriterionChanged;

        private bool _isConfiguredWithAdvancedMode;
        /// <summary>
        /// Holds the enum's default value until it is set or read from XML.
        /// </summary>
        private TimeRangePeriod _timeRangePeriod;
        private Duration _relativeTime;
        private DateTime _absoluteFromTime;
        private DateTime _absoluteToTime;

        /// <summary>
        /// Selected objects; the owner, point and measurements setters also set the matching id
        /// property below.
        /// </summary>
        private IMachineStatesContainerOwner _machineStatesContainerOwner;
        private IEnumerable<ILantariaStateItem> _selectedStateItems;
        private IPoint _point;
        private IEnumerable<IStaticDataEntity> _measurements;
        private IEnumerable<SeverityLevel> _unselectedSeverities;

        private int _numberOfItemsToLoad;

        /// <summary>
        /// Serializes only the SelectedStateItems setter; the other setters, including
        /// SelectedStateItemsInformation, take no lock.
        /// </summary>
        private readonly object _selectedStateItemsLock = new object();

        /// <summary>
        /// Id-only mirrors of the selections. ReadXml fills these directly, so after loading they
        /// can hold values while the object properties are still null.
        /// </summary>
        private IEnumerable<StateItemInfo> _selectedStateItemsInformation;
        private Guid? _machineUnitId;
        private Guid? _pointId;
        private IEnumerable<Guid> _measurementIds;

        internal HistoricalDataAlarmsTimeRangeModel()
        {
            // Default window: relative six hours, and an absolute window covering the six hours up
            // to now in UTC, e.g. now 12:00 gives 06:00 to 12:00.
            _relativeTime = new Duration(6, DurationUnit.Hour);
            DateTime unspecifiedDateTime = DateTime.UtcNow;
            _absoluteFromTime = unspecifiedDateTime - (TimeSpan)RelativeTime;
            _absoluteToTime = unspecifiedDateTime;
            _isConfiguredWithAdvancedMode = false;
            _numberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
            // The TimeRangeSettings singleton keeps a reference to this model through the handler
            // until Dispose unsubscribes.
            RegisterTimeRangeSettingsEvents();
        }

        public void Dispose()
        {
            UnregisterTimeRangeSettingsEvents();
        }

        public bool IsConfiguredWithAdvancedMode
        {
            get { return _isConfiguredWithAdvancedMode; }
            set
            {
                if (_isConfiguredWithAdvancedMode == value)
                {
                    return;
                }

                // Rollback pattern shared by the setters: keep the old value, notify, and if a
                // handler vetoes with LimitationException, restore it, notify again so listeners
                // see the restored state, and rethrow to the caller.
                bool oldValue = _isConfiguredWithAdvancedMode;
                _isConfiguredWithAdvancedMode = value;

                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException)
                {
                    _isConfiguredWithAdvancedMode = oldValue;
                    NotifyConfigurationChanged();
                    throw;
                }
            }
        }

        public TimeRangePeriod TimeRangePeriod
        {
            get => _timeRangePeriod;
            set
            {
                if (_timeRangePeriod == value)
                {
                    return;
                }

                // Passes true, so a period change always raises AlarmsCriterionChanged after
                // ConfigurationChanged succeeds.
                SetTimeRangePeriod(value, true);
            }
        }

        public Duration RelativeTime
        {
            get => _relativeTime;
            set
            {
                if (_relativeTime.Equals(value))
                {
                    return;
                }

                Duration oldRelativeTime = _relativeTime;
                _relativeTime = value;

                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException)
                {
                    _relativeTime = oldRelativeTime;
                    NotifyConfigurationChanged();
                    throw;
                }

                // Only a relative period makes the new duration the active range, so only then is
                // the count reset and the alarms query refreshed; under Absolute the value is just
                // stored.
                if (TimeRangePeriod == TimeRangePeriod.Relative)
                {
                    NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                    NotifyAlarmsTimeRangeChanged();
                }
            }
        }

        public DateTime AbsoluteFromTime
        {
            get => _absoluteFromTime;
            set
            {
                if (_absoluteFromTime == value)
                {
                    return;
                }

                SetAbsoluteFromTime(value, true);
            }
        }

        public DateTime AbsoluteToTime
        {
            get => _absoluteToTime;
            set
            {
                if (_absoluteToTime == value)
                {
                    return;
                }

                SetAbsoluteToTime(value, true);
            }
        }

        public Guid? MachineUnitId
        {
            get => _machineUnitId;
            private set
            {
                if (_machineUnitId == value)
                {
                    return;
                }

                // Resetting NumberOfItemsToLoad goes through its setter and raises its own
                // ConfigurationChanged before the one for the id. If that first notify is vetoed,
                // the exception leaves before the id changes; if the second is vetoed, both values
                // are restored.
                int oldNumberOfItems = NumberOfItemsToLoad;
                Guid? oldMachineId = _machineUnitId;

                NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                _machineUnitId = value;

                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException)
                {
                    NumberOfItemsToLoad = oldNumberOfItems;
                    _machineUnitId = oldMachineId;
                    NotifyConfigurationChanged();
                    throw;
                }
            }
        }

        public IMachineStatesContainerOwner MachineStatesContainerOwner
        {
            get => _machineStatesContainerOwner;
            set
            {
                // Interfaces cannot overload ==, so this is reference comparison and a different
                // object with the same Id still counts as a change.
                if (_machineStatesContainerOwner == value)
                {
                    return;
                }

                _machineStatesContainerOwner = value;
                // A null owner clears MachineUnitId; AlarmsCriterionChanged fires only if the id
                // setter finishes without a veto.
                MachineUnitId = _machineStatesContainerOwner?.Id;
                NotifyAlarmsTimeRangeChanged();
            }
        }

        public Guid? PointId
        {
            get => _pointId;
            private set
            {
                if (_pointId == value)
                {
                    return;
                }

                int oldNumberOfItems = NumberOfItemsToLoad;
                Guid? oldPointId = _pointId;

                NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                _pointId = value;


                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException)
                {
                    NumberOfItemsToLoad = oldNumberOfItems;
                    _pointId = oldPointId;
                    NotifyConfigurationChanged();
                    throw;
                }
            }
        }

        public IPoint Point
        {
            get => _point;
            set
            {
                if (_point == value)
                {
                    return;
                }

                _point = value;
                // A null point clears PointId; as with the owner, AlarmsCriterionChanged follows
                // only a successful id update.
                PointId = _point?.Id;
                NotifyAlarmsTimeRangeChanged();
            }
        }

        public IEnumerable<Guid> MeasurementIds
        {
            // Never returns null; an unset list reads as empty.
            get => _measurementIds ?? new Guid[0];
            private set
            {
                // The null tests use the raw field, while the content test goes through the getter
                // and leaves element equality to ContentEquals.
                if ((value == null && _measurementIds == null) ||
                    (value != null && MeasurementIds != null && MeasurementIds.ContentEquals(value)))
                {
                    return;
                }

                int oldNumberOfItemsToLoad = NumberOfItemsToLoad;
                IEnumerable<Guid> oldMeasurementIds = _measurementIds;
                NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                _measurementIds = value;

                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException)
                {
                    NumberOfItemsToLoad = oldNumberOfItemsToLoad;
                    _measurementIds = oldMeasurementIds;
                    NotifyConfigurationChanged();
                    throw;
                }
            }
        }

        public IEnumerable<IStaticDataEntity> Measurements
        {
            // Never returns null, so WriteXml and UpdateAccordingToConfiguration always get a
            // sequence to work with.
            get => _measurements ?? new IStaticDataEntity[0];
            set
            {
                if ((value == null && _measurements == null) ||
                    (value != null && Measurements != null && Measurements.ContentEquals(value)))
                {
                    return;
                }

                _measurements = value;
                // Select is deferred, so MeasurementIds is a projection over the assigned sequence
                // whose ids are read on each enumeration; null measurements clear the ids.
                MeasurementIds = _measurements?.Select(m => m.Id);
                NotifyAlarmsTimeRangeChanged();
            }
        }

        public IEnumerable<ILantariaStateItem> SelectedStateItems
        {
            get => _selectedStateItems ?? new ILantariaStateItem[0];
            set
            {
                // Comparison, replacement and notification run under one lock, so two concurrent
                // assignments cannot interleave their old and new values.
                lock (_selectedStateItemsLock)
                {
                    // Duplicates are removed before comparing; Distinct is deferred, so the stored
                    // sequence re-runs it on each enumeration.
                    value = value.Distinct();

                    if (!_selectedStateItems.ContentEquals(value))
                    {
                        IEnumerable<ILantariaStateItem> oldSelectedStateItems = _selectedStateItems;
                        IEnumerable<StateItemInfo> oldSelectedStateItemsInformation = SelectedStateItemsInformation;

                        _selectedStateItems = value;
                        // The id and timestamp form is updated first and raises
                        // ConfigurationChanged, so the persisted form changes even when the new
                        // selection is empty.
                        SelectedStateItemsInformation = _selectedStateItems.Select(i => new StateItemInfo(i));

                        // An empty selection raises no DataCriterionChanged, so clearing the
                        // selection does not notify data listeners.
                        if (_selectedStateItems.Any())
                        {
                            try
                            {
                                NotifyTimeRangeChanged();
                            }
                            catch (LimitationException)
                            {
                                // On a veto both the items and their information are restored;
                                // restoring the information raises ConfigurationChanged again
                                // through its setter.
                                _selectedStateItems = oldSelectedStateItems;
                                SelectedStateItemsInformation = oldSelectedStateItemsInformation;
                                NotifyTimeRangeChanged();
                                throw;
                            }
                        }
                    }
                }
            }
        }

        public IEnumerable<StateItemInfo> SelectedStateItemsInformation
        {
            get => _selectedStateItemsInformation ?? new StateItemInfo[0];
            set
            {
                // Distinct relies on StateItemInfo equality, so entries that compare equal
                // collapse into one.
                value = value.Distinct();

                if (!SelectedStateItemsInformation.ContentEquals(value))
                {
                    IEnumerable<StateItemInfo> oldSelectedStateItemsInformation = _selectedStateItemsInformation;

                    _selectedStateItemsInformation = value;

                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        _selectedStateItemsInformation = oldSelectedStateItemsInformation;
                        NotifyConfigurationChanged();
                        throw;
                    }
                }
            }
        }

        public int NumberOfItemsToLoad
        {
            get => _numberOfItemsToLoad;
            set
            {
                // Values below NUMBER_OF_ITEMS_TO_LOAD are silently ignored, e.g. assigning 50
                // leaves the count as it was, while 200 is stored and notified.
                if (_numberOfItemsToLoad == value || value < NUMBER_OF_ITEMS_TO_LOAD)
                {
                    return;
                }

                int oldNumberOfItemsToLoad = _numberOfItemsToLoad;
                _numberOfItemsToLoad = value;

                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException)
                {
                    _numberOfItemsToLoad = oldNumberOfItemsToLoad;
                    NotifyConfigurationChanged();
                    throw;
                }
            }
        }

        public IEnumerable<SeverityLevel> UnselectedSeverities
        {
            get => _unselectedSeverities ?? new SeverityLevel[0];
            set
            {
                // No equality check here, so even an identical list raises ConfigurationChanged.
                IEnumerable<SeverityLevel> oldUnselectedSeverities = _unselectedSeverities;
                _unselectedSeverities = value;

                try
                {
                    NotifyConfigurationChanged();
                }
                catch (LimitationException )
                {
                    _unselectedSeverities = oldUnselectedSeverities;
                    NotifyConfigurationChanged();
                    throw;
                }
            }
        }

        /// <summary>
        /// Update itself according to current configuration
        /// </summary>
        public void UpdateAccordingToConfiguration(LantariaConfiguration configuration)
        {
            // Looks up the machine by Id among active MachineTrain children. An inactive or
            // missing machine clears owner, point and measurements through the public setters,
            // which raise their events.
            if (MachineStatesContainerOwner != null)
            {
                MachineTrain newlySelectedMachine = configuration.MachineryContainerChildren
                    .OfType<MachineTrain>().FirstOrDefault(m => m.IsActive && m.Id.Equals(MachineStatesContainerOwner.Id));

                if (newlySelectedMachine == null)
                {
                    MachineStatesContainerOwner = null;
                    Point = null;
                    Measurements = null;
                }
                else
                {
                    // Found: only the field is swapped to the fresh instance with the same Id, so
                    // MachineUnitId stays as it is and no event fires.
                    _machineStatesContainerOwner = newlySelectedMachine;
                }
            }
            if (Point != null)
            {
                // Point is read again here, so a point already cleared above skips this lookup.
                IPoint newlySelectedPoint = configuration.GetPoints().FirstOrDefault(p => p.IsActive && p.Id.Equals(Point.Id));
                if (newlySelectedPoint == null)
                {
                    Point = null;
                    Measurements = null;
                }
                else
                {
                    // Same Id, so only the field is swapped and no event fires.
                    _point = newlySelectedPoint;
                }
            }

            // Measurements never returns null, so this block always runs; an empty selection stays
            // empty.
            if (Measurements != null)
            {
                // Snapshots the old ids before replacing the field; the Where below is deferred
                // and reads this array, not whatever _measurements holds later.
                var oldMeasurements = Measurements.ToArray();
                // Keeps only active entities whose Id was selected, in the configuration's order.
                // Dropped ones disappear without an event, and MeasurementIds is not recomputed
                // here.
                _measurements = configuration.GetEntities<IStaticDataEntity>().Values.Where(e => e.IsActive && oldMeasurements.Any(m => m.Id.Equals(e.Id)));
            }
        }

        public IEnumerable<ILantariaStateItem> GetSelectedStateItemsForCurrentNode()
        {
            // The most specific level wins: measurement ids, then point, then machine. For
            // example, with a point set and no measurements, only items whose configuration parent
            // is that point are returned.
            if (_measurementIds != null && _measurementIds.Any())
            {
                return SelectedStateItems.Where(selectedItem => _measurementIds.Contains(selectedItem.Configuration.Parent.Id)).ToArray();
            }
            if (_pointId != null)
            {
                return SelectedStateItems.Where(selectedItem => selectedItem.Configuration.Parent.Id.Equals(_pointId.Value)).ToArray();
            }
            if (_machineUnitId != null)
            {
                return SelectedStateItems.Where(selectedItem => selectedItem.Configuration.Parent.Id.Equals(_machineUnitId.Value)).ToArray();
            }

            return new ILantariaStateItem[] {};
        }

        public XmlSchema GetSchema()
        {
            // IXmlSerializable expects null here when no schema is supplied.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Advances past the current node before reading attributes, so the attributes come
            // from the node the reader lands on.
            reader.Read();

            // Fields are written directly, bypassing the setters, so loading raises no events and
            // skips the NumberOfItemsToLoad floor. Missing or empty attributes keep the
            // constructor defaults, while malformed values throw from the Parse calls.
            string isConfiguredWithAdvancedModeString = reader.GetAttribute(IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(isConfiguredWithAdvancedModeString))
            {
                _isConfiguredWithAdvancedMode = bool.Parse(isConfiguredWithAdvancedModeString);
            }

            string timeRangePeriodString = reader.GetAttribute(TIME_RANGE_PERIOD_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(timeRangePeriodString))
            {
                _timeRangePeriod = (TimeRangePeriod)Enum.Parse(typeof(TimeRangePeriod), timeRangePeriodString);
            }

            string machineUnitIdString = reader.GetAttribute(MACHINE_ID_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(machineUnitIdString))
            {
                _machineUnitId = Guid.Parse(machineUnitIdString);
            }

            string pointIdString = reader.GetAttribute(POINT_ID_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(pointIdString))
            {
                _pointId = Guid.Parse(pointIdString);
            }

            string measurementIds = reader.GetAttribute(MEASUREMENT_IDS_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(measurementIds))
            {
                // Comma-separated, matching the string.Join in WriteXml; any malformed part makes
                // Guid.Parse throw FormatException.
                _measurementIds = measurementIds.Split(',').Select(Guid.Parse).ToArray();
            }

            string unselectedSeverityIdsString = reader.GetAttribute(UNSELECTED_SEVERITY_IDS_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(unselectedSeverityIdsString))
            {
                // Each entry is parsed as int and narrowed to byte before the cast to
                // SeverityLevel, e.g. "2" becomes (SeverityLevel)2.
                _unselectedSeverities = unselectedSeverityIdsString.Split(',').Select(s => (SeverityLevel)(byte)int.Parse(s)).ToArray();
            }

            string numberOfItemsToLoadString = reader.GetAttribute(NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(numberOfItemsToLoadString))
            {
                _numberOfItemsToLoad = int.Parse(numberOfItemsToLoadString);
            }

            string absoluteFromTimeString = reader.GetAttribute(ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(absoluteFromTimeString))
            {
                _absoluteFromTime = DateTime.Parse(absoluteFromTimeString);
            }

            string absoluteToTime= reader.GetAttribute(ABSOLUTE_TO_TIME_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(absoluteToTime))
            {
                _absoluteToTime = DateTime.Parse(absoluteToTime);
            }
            // Scans the rest of the stream for the two known child elements; text, end tags and
            // unknown elements are skipped.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                switch (reader.LocalName)
                {
                    case RELATIVE_TIME_ELEMENT_NAME:
                        _relativeTime = Duration.ReadXml(reader);
                        // Both continue and break move on to the next Read of this loop.
                        continue;
                    case SELECTED_STATE_ITEMS_ELEMENT_NAME:
                        List<StateItemInfo> stateItems = new List<StateItemInfo>();

                        // ReadSubtree confines the inner loop to the SelectedStateItems element,
                        // so it cannot run past that element's end.
                        XmlReader stateReader = reader.ReadSubtree();
                        while (stateReader.Read())
                        {
                            if (stateReader.LocalName == STATE_ITEM_ELEMENT_NAME)
                            {
                                Guid? nodeConfigId = null;
                                string nodeConfigIdString = stateReader.GetAttribute(STATE_ITEM_CONFIGURATION_NODE_ID_ATTRIBUTE_NAME);
                                if (!string.IsNullOrEmpty(nodeConfigIdString))
                                {
                                    nodeConfigId = Guid.Parse(nodeConfigIdString);
                                }

                                DateTime? timeStampBegin = null;
                                string timeStampBeginTicks = stateReader.GetAttribute(STATE_ITEM_TIMESTAMP_BEGIN_TICKS_ATTRIBUTE_NAME);
                                if (!string.IsNullOrEmpty(timeStampBeginTicks))
                                {
                                    // Ticks are rebuilt as a UTC DateTime, matching the Ticks
                                    // value WriteXml emits.
                                    timeStampBegin = new DateTime(long.Parse(timeStampBeginTicks), DateTimeKind.Utc);
                                }

                                // A StateItem missing either attribute is skipped instead of
                                // failing the load.
                                if (nodeConfigId != null && timeStampBegin != null)
                                {
                                    stateItems.Add(new StateItemInfo(nodeConfigId.Value, timeStampBegin.Value));
                                }
                            }
                        }

                        // Only the id and timestamp form is restored; SelectedStateItems stays
                        // unset until live items are assigned.
                        _selectedStateItemsInformation = stateItems.ToArray();
                        break;
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes attributes onto the element the serializer has already opened, then the
            // RelativeTime and SelectedStateItems children. Ids come from the selected objects, so
            // a model holding only the id fields from ReadXml writes no MachineId or PointId.
            writer.WriteAttributeString(IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME, IsConfiguredWithAdvancedMode);

            if (MachineStatesContainerOwner != null)
            {
                writer.WriteAttributeString(MACHINE_ID_ATTRIBUTE_NAME, MachineStatesContainerOwner.Id);
            }

            if (Point != null)
            {
                writer.WriteAttributeString(POINT_ID_ATTRIBUTE_NAME, Point.Id);
            }

            if (Measurements != null)
            {
                // Measurements is never null, so this attribute is always written; with no
                // measurements it is an empty string, which ReadXml treats as absent.
                writer.WriteAttributeString(MEASUREMENT_IDS_ATTRIBUTE_NAME, string.Join(",", Measurements.Select(m => m.Id)));
            }

            writer.WriteAttributeString(NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME, NumberOfItemsToLoad);
            // Severities are joined with commas so ReadXml can split them back into individual
            // values.
            writer.WriteAttributeString(UNSELECTED_SEVERITY_IDS_ATTRIBUTE_NAME, string.Join(",", UnselectedSeverities.Select(s => s.ToSerializedString())));
            writer.WriteAttributeString(TIME_RANGE_PERIOD_ATTRIBUTE_NAME, TimeRangePeriod);
            writer.WriteAttributeString(ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME, AbsoluteFromTime);
            writer.WriteAttributeString(ABSOLUTE_TO_TIME_ATTRIBUTE_NAME, AbsoluteToTime);
            writer.WriteStartElement(RELATIVE_TIME_ELEMENT_NAME);
            RelativeTime.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(SELECTED_STATE_ITEMS_ELEMENT_NAME);
            // State items are written from the live SelectedStateItems, not from
            // SelectedStateItemsInformation, so with no live items the element is written empty.
            foreach (ILantariaStateItem selectedStateItem in SelectedStateItems)
            {
                writer.WriteStartElement(STATE_ITEM_ELEMENT_NAME);
                writer.WriteAttributeString(STATE_ITEM_CONFIGURATION_NODE_ID_ATTRIBUTE_NAME, selectedStateItem.Identifier.EntityIdentifier.Id);
                writer.WriteAttributeString(STATE_ITEM_TIMESTAMP_BEGIN_TICKS_ATTRIBUTE_NAME, selectedStateItem.Identifier.TimestampBegin.Ticks);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Shared body of the TimeRangePeriod setter; the flag lets a caller change the period
        /// without raising AlarmsCriterionChanged.
        /// </summary>
        private void SetTimeRangePeriod(TimeRangePeriod timeRangePeriod, bool notifyAlarmTimeRangeChanged)
        {
            int oldNumberOfItems = NumberOfItemsToLoad;
            TimeRangePeriod oldTimeRangePeriod = _timeRangePeriod;

            NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
            _timeRangePeriod = timeRangePeriod;

            try
            {
                NotifyConfigurationChanged();
            }
            catch (LimitationException)
            {
                NumberOfItemsToLoad = oldNumberOfItems;
                _timeRangePeriod = oldTimeRangePeriod;
                NotifyConfigurationChanged();
                throw;
            }

            if (notifyAlarmTimeRangeChanged)
            {
                NotifyAlarmsTimeRangeChanged();
            }
        }

        /// <summary>
        /// The value is stored and notified under either period, but only an Absolute period treats
        /// it as the active range, resetting the count and raising AlarmsCriterionChanged.
        /// </summary>
        private void SetAbsoluteFromTime(DateTime absoluteFromTime, bool notifyAlarmTimeRangeChanged)
        {
            DateTime oldAbsoluteFromTime = _absoluteFromTime;

            _absoluteFromTime = absoluteFromTime;

            try
            {
                NotifyConfigurationChanged();
            }
            catch (LimitationException)
            {
                _absoluteFromTime = oldAbsoluteFromTime;
                NotifyConfigurationChanged();
                throw;
            }

            if (TimeRangePeriod == TimeRangePeriod.Absolute)
            {
                NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;

                if (notifyAlarmTimeRangeChanged)
                {
                    NotifyAlarmsTimeRangeChanged();
                }
            }
        }

        /// <summary>
        /// Mirrors SetAbsoluteFromTime for the end of the absolute window.
        /// </summary>
        private void SetAbsoluteToTime(DateTime absoluteToTime, bool notifyAlarmTimeRangeChanged)
        {
            DateTime oldAbsoluteToTime = _absoluteToTime;

            _absoluteToTime = absoluteToTime;

            try
            {
                NotifyConfigurationChanged();
            }
            catch (LimitationException)
            {
                _absoluteToTime = oldAbsoluteToTime;
                NotifyConfigurationChanged();
                throw;
            }

            if (TimeRangePeriod == TimeRangePeriod.Absolute)
            {
                NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;

                if (notifyAlarmTimeRangeChanged)
                {
                    NotifyAlarmsTimeRangeChanged();
                }
            }
        }

        private void RegisterTimeRangeSettingsEvents()
        {
            TimeRangeSettings.Instance.SettingChanged += OnTimeRangeSettingChanged;
        }

        private void UnregisterTimeRangeSettingsEvents()
        {
            TimeRangeSettings.Instance.SettingChanged -= OnTimeRangeSettingChanged;
        }

        private void OnTimeRangeSettingChanged(object sender, EventArgs eventArgs)
        {
            // Forwards the setting change as DataCriterionChanged through
            // MonitoredTask.ExecuteTask under the given name, not by calling the handlers directly
            // inside the settings event.
            MonitoredTask.ExecuteTask(NotifyTimeRangeChanged, "NotifyTimeRangeChange");
        }

        /// <summary>
        /// The null-conditional invoke makes raising with no subscribers a no-op; exceptions from
        /// handlers, such as LimitationException, propagate to the setter that called this.
        /// </summary>
        private void NotifyConfigurationChanged()
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyTimeRangeChanged()
        {
            DataCriterionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAlarmsTimeRangeChanged()
        {
            AlarmsCriterionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
