/*
 * Holds the settings of a historical machine-states time range view and persists them as XML: the
 * advanced-mode flag, whether the range is relative or absolute, the relative duration, the
 * absolute bounds, the chosen machine, the selected state items and how many items to load. Every
 * setter follows one pattern: keep the old value, assign the new one, and raise
 * ConfigurationChanged. If a handler throws LimitationException, the setter restores the old
 * value, raises the event again and rethrows. Changes that alter which states are queried also
 * reset the item count to its minimum and raise MachineStatesCriterionChanged or
 * DataCriterionChanged. ReadXml fills fields directly, so loading raises no events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    public class HistoricalDataMachineStatesTimeRangeModel : IXmlSerializable
    {
        #region Constants

        private const string IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME = "IsConfiguredWithAdvancedMode";
        private const string MACHINE_ID_ATTRIBUTE_NAME = "MachineId";
        private const string NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME = "NumberOfItemsToLoad";
        private const string TIME_RANGE_PERIOD_ATTRIBUTE_NAME = "TimeRangePeriod";
        private const string UNSELECTED_MACHINE_STATE_IDS_ATTRIBUTE_NAME = "UnselectedMachineOperatingConditionIds";
        private const string ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME = "AbsoluteFromTime";
        private const string ABSOLUTE_TO_TIME_ATTRIBUTE_NAME = "AbsoluteToTime";
        private const string RELATIVE_TIME_ELEMENT_NAME = "RelativeTime";
        private const string SELECTED_STATE_ITEMS_ELEMENT_NAME = "SelectedStateItems";
        private const string STATE_ITEM_ELEMENT_NAME = "StateItem";
        private const string STATE_ITEM_CONFIGURATION_NODE_ID_ATTRIBUTE_NAME = "ConfigurationNodeId";
        private const string STATE_ITEM_TIMESTAMP_BEGIN_TICKS_ATTRIBUTE_NAME = "TimestampBeginTicks";

        /// <summary>
        /// The default and also the lowest accepted item count. Each change to the query criteria
        /// puts the count back to this value, so paging starts over.
        /// </summary>
        public const int NUMBER_OF_ITEMS_TO_LOAD = 100;

        #endregion

        #region Fields

        private bool _isConfiguredWithAdvancedMode;
        private TimeRangePeriod _timeRangePeriod;
        private Duration _relativeTime;
        private DateTime _absoluteFromTime;
        private DateTime _absoluteToTime;
        /// <summary>
        /// The machine whose states are shown. Only its Id is persisted, through _machineUnitId.
        /// </summary>
        private IMachineStatesContainerOwner _machineStatesContainerOwner;
        private IEnumerable<ILantariaStateItem> _selectedStateItems;
        /// <summary>
        /// Serialises only the SelectedStateItems setter, so two concurrent setters cannot
        /// interleave their backup, assign and restore steps.
        /// </summary>
        private readonly object _selectedStateItemsLock = new object();
        private int _numberOfItemsToLoad;
        /// <summary>
        /// The persistable form of the selection (node id plus begin timestamp). ReadXml restores
        /// only this form and not the live items.
        /// </summary>
        private IEnumerable<StateItemInfo> _selectedStateItemsInformation;
        private IEnumerable<Guid> _unselectedMachineOperationConditionIds;
        /// <summary>
        /// Mirrors MachineStatesContainerOwner.Id, but ReadXml can also set it while no owner
        /// object is known yet.
        /// </summary>
        private Guid? _machineUnitId;

        #endregion

        #region Constructors

 internal HistoricalDataMachineStatesTimeRangeModel()
        {
            // The default window is six hours, and the absolute bounds below are seeded with the
            // same span. If now is 12:00 UTC, the range is 06:00 to 12:00.
            _relativeTime = new Duration(6d, DurationUnit.Hour);

            var now = DateTime.UtcNow;
            _absoluteFromTime = now - (TimeSpan)RelativeTime;
            _absoluteToTime = now;
            _isConfiguredWithAdvancedMode = false;
            _numberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
        }

#endregion

        #region Events

        /// <summary>
        /// Raised for every change to a persisted setting. Handlers run synchronously, and a
        /// LimitationException they throw makes the setter roll back and rethrow.
        /// </summary>
        public event EventHandler<EventArgs> ConfigurationChanged;
        /// <summary>
        /// Raised when the machine, the period kind or an active time bound changes, meaning the
        /// machine-state query must be rerun.
        /// </summary>
        public event EventHandler<EventArgs> MachineStatesCriterionChanged;
        /// <summary>
        /// Raised only when a non-empty set of state items is selected.
        /// </summary>
        public event EventHandler<EventArgs> DataCriterionChanged;

        #endregion

        #region Properties

        public bool IsConfiguredWithAdvancedMode
        {
            get { return _isConfiguredWithAdvancedMode; }
            set
            {
                if (_isConfiguredWithAdvancedMode != value)
                {
                    var backupIsConfiguredWithAdvancedMode = _isConfiguredWithAdvancedMode;
                    _isConfiguredWithAdvancedMode = value;
                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        // The event is raised a second time after the restore, so handlers resync
                        // to the value that is actually kept.
                        _isConfiguredWithAdvancedMode = backupIsConfiguredWithAdvancedMode;
                        NotifyConfigurationChanged();
                        throw;
                    }
                }
            }
        }

        public TimeRangePeriod TimeRangePeriod
        {
            get { return _timeRangePeriod; }
            set
            {
                if (_timeRangePeriod != value)
                {
                    // The item count is backed up and reset before the period is assigned. Because
                    // the count setter raises ConfigurationChanged itself, one period change can
                    // raise that event twice.
                    var backupNumberOfItemsToLoad = NumberOfItemsToLoad;
                    var backupTimeRangePeriod = _timeRangePeriod;
                    NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                    _timeRangePeriod = value;
                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        // This goes through the property setter. It only takes effect if the
                        // backup differs from the current value and is at least the minimum, and
                        // it can raise ConfigurationChanged again.
                        NumberOfItemsToLoad = backupNumberOfItemsToLoad;
                        _timeRangePeriod = backupTimeRangePeriod;
                        NotifyConfigurationChanged();
                        throw;
                    }
                    // Reached only when no handler vetoed the change, so listeners never requery
                    // with a rolled-back period.
                    NotifyMachineStatesTimeRangeChanged();
                }
            }
        }

        public Duration RelativeTime
        {
            get { return _relativeTime; }
            set
            {
                // Equals is used rather than an identity check, so assigning an equal duration
                // does nothing.
                if (!_relativeTime.Equals(value))
                {
                    var backupRelativeTime = _relativeTime;
                    _relativeTime = value;
                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        _relativeTime = backupRelativeTime;
                        NotifyConfigurationChanged();
                        throw;
                    }
                    // A new duration only changes the queried states while the period is Relative.
                    // In Absolute mode it is stored and persisted without resetting paging.
                    if (TimeRangePeriod == TimeRangePeriod.Relative)
                    {
                        NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                        NotifyMachineStatesTimeRangeChanged();
                    }
                }
            }
        }

        public DateTime AbsoluteFromTime
        {
            get { return _absoluteFromTime; }
            set
            {
                if (_absoluteFromTime != value)
                {
                    var backupAbsoluteFromTime = _absoluteFromTime;
                    _absoluteFromTime = value;
                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        _absoluteFromTime = backupAbsoluteFromTime;
                        NotifyConfigurationChanged();
                        throw;
                    }
                    // Absolute bounds affect the query only in Absolute mode, as in the
                    // RelativeTime setter.
                    if (TimeRangePeriod == TimeRangePeriod.Absolute)
                    {
                        NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                        NotifyMachineStatesTimeRangeChanged();
                    }
                }
            }
        }

        public DateTime AbsoluteToTime
        {
            get { return _absoluteToTime; }
            set
            {
                if (_absoluteToTime != value)
                {
                    var backupAbsoluteToTime = _absoluteToTime;
                    _absoluteToTime = value;
                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        _absoluteToTime = backupAbsoluteToTime;
                        NotifyConfigurationChanged();
                        throw;
                    }
                    if (TimeRangePeriod == TimeRangePeriod.Absolute)
                    {
                        NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                        NotifyMachineStatesTimeRangeChanged();
                    }
                }
            }
        }

        public Guid? MachineUnitId
        {
            get
            {
                return _machineUnitId;
            }
            // Private, so it is changed only by the MachineStatesContainerOwner setter, which
            // keeps it in step with the owner.
            private set
            {
                if (_machineUnitId != value)
                {
                    var backupNumberOfItemsToLoad = NumberOfItemsToLoad;
                    var backupMachineUnitId = _machineUnitId;
                    // Changing the machine restarts paging, because the count applied to the
                    // previous machine's states.
                    NumberOfItemsToLoad = NUMBER_OF_ITEMS_TO_LOAD;
                    _machineUnitId = value;
                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        NumberOfItemsToLoad = backupNumberOfItemsToLoad;
                        _machineUnitId = backupMachineUnitId;
                        NotifyConfigurationChanged();
                        throw;
                    }
                }
            }
        }

        public IMachineStatesContainerOwner MachineStatesContainerOwner
        {
            get
            {
                return _machineStatesContainerOwner;
            }
            set
            {
                // Compared by reference: a different instance with the same Id still counts as a
                // change here. UpdateAccordingToConfiguration avoids that by writing the field
                // directly.
                if (!ReferenceEquals(_machineStatesContainerOwner, value))
                {
                    _machineStatesContainerOwner = value;
                    // The field is assigned before MachineUnitId is synced. A null owner yields a
                    // null unit id.
                    MachineUnitId = _machineStatesContainerOwner?.Id;
                    NotifyMachineStatesTimeRangeChanged();
                }
            }
        }

        public IEnumerable<Guid> UnselectedMachineOperationConditionIds
        {
            // Never returns null; an unset value reads as an empty array. The setter raises no
            // event.
            get { return _unselectedMachineOperationConditionIds ?? new Guid[0]; }
            set { _unselectedMachineOperationConditionIds = value; }
        }

        public IEnumerable<ILantariaStateItem> SelectedStateItems
        {
            get { return _selectedStateItems ?? new ILantariaStateItem[0]; }
            set
            {
                // The comparison, the backup and the assignment all run under the lock, so the
                // backups match the state being replaced.
                lock (_selectedStateItemsLock)
                {
                    if (!_selectedStateItems.ContentEquals(value))
                    {
                        var backupSelectedStateItems = _selectedStateItems;
                        var backupSelectedStateItemsInformation = SelectedStateItemsInformation;
                        _selectedStateItems = value;
                        // Assigning the derived information raises ConfigurationChanged through
                        // its own setter. Select is deferred, so the stored sequence is built from
                        // the items each time it is enumerated.
                        SelectedStateItemsInformation = _selectedStateItems.Select(i =>new StateItemInfo(i));
                        // Clearing the selection raises no DataCriterionChanged. Only a non-empty
                        // selection starts a data reload.
                        if (_selectedStateItems.Any())
                        {
                            try
                            {
                                NotifyTimeRangeChanged();
                            }
                            catch (LimitationException)
                            {
                                _selectedStateItems = backupSelectedStateItems;
                                // Restoring the information through its setter raises
                                // ConfigurationChanged, so listeners see the rollback before the
                                // repeated DataCriterionChanged.
                                SelectedStateItemsInformation = backupSelectedStateItemsInformation;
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
            get { return _selectedStateItemsInformation ?? new StateItemInfo[0]; }
            set
            {
                // The getter is used for the comparison, so a null field is compared as an empty
                // sequence.
                if (!SelectedStateItemsInformation.ContentEquals(value))
                {
                    var backupSelectedStateItemsInformation = _selectedStateItemsInformation;
                    _selectedStateItemsInformation = value;
                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        _selectedStateItemsInformation = backupSelectedStateItemsInformation;
                        NotifyConfigurationChanged();
                        throw;
                    }
                }
            }
        }

        public int NumberOfItemsToLoad
        {
            get { return _numberOfItemsToLoad; }
            set
            {
                // Values below the minimum are silently ignored. Setting 50 leaves the count as it
                // is, while setting 200 when it is 100 applies and raises ConfigurationChanged.
                if (_numberOfItemsToLoad != value &&
                    value >= NUMBER_OF_ITEMS_TO_LOAD)
                {
                    var backupNumberOfItemsToLoad = _numberOfItemsToLoad;
                    _numberOfItemsToLoad = value;
                    try
                    {
                        NotifyConfigurationChanged();
                    }
                    catch (LimitationException)
                    {
                        _numberOfItemsToLoad = backupNumberOfItemsToLoad;
                        NotifyConfigurationChanged();
                        throw;
                    }
                }
            }
        }

        #endregion

        #region Methods

        public void UpdateAccordingToConfiguration(LantariaConfiguration configuration)
        {
            // This is a no-op when no machine is chosen.
            if (MachineStatesContainerOwner != null)
            {
                // Looks among the configuration's machinery children for an active machine with
                // the same Id as the current owner.
                var updatedMachine = configuration.MachineryContainerChildren.OfType<IMachineStatesContainerOwner>()
                                                  .FirstOrDefault(m => m.IsActive &&
                                                                       m.Id.Equals(MachineStatesContainerOwner.Id));
                if (updatedMachine == null)
                {
                    // The machine was removed or deactivated. Going through the property clears
                    // MachineUnitId and raises the configuration and machine-states events.
                    MachineStatesContainerOwner = null;
                }
                else
                {
                    // Same Id, so the new instance replaces the old one without events. Using the
                    // property would raise them, because it compares by reference.
                    _machineStatesContainerOwner = updatedMachine;
                }
            }
        }

        public IEnumerable<ILantariaStateItem> GetSelectedStateItemsForCurrentMachine()
        {
            if (_machineStatesContainerOwner == null)
            {
                return new ILantariaStateItem[0];
            }
            // The states group comes from the nearest IStateGroupOwner ancestor in the Machinery
            // view. If there is no such ancestor, the group id is null.
            var machineStatesGroupId = _machineStatesContainerOwner.FindClosestParentOfType<IStateGroupOwner>(ConfigurationView.Machinery)
                                                                  ?.GetStatesGroup()
                                                                  .Id;

            // Keeps only the selected items whose configuration parent is that states group,
            // returned as a materialised array.
            return SelectedStateItems.Where(selectedItem => selectedItem.Configuration.Parent.Id.Equals(machineStatesGroupId)).ToArray();
        }

        #endregion

        #region SerializationRegion

        public XmlSchema GetSchema()
        {
            // Returning null is what IXmlSerializable expects when no schema is supplied.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Advances the reader once before reading the attributes below from the node it lands
            // on.
            reader.Read();
            var isConfiguredWithAdvancedModeText = reader.GetAttribute(IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME);
            // Each attribute is optional. A missing or empty one leaves the field at its
            // constructor default.
            if (!string.IsNullOrEmpty(isConfiguredWithAdvancedModeText))
            {
                _isConfiguredWithAdvancedMode = bool.Parse(isConfiguredWithAdvancedModeText);
            }

            var machineIdText = reader.GetAttribute(MACHINE_ID_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(machineIdText))
            {
                // Only the id is restored. The owner object is resolved elsewhere, so
                // MachineStatesContainerOwner stays null after loading.
                _machineUnitId = Guid.Parse(machineIdText);
            }

            var numberOfItemsToLoadText = reader.GetAttribute(NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(numberOfItemsToLoadText))
            {
                // Written straight to the field, so the minimum enforced by the
                // NumberOfItemsToLoad setter is not applied here.
                _numberOfItemsToLoad = int.Parse(numberOfItemsToLoadText);
            }

            var unselectedMachineOperationConditionIdsText =
                reader.GetAttribute(UNSELECTED_MACHINE_STATE_IDS_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(unselectedMachineOperationConditionIdsText))
            {
                // Splits on commas, matching the separator WriteXml joins with. Any unparseable
                // entry makes Guid.Parse throw and aborts the load.
                _unselectedMachineOperationConditionIds =
                    unselectedMachineOperationConditionIdsText.Split(',').Select(Guid.Parse).ToArray();
            }

            var timeRangePeriodText = reader.GetAttribute(TIME_RANGE_PERIOD_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(timeRangePeriodText))
            {
                // Enum.Parse accepts the member names that WriteXml emits for TimeRangePeriod.
                _timeRangePeriod = (TimeRangePeriod)Enum.Parse(typeof(TimeRangePeriod), timeRangePeriodText);
            }

            var absoluteFromTimeText = reader.GetAttribute(ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(absoluteFromTimeText))
            {
                // DateTime.Parse uses the current culture unless the text carries an explicit
                // format.
                _absoluteFromTime = DateTime.Parse(absoluteFromTimeText);
            }

            var absoluteToTimeText = reader.GetAttribute(ABSOLUTE_TO_TIME_ATTRIBUTE_NAME);
            if (!string.IsNullOrEmpty(absoluteToTimeText))
            {
                _absoluteToTime = DateTime.Parse(absoluteToTimeText);
            }

            // Walks the rest of the input. Elements with other names are skipped.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case RELATIVE_TIME_ELEMENT_NAME:
                            // Duration reads its own content from the current element.
                            _relativeTime = Duration.ReadXml(reader);
                            break;
                        case SELECTED_STATE_ITEMS_ELEMENT_NAME:
                            var selectedStateItemsInformation = new List<StateItemInfo>();
                            // A subtree reader keeps the StateItem scan inside SelectedStateItems
                            // and stops at its end tag.
                            var selectedStateItemsSubtreeReader = reader.ReadSubtree();
                            while (selectedStateItemsSubtreeReader.Read())
                            {
                                if (selectedStateItemsSubtreeReader.LocalName == STATE_ITEM_ELEMENT_NAME)
                                {
                                    Guid? stateConfigurationTreeNodeId = null;
                                    var selectedStateItemConfigurationNodeIdText =
                                        selectedStateItemsSubtreeReader.GetAttribute(
                                            STATE_ITEM_CONFIGURATION_NODE_ID_ATTRIBUTE_NAME);
                                    if (!string.IsNullOrEmpty(selectedStateItemConfigurationNodeIdText))
                                    {
                                        stateConfigurationTreeNodeId =
                                            Guid.Parse(selectedStateItemConfigurationNodeIdText);
                                    }
                                    DateTime? selectedStateItemTimestampBeginTicks = null;
                                    var selectedStateItemTimestampBeginTicksText =
                                        selectedStateItemsSubtreeReader.GetAttribute(
                                            STATE_ITEM_TIMESTAMP_BEGIN_TICKS_ATTRIBUTE_NAME);
                                    // The value is taken as a raw tick count and marked UTC, since
                                    // WriteXml stores TimestampBegin.Ticks.
                                    if (!string.IsNullOrEmpty(selectedStateItemTimestampBeginTicksText))
                                    {
                                        selectedStateItemTimestampBeginTicks =
                                            new DateTime(long.Parse(selectedStateItemTimestampBeginTicksText),
                                                         DateTimeKind.Utc);
                                    }

                                    // Entries lacking either attribute are dropped instead of
                                    // failing the load.
                                    if (stateConfigurationTreeNodeId.HasValue &&
                                        selectedStateItemTimestampBeginTicks.HasValue)
                                    {
                                        selectedStateItemsInformation.Add(
                                            new StateItemInfo(stateConfigurationTreeNodeId.Value, selectedStateItemTimestampBeginTicks.Value));
                                    }
                                }
                            }
                            // Only the information is restored. _selectedStateItems stays unset
                            // until the live items are assigned.
                            _selectedStateItemsInformation = selectedStateItemsInformation.ToArray();
                            break;
                    }
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(IS_CONFIGURED_WITH_ADVANCED_MODE_ATTRIBUTE_NAME,
                                        IsConfiguredWithAdvancedMode);
            // The machine id is written only while an owner object is present, not from
            // _machineUnitId.
            if (MachineStatesContainerOwner != null)
            {
            writer.WriteAttributeString(MACHINE_ID_ATTRIBUTE_NAME,MachineStatesContainerOwner.Id);
             
            }
            writer.WriteAttributeString(NUMBER_OF_ITEMS_TO_LOAD_ATTRIBUTE_NAME, NumberOfItemsToLoad);
            writer.WriteAttributeString(UNSELECTED_MACHINE_STATE_IDS_ATTRIBUTE_NAME,
                                        string.Join(", ", UnselectedMachineOperationConditionIds));
            writer.WriteAttributeString(TIME_RANGE_PERIOD_ATTRIBUTE_NAME, TimeRangePeriod);
            writer.WriteAttributeString(ABSOLUTE_FROM_TIME_ATTRIBUTE_NAME, AbsoluteFromTime);
            writer.WriteAttributeString(ABSOLUTE_TO_TIME_ATTRIBUTE_NAME, AbsoluteToTime);
            writer.WriteStartElement(RELATIVE_TIME_ELEMENT_NAME);
            RelativeTime.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(SELECTED_STATE_ITEMS_ELEMENT_NAME);
            // Writes the live items, not SelectedStateItemsInformation. Each StateItem holds the
            // entity id and the begin ticks that ReadXml turns back into StateItemInfo.
            foreach (var selectedStateItem in SelectedStateItems)
            {
                writer.WriteStartElement(STATE_ITEM_ELEMENT_NAME);
                writer.WriteAttributeString(STATE_ITEM_CONFIGURATION_NODE_ID_ATTRIBUTE_NAME,
                                            selectedStateItem.Identifier.EntityIdentifier.Id);
                writer.WriteAttributeString(STATE_ITEM_TIMESTAMP_BEGIN_TICKS_ATTRIBUTE_NAME,
                                            selectedStateItem.Identifier.TimestampBegin.Ticks);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion

        #region StateChangeNotification

        void NotifyConfigurationChanged()
        {
            // Handlers run synchronously on the caller's thread, so any exception they throw
            // reaches the setter that raised the event.
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        void NotifyTimeRangeChanged()
        {
            // This is the event raised by the SelectedStateItems setter.
            DataCriterionChanged?.Invoke(this, EventArgs.Empty);
        }

        void NotifyMachineStatesTimeRangeChanged()
        {
            // Raised only after the configuration change was accepted, or directly by the
            // MachineStatesContainerOwner setter.
            MachineStatesCriterionChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
