/*
 * Turns alarms into data logging. An alarm addition whose target severity is in the rule triggers
 * logging for the group of data entities tied to that alarm's event entity. The constructor builds
 * the groups once, according to the rule's scope, and maps each alarm event entity identifier to
 * its group. For each consumed package, AddDataToLog records the newest timestamp and either
 * passes pre-logged data straight through or finds the triggered groups. For each triggered group
 * it opens or extends a time range, may replay buffered data or call RequestLogging, and then adds
 * the package items that fall inside an active range.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging;

internal class AlarmEventGroupedBufferedDataLoggerEvaluator : DataLoggingEvaluators.DataStorageRuleDataLoggingEvaluatorBase<AlarmEventLoggingRule>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AlarmEventGroupedBufferedDataLoggerEvaluator));

    /// <summary>
    /// Several identifiers can share one group in the LoggingGroup and ProcessingBlock scopes.
    /// Dictionary.Add throws if an identifier appears twice.
    /// </summary>
    private readonly Dictionary<ILantariaEventEntityIdentifier, LoggingGroup> _loggingGroupsByAlarmEventEntity =
        new Dictionary<ILantariaEventEntityIdentifier, LoggingGroup>();

    /// <summary>
    /// Holds every group that has been triggered at least once, each group only once. Nothing here
    /// removes a group, so AddItemsToLog checks all groups triggered so far on every package.
    /// </summary>
    private readonly HashSet<LoggingGroup> _lastPrePostLoggingRequests = new HashSet<LoggingGroup>();

    /// <summary>
    /// Starts at MinValue, so the first package always sets it. HandlePrePostLogging uses it to
    /// tell when a package is older than the newest data already received.
    /// </summary>
    private DateTime _biggestReceivedDataTimestamp = DateTime.MinValue;

    public override string Name => "AlarmEventGroupedBufferedDataLoggerEvaluator";

    protected override TimeSpan LoggingRate => DataStorageRule.LoggingRate;
    protected override bool PopulateDataBuffer { get; } = true;

    public AlarmEventGroupedBufferedDataLoggerEvaluator(
        IDataLoggingManager dataLoggingManager,
        EntityControllerGetter controllerGetter,
        AlarmEventLoggingRule dataStorageRule,
        bool logData,
        TimeSpan dataLoggingEvaluatorsBufferSize) :
        base(dataLoggingManager, controllerGetter, dataStorageRule, logData, dataLoggingEvaluatorsBufferSize)
    {
        // DataBuffer.BufferLength is read while the groups are created, which happens after the
        // base constructor has run.
        CreateLoggingGroups(dataStorageRule);
    }

    protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
    {
        // The newest timestamp is updated before any alarm handling, so the comparison in
        // HandlePrePostLogging already includes this package.
        if (_biggestReceivedDataTimestamp < consumedData.TimeStamp)
        {
            _biggestReceivedDataTimestamp = consumedData.TimeStamp;
        }

        // Add the data triggering the pre-logging, so it isn't comming from the buffer and no duplicates are there
        if (consumedData.DataCreationFlag.HasFlag(DataCreationFlag.PreLogged))
        {
            // Pre-logged packages only contribute their data items and get a handler id that
            // depends on where they came from. Their events are not checked for alarms.
            if (consumedData.HandlerIdentifier.Equals(LocalDataBufferDataHandlerIdentifier))
            {
                dataToLog.PreLoggingHandlerId = DataBufferLoggerIdentifier;
            }
            else
            {
                dataToLog.PreLoggingHandlerId = PreLoggerIdentifier;
            }

            AddDataItemsToLog(dataToLog, consumedData.Data);
        }
        else
        {
            // The && means only additions reach the cast. The cast requires every added event item
            // to be an alarm event item.
            var alarms = consumedData.Events.Where(e =>
                    e.NotificationInformation.NotificationType == LantariaItemNotificationType.Addition &&
                    DataStorageRule.Severities.Contains(((ILantariaAlarmEventItem)e.Item).SeverityTo))
                .ToList();

            foreach (var alarm in alarms)
            {
                // Alarms whose entity has no group are ignored.
                if (_loggingGroupsByAlarmEventEntity.TryGetValue(alarm.Item.EntityIdentifier, out var loggingGroup))
                {
                    // The group is registered before its range is added, so AddItemsToLog later in
                    // the same call sees the range that contains this package's timestamp.
                    _lastPrePostLoggingRequests.Add(loggingGroup);
                    HandlePrePostLogging(consumedData, loggingGroup);
                }
            }

            // Runs after all triggers, so the triggering package's own data is logged. Every range
            // created or extended by AddLoggingPeriod contains the trigger timestamp.
            AddItemsToLog(consumedData, dataToLog);
        }
    }

    private void CreateLoggingGroups(AlarmEventLoggingRule dataStorageRule)
    {
        // Event entities of the rule that are not alarm event entities get no group.
        var eventEntities = dataStorageRule.UsedEventEntities.OfType<ILantariaAlarmEventEntity>().ToList();
        switch (dataStorageRule.LoggingScope)
        {
            // One group covers every alarm and every active data entity of the rule's group.
            case LoggingRuleScope.LoggingGroup:
            {
                var loggingGroup =
                    new LoggingGroup(dataStorageRule, nameof(LoggingRuleScope.LoggingGroup), DataBuffer.BufferLength);
                // All event entities are in this logging group, dictionary needs to be filled
                foreach (var alarmEventEntity in eventEntities)
                {
                    _loggingGroupsByAlarmEventEntity.Add(alarmEventEntity.Identifier, loggingGroup);
                }

                // All active data entities of the data logging rule need to be added to the logging group
                foreach (var dataEntity in dataStorageRule.Group.Entities.Where(e => e.IsActive))
                {
                    loggingGroup.AddEntityToLog(dataEntity);
                }

                break;
            }
            case LoggingRuleScope.ProcessingBlock:
            {
                // Groups alarms by the processing block of their data entity. The static Equals
                // below also matches two null blocks.
                foreach (var eventEntityGrouping in eventEntities.GroupBy(e => e.ConfigurationNode.DataEntity.ProcessingBlock))
                {
                    var loggingGroup = new LoggingGroup(dataStorageRule,
                        $"Process chain: {eventEntityGrouping.Key.GetObjectHierarchy(ConfigurationView.Hardware)}",
                        DataBuffer.BufferLength);
                    // All event entities of the current group need to be put in the dictionary, so that they'll trigger the logging group behaviour
                    foreach (var alarmEventEntity in eventEntityGrouping)
                    {
                        _loggingGroupsByAlarmEventEntity.Add(alarmEventEntity.Identifier, loggingGroup);
                    }

                    // All data entities which are in the process chain need to be added to the logging group
                    foreach (var dataEntity in dataStorageRule.Group.Entities.Where(e =>
                                 e.IsActive && Equals(e.ProcessingBlock, eventEntityGrouping.Key)))
                    {
                        loggingGroup.AddEntityToLog(dataEntity);
                    }
                }

                break;
            }
            case LoggingRuleScope.DataEntity:
            {
                // Each alarm event entity has it's own data logging group
                foreach (var alarmEventEntity in eventEntities)
                {
                    // The label text is the literal word eventEntities, because it comes from
                    // nameof.
                    var loggingGroup = new LoggingGroup(dataStorageRule,
                        $"{nameof(eventEntities)}: {alarmEventEntity.ConfigurationNode.DataEntity.GetObjectHierarchy(ConfigurationView.Hardware)}",
                        DataBuffer.BufferLength);
                    // The defining entity needs to be added to the logging group
                    loggingGroup.AddEntityToLog(alarmEventEntity.ConfigurationNode.DataEntity);
                    // Only the alarm's own data entity is logged in this scope, not the rule
                    // group's entities.
                    _loggingGroupsByAlarmEventEntity.Add(alarmEventEntity.Identifier, loggingGroup);
                }

                break;
            }
            default:
                // An unknown scope makes construction fail.
                throw new ArgumentOutOfRangeException();
        }
    }

    private void HandlePrePostLogging(IConsumedData consumedData, LoggingGroup loggingGroup)
    {
        // Maximum mode also needs a duration greater than zero to count as active.
        var isPreLoggingActive = DataStorageRule.PreLoggingDurationMode != AlarmEventLoggingRuleDurationMode.None &&
                                 DataStorageRule.PreLoggingDuration.CompareTo(TimeSpan.Zero) > 0;

        var isPostLoggingActive = DataStorageRule.PostLoggingDurationMode != AlarmEventLoggingRuleDurationMode.None &&
                                  DataStorageRule.PostLoggingDuration.CompareTo(TimeSpan.Zero) > 0;

        if (isPreLoggingActive || isPostLoggingActive)
        {
            var loggingPeriodPreLogging = DataStorageRule.PreLoggingDurationMode switch
            {
                AlarmEventLoggingRuleDurationMode.Specified => DataStorageRule.PreLoggingDuration,
                AlarmEventLoggingRuleDurationMode.Maximum => TimeSpan.MaxValue,
                AlarmEventLoggingRuleDurationMode.None => TimeSpan.Zero,
                _ => throw new ArgumentOutOfRangeException()
            };

            // Returns true when the timestamp extended an existing range. That can only happen
            // with Specified post-logging. It returns false when a new range was inserted.
            var isInAnotherLoggingPeriod = loggingGroup.AddLoggingPeriod(consumedData.TimeStamp);

            // The data comes from the local data buffer
            // There might be entities which don't produce data anymore (e.g. after the channel has been set to sensor mode) -> they therefore are not in the buffer anymore
            if (isPostLoggingActive)
            {
                // When this package is older than the newest data seen, the buffer already holds
                // the span from this timestamp to the newest one. Group entities missing from the
                // package are read from the buffer for that span. Entities present in the package
                // are skipped, because AddItemsToLog adds those.
                if (_biggestReceivedDataTimestamp > consumedData.TimeStamp)
                {
                    // Remaining entities, already data in buffer, but not in consumed data package -> will not log other entity, because we will log the entity from the buffer -> no wrongly logged data
                    var remainingEntities =
                        loggingGroup.DataEntitiesToLog.Except(consumedData.Data.Select(e => e.Configuration).ToArray());
                    // The data coming from the local consumed data buffer has been elevated by this time span and needs to be logged
                    foreach (var dataEntity in remainingEntities)
                    {
                        if (DataBuffer.TryGetData(dataEntity.Identifier, consumedData.TimeStamp,
                                    _biggestReceivedDataTimestamp,
                                    out var dataItems))
                            {
                                LogDataComingFromLocalDataBuffer(dataItems);
                            }
                    }
                }

                // Requests logging only for a newly created range. Example with a 10 s post
                // duration: an alarm at t=100 creates a range ending at 110, so a request is made.
                // An alarm at t=105 extends that range to 115, so no second request is made.
                if (!isInAnotherLoggingPeriod & isPreLoggingActive)
                {
                    _logger.Debug("Start logging earlier, because there was another logging period before the new one which was requested", loggingGroup);

                    RequestLogging(DataStorageRule.LoggingRate, consumedData.TimeStamp,
                        loggingGroup.Identifier,
                        loggingPeriodPreLogging, loggingGroup.DataEntitiesToLog);
                }
            }
            else
            {
                // Without post-logging, every triggering alarm calls RequestLogging.
                RequestLogging(DataStorageRule.LoggingRate, consumedData.TimeStamp,
                    loggingGroup.Identifier,
                    loggingPeriodPreLogging, loggingGroup.DataEntitiesToLog);
            }
        }
    }

    private void AddItemsToLog(IConsumedData consumedData,
        DataLoggingEvaluationResult dataToLog)
    {
        // A group is included if any of its ranges contains the package timestamp.
        var loggingGroupsToLog = _lastPrePostLoggingRequests.Where(g => g.IsInLoggingPeriod(consumedData.TimeStamp));

        // For each group, selects the package items whose configuration is one of that group's
        // entities.
        foreach (var dataItems in loggingGroupsToLog.Select(loggingGroup => consumedData.Data.Where(d => loggingGroup.DataEntitiesToLog.Contains(d.Configuration))))
        {
            AddDataItemsToLog(dataToLog, dataItems);
        }
    }

    /// <summary>
    /// Keeps the group's entities and its time ranges. The Guid identifies the group to
    /// RequestLogging.
    /// </summary>
    private class LoggingGroup
    {
        private readonly string _loggingGroupName;
        private readonly AlarmEventLoggingRule _alarmEventLoggingRule;
        private readonly TimeSpan _dataBufferLength;
        private readonly List<IDataEntity> _dataEntitiesToLog = new List<IDataEntity>();
        /// <summary>
        /// New ranges are inserted at the front, so FirstOrDefault finds the most recently added
        /// matching range.
        /// </summary>
        private readonly List<TimeRange> _postLoggingRequests = new List<TimeRange>();
        public Guid Identifier { get; }

        public IEnumerable<IDataEntity> DataEntitiesToLog => _dataEntitiesToLog;

        public LoggingGroup(AlarmEventLoggingRule alarmEventLoggingRule, string loggingGroupName,
            TimeSpan dataBufferLength)
        {
            _alarmEventLoggingRule = alarmEventLoggingRule;
            _dataBufferLength = dataBufferLength;
            Identifier = Guid.NewGuid();
            // Produces names like GroupName__RuleName__label. ToString returns this name, and the
            // debug log receives the group.
            _loggingGroupName =
                $"{alarmEventLoggingRule.Group.Name}__{alarmEventLoggingRule.Name}__{loggingGroupName}";
        }

        public void AddEntityToLog(IDataEntity dataEntityToLog)
        {
            _dataEntitiesToLog.Add(dataEntityToLog);
        }

        public bool IsInLoggingPeriod(DateTime dataTimestamp)
        {
            // Both ends of a range are inclusive.
            return _postLoggingRequests.Any(p => dataTimestamp >= p.Min && dataTimestamp <= p.Max);
        }

        public bool AddLoggingPeriod(DateTime from)
        {
            // Ranges are pruned only here, when a new trigger arrives.
            CleanOldPeriods(from);

            var adaptedFrom = from;

            switch (_alarmEventLoggingRule.PreLoggingDurationMode)
            {
                case AlarmEventLoggingRuleDurationMode.Specified:
                    // Example: a trigger at 12:00:10 with 5 s pre-logging gives a start of
                    // 12:00:05. In None mode the start stays at the trigger time.
                    adaptedFrom = adaptedFrom - _alarmEventLoggingRule.PreLoggingDuration;
                    break;
                case AlarmEventLoggingRuleDurationMode.Maximum:
                    // The range starts at the earliest possible time.
                    adaptedFrom = DateTime.MinValue;
                    break;
            }

            if (_alarmEventLoggingRule.PostLoggingDurationMode == AlarmEventLoggingRuleDurationMode.Specified)
            {
                // The lookup uses the trigger time when pre-logging is Specified, and otherwise
                // adaptedFrom. In Maximum mode adaptedFrom is MinValue, which matches only earlier
                // Maximum ranges.
                var existingPeriodWithoutPreLogging =
                    _postLoggingRequests.FirstOrDefault(r => r.IsValueInRange(
                        _alarmEventLoggingRule.PreLoggingDurationMode == AlarmEventLoggingRuleDurationMode.Specified
                            ? from
                            : adaptedFrom));

                if (existingPeriodWithoutPreLogging != null)
                {
                    // Only the end moves, and the start is kept. Example: range [95,110], trigger
                    // at 105, post 10 gives [95,115].
                    existingPeriodWithoutPreLogging.Max = from + _alarmEventLoggingRule.PostLoggingDuration;
                    return true;
                }

                _postLoggingRequests.Insert(0, new TimeRange(adaptedFrom, from + _alarmEventLoggingRule.PostLoggingDuration));
                return false;
            }

            // When post-logging is not Specified, the range ends at the trigger. Maximum post mode
            // therefore adds no window after the trigger here.
            _postLoggingRequests.Insert(0, new TimeRange(adaptedFrom, from));
            return false;
        }

        public override string ToString()
        {
            return _loggingGroupName;
        }

        private void CleanOldPeriods(DateTime now)
        {
            // Iterates over a copy, so removing items from the list inside the loop is allowed.
            var postLoggingRequestsOld = _postLoggingRequests.ToArray();
            foreach (var postLoggingRequest in postLoggingRequestsOld)
            {
                // A range is dropped once its end plus the buffer length lies before now. Example
                // with a 60 s buffer: a range ending at 100 is removed at now=161 and kept at
                // now=160.
                if (postLoggingRequest.Max + _dataBufferLength < now)
                {
                    _postLoggingRequests.Remove(postLoggingRequest);
                }
            }
        }
    }
}
