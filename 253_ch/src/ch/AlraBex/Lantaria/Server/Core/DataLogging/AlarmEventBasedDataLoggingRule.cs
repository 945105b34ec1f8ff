/*
 * Turns configured alarm and event entities into logging groups and, when one of those entities
 * raises an event with a selected severity, asks the base rule for pre- or post-logging of the
 * group's data entities. The constructor maps each trigger entity to a group according to the
 * rule's scope, and AddDataToLog runs on each batch of consumed data. Each batch goes through
 * three steps in a fixed order: add data for groups already post-logging, start or extend requests
 * for newly triggered groups, then stop post-logging for groups whose end has passed. Running
 * post-logging requests are kept per group so they can be extended and later stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Core.DataLogging;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    /// <summary>
    /// Data logging rule which triggers on alarm or event entities becoming active.
    /// </summary>
    internal class AlarmEventBasedDataLoggingRule : DataLoggingRuleBase<AlarmEventLoggingRule>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(AlarmEventBasedDataLoggingRule).FullName);
        /// <inheritdoc />
        public override string Name => MonitoringDataLoggingRuleTreatment;

        /// <inheritdoc />
        protected override TimeSpan LoggingRate => DataStorageRule.LoggingRate;

        /// <summary>
        /// Maps each trigger entity to its group; several entities share one group in the
        /// entire-system and processing-block scopes, so lookups are deduplicated before use.
        /// </summary>
        private readonly Dictionary<ILantariaEventEntityIdentifier, LoggingGroup> m_loggingGroupsByAlarmEventEntity =
            new Dictionary<ILantariaEventEntityIdentifier, LoggingGroup>();

        /// <summary>
        /// Groups whose post-logging request is still running, with the request arguments whose
        /// token is used to stop it; an entry is removed once the group's logging end has passed.
        /// </summary>
        private readonly Dictionary<LoggingGroup, PrePostLoggingRequestEventArgs> m_postLoggingCurrentlyBeenExecuted =
            new Dictionary<LoggingGroup, PrePostLoggingRequestEventArgs>();

        /// <inheritdoc />
        public AlarmEventBasedDataLoggingRule(DataLoggingRuleControllerGetter controllerGetter,
            AlarmEventLoggingRule dataStorageRule, bool logData) : base(controllerGetter, dataStorageRule, logData)
        {
            // Groups are built once here from the rule; AddDataToLog only looks them up.
            CreateLoggingGroups(dataStorageRule);
        }

        /// <inheritdoc />
        protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            // Overflow batches are logged whole and skip all trigger and group handling.
            if (consumedData.DataCreationFlag == DataCreationFlag.Overflow)
            {
                AddDataItemsToLog(dataToLog, consumedData.Data);
                return;
            }
            // Keeps events whose severity is in the rule's list and whose entity has a group;
            // Distinct collapses several events hitting the same group into one treatment per
            // batch.
            var loggingGroupsToTreat = consumedData.Events.Where(e =>
                    DataStorageRule.Severities.Contains(((ILantariaAlarmEventItem)e.Item).SeverityTo) &&
                    m_loggingGroupsByAlarmEventEntity.ContainsKey(e.Item.EntityIdentifier))
                .Select(e => m_loggingGroupsByAlarmEventEntity[e.Item.EntityIdentifier]).Distinct().ToList();

            // Data is added only for groups already post-logging, so a group started in this batch
            // gets no items here until the next batch.
            AddItemsToLogForPostLogging(consumedData, dataToLog);
            HandlePrePostLogging(consumedData, loggingGroupsToTreat);
            // Runs after extension, so a group retriggered with this timestamp keeps a logging end
            // at or after it and is not stopped.
            StopPostLoggingIfRequired(consumedData);

        }

        private void CreateLoggingGroups(AlarmEventLoggingRule dataStorageRule)
        {
            // Only alarm-event entities become triggers; other used event entities are ignored.
            var alarmEventEntities = dataStorageRule.UsedEventEntities.OfType<ILantariaAlarmEventEntity>().ToList();
            switch (dataStorageRule.LoggingScope)
            {
                // One group is shared by all triggers and logs every active entity of the rule's
                // group.
                case LoggingRuleScope.EntireSystem:
                    var loggingGroup = new LoggingGroup(dataStorageRule, "Entire System");
                    foreach (var alarmEventEntity in alarmEventEntities)
                    {
                        // Dictionary.Add throws if the same identifier appears twice.
                        m_loggingGroupsByAlarmEventEntity.Add(alarmEventEntity.Identifier, loggingGroup);
                    }

                    foreach (var dataEntityToLog in dataStorageRule.Group.Entities.Where(e => e.IsActive))
                    {
                        loggingGroup.AddEntityToLog(dataEntityToLog);
                    }

                    break;
                case LoggingRuleScope.ProcessingBlockSpecific:
                    // One group per processing block, named by that block's hardware hierarchy.
                    var entityBlocks = alarmEventEntities.GroupBy(e => e.ConfigurationNode.DataEntity.ProcessingBlock);
                    foreach (var eventEntity in entityBlocks)
                    {
                        var loggingGroupForThisEntityBlock = new LoggingGroup(dataStorageRule,
                            eventEntity.Key.GetObjectHierarchy(ConfigurationView.Hardware));
                        foreach (var alarmEventEntity in eventEntity)
                        {
                            m_loggingGroupsByAlarmEventEntity.Add(alarmEventEntity.Identifier, loggingGroupForThisEntityBlock);
                        }

                        // Only active entities on the same processing block as the triggers are
                        // logged.
                        foreach (var dataEntityToLog in dataStorageRule.Group.Entities.Where(e =>
                            e.IsActive && Equals(e.ProcessingBlock, eventEntity.Key)))
                        {
                            loggingGroupForThisEntityBlock.AddEntityToLog(dataEntityToLog);
                        }
                    }

                    break;
                // One group per trigger, logging only the trigger's own data entity, without an
                // IsActive check.
                case LoggingRuleScope.ChannelSpecific:
                    foreach (var eventEntity in alarmEventEntities)
                    {
                        var loggingGroupForAlarmEventEntity =
                            new LoggingGroup(dataStorageRule,
                                $"{eventEntity.ConfigurationNode.DataEntity.GetObjectHierarchy(ConfigurationView.Hardware)}");
                        loggingGroupForAlarmEventEntity.AddEntityToLog(eventEntity.ConfigurationNode
                            .DataEntity);
                        m_loggingGroupsByAlarmEventEntity.Add(eventEntity.Identifier, loggingGroupForAlarmEventEntity);
                    }

                    break;
                default:
                    // Any other scope value aborts construction.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void HandlePrePostLogging(IConsumedData consumedData, IEnumerable<LoggingGroup> loggingGroupsToTreat)
        {
            if (loggingGroupsToTreat.Any())
            {
                // A phase is needed only when its mode is not Timeout and its duration is above
                // zero; Unlimited with a zero duration therefore disables it.
                var isPreLoggingNeeded = DataStorageRule.PreLoggingDurationMode != AlarmEventLoggingRuleDurationMode.Timeout && DataStorageRule.PreLoggingDuration.CompareTo(TimeSpan.Zero) > 0;
                var isPostLoggingNeeded = DataStorageRule.PostLoggingDurationMode != AlarmEventLoggingRuleDurationMode.Timeout && DataStorageRule.PostLoggingDuration.CompareTo(TimeSpan.Zero) > 0;
                if (isPreLoggingNeeded || isPostLoggingNeeded)
                {
                    // Unlimited pre-logging asks for TimeSpan.MaxValue.
                    var preLoggingDuration = DataStorageRule.PreLoggingDurationMode == AlarmEventLoggingRuleDurationMode.Limited 
                        ? DataStorageRule.PreLoggingDuration 
                        : TimeSpan.MaxValue;

                    foreach (var loggingGroup in loggingGroupsToTreat)
                    {
                        if (isPostLoggingNeeded)
                        {
                            _logger.Debug("Data loggings of data items will be handled for post-loggings. ({LoggingGroup})", loggingGroup);
                            // A group already post-logging gets no new request; its end is only
                            // pushed forward. With Limited 30 s, a trigger at 0 s ends at 30 s,
                            // and a retrigger at 20 s moves the end to 50 s.
                            if (!m_postLoggingCurrentlyBeenExecuted.TryGetValue(loggingGroup, out var
                                runningPostLoggingRequest))
                            {
                                loggingGroup.LoggingEnd = GetPostLoggingEnd(consumedData.TimeStamp);
                                _logger.Debug("New post logging started. ({LoggingGroup})", loggingGroup);
                                // The returned arguments are kept so the request can be stopped
                                // when the period ends.
                                m_postLoggingCurrentlyBeenExecuted.Add(loggingGroup, RequestLogging(DataStorageRule.LoggingRate, isPreLoggingNeeded, loggingGroup.Identifier, preLoggingDuration, true, loggingGroup.DataEntitiesToLog));
                            }
                            else
                            {
                                loggingGroup.LoggingEnd = GetPostLoggingEnd(consumedData.TimeStamp);
                            }
                        }
                        else
                        {
                            // Pre-logging only: a one-off request with the post flag false, not
                            // tracked, so nothing stops it here.
                            RequestLogging(DataStorageRule.LoggingRate, true, loggingGroup.Identifier, preLoggingDuration, false, loggingGroup.DataEntitiesToLog);
                        }
                    }
                }
            }
        }

        private void StopPostLoggingIfRequired(IConsumedData consumedData)
        {
            // In Timeout mode HandlePrePostLogging never adds entries, so there is nothing to
            // stop.
            if (DataStorageRule.PostLoggingDurationMode != AlarmEventLoggingRuleDurationMode.Timeout)
            {
                // ToArray takes a copy, because removing from the dictionary while enumerating it
                // would throw.
                foreach (var keyValuePair in m_postLoggingCurrentlyBeenExecuted.ToArray())
                {
                    // With Unlimited mode the end is DateTime.MaxValue, so such groups are never
                    // stopped here.
                    if (!keyValuePair.Key.IsInLoggingPeriod(consumedData.TimeStamp))
                    {
                        keyValuePair.Value.PrePostLoggingRequestToken.StopPostLogging();
                        m_postLoggingCurrentlyBeenExecuted.Remove(keyValuePair.Key);
                        _logger.Debug("Post logging was stopped because of logging period end ({LoggingGroup}).", keyValuePair.Key);
                    }
                }
            }
        }

        private void AddItemsToLogForPostLogging(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            if (DataStorageRule.PostLoggingDurationMode != AlarmEventLoggingRuleDurationMode.Timeout)
            {
                foreach (var loggingGroup in m_postLoggingCurrentlyBeenExecuted.Keys.Where(g =>
                    g.IsInLoggingPeriod(consumedData.TimeStamp)))
                {
                    // Adds only items whose configuration belongs to this group.
                    AddDataItemsToLog(dataToLog, consumedData.Data.Where(d => loggingGroup.DataEntitiesToLog.Contains(d.Configuration)));
                }
            }
            else
            {
                // In Timeout mode no post-logging is tracked.
                _logger.Debug("Add item to log item skipped because post logging is unlimited.");
            }

        }

        private DateTime GetPostLoggingEnd(DateTime loggingStart)
        {
            switch (DataStorageRule.PostLoggingDurationMode)
            {
                case AlarmEventLoggingRuleDurationMode.Timeout:
                    // Returns the start itself; HandlePrePostLogging does not reach this case
                    // because post-logging is not needed in Timeout mode.
                    return loggingStart;
                case AlarmEventLoggingRuleDurationMode.Limited:
                    return loggingStart.Add(DataStorageRule.PostLoggingDuration);
                case AlarmEventLoggingRuleDurationMode.Unlimited:
                    return DateTime.MaxValue;
                default:
                    throw new NotSupportedException(
                        $"The 'PostLoggingDurationMode' '{DataStorageRule.PostLoggingDurationMode}' is not supported.");
            }
        }

        /// <summary>
        /// Set of data entities logged together when any of its triggers fires. The class has no
        /// Equals override, so Distinct and the dictionary keys compare instances by reference.
        /// </summary>
        private class LoggingGroup
        {
            private readonly List<IDataEntity> m_dataEntitiesToLog =
                new List<IDataEntity>();

            private readonly string m_loggingGroupName;

            /// <summary>
            /// The unique identifier.
            /// </summary>
            public Guid Identifier { get; }

            /// <summary>
            /// Readable only through IsInLoggingPeriod.
            /// </summary>
            public DateTime LoggingEnd { private get; set; }

            public IEnumerable<IDataEntity> DataEntitiesToLog => m_dataEntitiesToLog;
            public LoggingGroup(AlarmEventLoggingRule alarmEventLoggingRule, string loggingGroupName)
            {
                // A fresh identifier per group is passed to RequestLogging.
                Identifier = Guid.NewGuid();
                // A group starts outside any logging period until an end is set.
                LoggingEnd = DateTime.MinValue;
                // Display name used in log messages, made of the rule's group name, the rule name
                // and the scope name.
                m_loggingGroupName = alarmEventLoggingRule.Group.Name + "."  + alarmEventLoggingRule.Name + "." + loggingGroupName;
            }

            public void AddEntityToLog(IDataEntity dataEntityToLog)
            {
                m_dataEntitiesToLog.Add(dataEntityToLog);
            }

            public bool IsInLoggingPeriod(DateTime dataTimestamp)
            {
                // The comparison includes the end, so data stamped exactly at LoggingEnd is still
                // in the period.
                return dataTimestamp <= LoggingEnd;
            }

            public override string ToString()
            {
                return m_loggingGroupName;
            }
        }
    }
}
