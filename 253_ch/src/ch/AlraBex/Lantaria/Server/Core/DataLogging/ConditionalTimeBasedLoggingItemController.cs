/*
 * Extends time-based logging so data is logged only on logging-rate boundaries while a condition
 * holds, with optional post- and pre-logging. Items received while the condition is false are
 * buffered as the latest item per entity. At the next matching boundary, buffered items with the
 * same timestamp join the received items and the buffer is cleared. After the condition stops
 * matching, boundary data is still logged within the post-logging span of the last matching
 * boundary. When the first data is logged in the condition, a request reaches back by the
 * pre-logging span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Interfaces.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Storage.Common.DataLogging.ItemProcessing;
using ch.AlraBex.Lantaria.Server.Common.Misc.DataLogging;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    /// <summary>
    /// Implements the data handling for a condition based time logging rule.
    /// </summary>
    /// <seealso cref="DataLoggingRuleItemController"/>
    internal class ConditionalTimeBasedLoggingItemController: TimeBasedLoggingItemController<ConditionalTimeBasedLoggingRule>
    {
        /// <summary>
        /// Latest non-matching item for each entity, overwritten per entity and cleared at every
        /// matching boundary.
        /// </summary>
        private readonly Dictionary<ILantariaEntityIdentifier, ILantariaDataItem> m_lastReceivedNotMatchingDataItems = new Dictionary<ILantariaEntityIdentifier, ILantariaDataItem>();
        /// <summary>
        /// Left at default(DateTime) until the first matching boundary, which keeps post-logging
        /// off.
        /// </summary>
        private DateTime m_lastDataItemInConditionTimeStamp;
        /// <summary>
        /// New for each instance, and tags this rule's pre-logging requests.
        /// </summary>
        private readonly Guid m_loggingRuleIdentifier = Guid.NewGuid();

        protected override TimeSpan LoggingRate { get { return DataStorageRule.LoggingRate; } }
        
        public override string Name
        {
            get { return $"Conditional time {(LogData ? "logging" : "reading")} rule."; }
        }

        public ConditionalTimeBasedLoggingItemController(ControllerGetterDelegate controllerGetter, ConditionalTimeBasedLoggingRule dataStorageRule, bool logData)
            : base(controllerGetter, dataStorageRule, logData)
        { }

        protected override bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            var result = false;
            //has last received time stamp of matching condition the correct logging rate to be logged?
            if (LastReceivedTimeStamp.Ticks%DataStorageRule.LoggingRate.Ticks == 0)
            {
                var result1 = new List<ILantariaDataItem>();

                result1.AddRange(receivedDataItems);

                // Keeps only buffered items stamped exactly at this boundary, which fills in
                // entities absent from this call. ToList runs before the Clear below, because a
                // lazy query would read the emptied dictionary.
                var lastReceivedNotMatchingDataItemsMatchingTimeStamp = m_lastReceivedNotMatchingDataItems.Where(kv => kv.Value.TimeStamp == LastReceivedTimeStamp).Select(kv => kv.Value).ToList();

                //Whenever the logging rate is reached, clear the m_lastReceivedNotMatchingDataItems and fill it with the received data for the next period
                m_lastReceivedNotMatchingDataItems.Clear();

                result1.AddRange(lastReceivedNotMatchingDataItemsMatchingTimeStamp);

                //Remember the timestamp of when the last matching with the condition occurred
                m_lastDataItemInConditionTimeStamp = LastReceivedTimeStamp;

                dataItemsToLog = result1;
                result = true;
            }
            else
            {
                // An off-boundary timestamp logs nothing and returns false.
                dataItemsToLog = Enumerable.Empty<ILantariaDataItem>();
            }

            return result;
        }

        protected override bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog)
        {
            // Later items for the same entity replace earlier ones, so only the newest survives.
            foreach (var dataItem in receivedDataItems)
            {
                m_lastReceivedNotMatchingDataItems[dataItem.EntityIdentifier] = dataItem;
            }

            //Do the post-logging if necessary
            if (DataStorageRule.PostLoggingEnabled 
                && m_lastDataItemInConditionTimeStamp != default(DateTime)
                && !IsAfterTimeout
                && LastReceivedTimeStamp.Subtract(m_lastDataItemInConditionTimeStamp) <= DataStorageRule.PostLogging
                && LastReceivedTimeStamp.Ticks % DataStorageRule.LoggingRate.Ticks == 0)
            {
                // With PostLogging 30 s, a 10 s rate and a last matching boundary at 12:00:20, the
                // boundaries at :30, :40 and :50 are logged, but 12:01:00 is 40 s later and is
                // not. This branch returns false while the other returns true.
                dataItemsToLog = receivedDataItems;
                return false;
            }
            else
            {
                dataItemsToLog = Enumerable.Empty<ILantariaDataItem>();
                return true;
            }
        }

        protected override void OnFirstDataLoggedInCondition()
        {
            if (DataStorageRule.PreLoggingEnabled)
            {
                //Handle pre-logging if pre-logging is configured and has positive value
                if (DataStorageRule.PreLogging.CompareTo(TimeSpan.Zero) > 0)
                {
                    // Extends the timeout by half a logging rate. For example, a 10 s rate gives 5
                    // s, and with 60 s pre-logging the total timeout is 65 s.
                    var longerTimeOutExtension = TimeSpan.FromSeconds(DataStorageRule.LoggingRate.TotalSeconds / 2);

                    var totalTimeOut = DataStorageRule.PreLogging.Add(longerTimeOutExtension);

                    // Requests data for every group entity at the rule's rate, tagged with this
                    // instance's identifier.
                    RequestLogging(DataStorageRule.LoggingRate, true, m_loggingRuleIdentifier, totalTimeOut, false, DataStorageRule.Group.Entities);
                }
            }
        }

        protected override bool OnConditionEnter()
        {
            // Entering the condition needs no extra step and always reports true.
            return true;
        }

        protected override bool OnConditionLeave()
        {
            // Leaving the condition is likewise always accepted.
            return true;
        }
    }
}
