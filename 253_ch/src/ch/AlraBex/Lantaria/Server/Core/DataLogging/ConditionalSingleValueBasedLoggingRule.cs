/*
 * Logs data while a condition holds, but only after one configured entity's value has moved by at
 * least a reference delta since the last log. The constructor derives that delta.
 * OnConditionMatching stores the newest item per entity, compares the watched amplitude from the
 * inherited LastDataItems with the last logged value, and returns the items not yet logged.
 * OnConditionLeave clears the last logged value, so the next readable value starts a new
 * reference.
 */
namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    using Lantaria.Common.Configuration.DataStorage.DataLogging;
    using Lantaria.Common.Configuration.Items.Data;
    using Lantaria.Common.Configuration.Extensions;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    internal class ConditionalSingleValueBasedLoggingRule : ConditionalDataLoggingRule<Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalSingleValueBasedLoggingRule>
    {
        /// <summary>
        /// Newest item per entity plus a flag for whether it has already been returned for logging;
        /// nothing here removes entries.
        /// </summary>
        private readonly IDictionary<ILantariaDataEntityIdentifier, GatewayDataItemEntry> m_lastReceivedDataItems = new ConcurrentDictionary<ILantariaDataEntityIdentifier, GatewayDataItemEntry>();

        private readonly float m_referenceDeltaValue;
        /// <summary>
        /// Null means nothing has been logged in the current condition phase, so the next readable
        /// value is taken as the reference.
        /// </summary>
        private float? m_lastRuleLoggedValue;
        private DateTime m_lastLoggedTimestamp;

        public override string Name
        {
            get
            {
                return "ConditionalSingleValueBasedLoggingRule";
            }
        }

        public ConditionalSingleValueBasedLoggingRule(EntityControllerGetter controllerGetter, Lantaria.Common.Configuration.DataStorage.DataLogging.ConditionalSingleValueBasedLoggingRule dataStorageRule, bool logData)
            : base(controllerGetter, dataStorageRule, logData)
        {
            switch (dataStorageRule.Mode)
            {
                case LoggingRuleMode.UsePhysicalValue:
                    m_referenceDeltaValue = DataStorageRule.DeltaValue.ConvertToReference().Value;
                    break;

                case LoggingRuleMode.UsePercentValue:
                    // Example: max 200, min 0 and a delta of 5 percent give 200 / 100 * 5 = 10.
                    m_referenceDeltaValue = (DataStorageRule.Entity.MaxFullDisplayValue.ConvertToReference().Value - DataStorageRule.Entity.MinFullDisplayValue.ConvertToReference().Value) / 100f * dataStorageRule.DeltaValue.Value;
                    break;

                default:
                    throw new NotSupportedException($"The {nameof(LoggingRuleMode)} {dataStorageRule.Mode} is not yet supported.");
            }

            // Keeps the threshold positive for a negative delta or for a range whose max is below
            // its min.
            m_referenceDeltaValue = System.Math.Abs(m_referenceDeltaValue);

            m_lastRuleLoggedValue = null;
        }

        protected override bool OnConditionEnter()
        {
            return true;
        }

        protected override bool OnConditionLeave()
        {
            m_lastRuleLoggedValue = null;

            return true;
        }

        protected override bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            var temp = new List<ILantariaDataItem>();

            // The lock makes the update, the threshold check and the flag marking one step.
            lock (m_lastReceivedDataItems)
            {
                foreach (var dataItem in receivedDataItems)
                {
                    if (!m_lastReceivedDataItems.TryGetValue(dataItem.EntityIdentifier, out var lastReceivedDataItemEntry))
                    {
                        lastReceivedDataItemEntry = new GatewayDataItemEntry();
                        m_lastReceivedDataItems.Add(dataItem.EntityIdentifier, lastReceivedDataItemEntry);
                    }

                    lastReceivedDataItemEntry.DataItem = dataItem;
                }

                if (TryGetValue(LastDataItems, out var valueToUsedForDataLogging))
                {
                    // Example: with delta 10 and a last logged value of 50, a value of 58 keeps
                    // the reference, while 61 replaces it and clears every flag, so all tracked
                    // items become eligible again.
                    if (!m_lastRuleLoggedValue.HasValue ||
                        System.Math.Abs(m_lastRuleLoggedValue.Value - valueToUsedForDataLogging) >= m_referenceDeltaValue)
                    {
                        m_lastRuleLoggedValue = valueToUsedForDataLogging;
                        m_lastLoggedTimestamp = LastReceivedTimeStamp;
                        m_lastReceivedDataItems.Values.ForEach(d => d.HasBeenLogged = false);
                    }
                }

                // Without a crossing, only entries never marked since the last reset come back,
                // such as entities seen for the first time, and only if their item is not older
                // than the last logged timestamp; an entity already marked is not returned again
                // when newer items arrive.
                var itemsNotLoggedYet = m_lastReceivedDataItems.Values.Where(d => !d.HasBeenLogged && d.DataItem.TimeStamp >= m_lastLoggedTimestamp);
                if (itemsNotLoggedYet.Any())
                {
                    temp.AddRange(itemsNotLoggedYet.Select(d => d.DataItem).ToList());
                    itemsNotLoggedYet.ForEach(d => d.HasBeenLogged = true);
                }
            }

            dataItemsToLog = temp;

            return dataItemsToLog.Any();
        }

        /// <summary>
        /// Outside the condition nothing is logged.
        /// </summary>
        protected override bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            dataItemsToLog = Enumerable.Empty<ILantariaDataItem>();

            return true;
        }

        protected override void OnFirstDataLoggedInCondition()
        {
            // nothing to do
        }

        /// <summary>
        /// Returns false with value 0 when the configured entity has no entry or a null one;
        /// otherwise the item's TryGetAmplitude decides.
        /// </summary>
        private bool TryGetValue(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems, out float value)
        {
            if (dataItems.TryGetValue(DataStorageRule.Entity.Identifier, out var lantariaDataItem) &&
                lantariaDataItem != null)
            {
                return lantariaDataItem.TryGetAmplitude(out value);
            }

            value = 0;
            return false;
        }

        public class GatewayDataItemEntry
        {
            internal bool HasBeenLogged { get; set; }

            internal ILantariaDataItem DataItem { get; set; }
        }
    }
}
