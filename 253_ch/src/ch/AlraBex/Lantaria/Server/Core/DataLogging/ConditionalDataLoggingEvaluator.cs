/*
 * Decides, for each consumed batch of data, which items a conditional logging rule writes, and
 * tracks the periods during which the rule's condition holds. Pre-buffered data goes straight
 * through, tagged with a pre-logging handler id. Other data goes either to the subclass's matching
 * hook, when no condition is active, or through the condition, its time delay and its timeout.
 * Subclasses react through the enter, leave, matching and not-matching hooks, and get one
 * OnFirstDataLoggedInCondition call per condition period. The entry timestamp stays default while
 * outside the condition, which is how entry and leave are detected.
 */
using ch.AlraBex.Lantaria.Server.Core.DataLogging.DataLoggingEvaluators;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    internal abstract class ConditionalDataLoggingEvaluator<TRule> : DataStorageRuleDataLoggingEvaluatorBase<TRule> where TRule : ConditionalLoggingRule
    {
        /// <summary>
        /// Set once per condition period by AddDataItemsToLogInCondition and cleared on leave;
        /// default means nothing has been logged yet in the current period.
        /// </summary>
        protected DateTime FirstDataLoggedInConditionTimestamp { get; private set; }

        protected DateTime ConditionEntryTimeStamp { get; private set; }

        protected DateTime ConditionLeaveTimeStamp { get; private set; }

        /// <summary>
        /// Set when the timeout has expired and cleared by the next AddDataItemsToLog call, so it
        /// stays true only while batches keep being dropped after the timeout.
        /// </summary>
        protected bool IsAfterTimeout { get; private set; }

        protected ConditionalDataLoggingEvaluator(IDataLoggingManager dataLoggingManager, DataLoggingEvaluatorBase.EntityControllerGetter controllerGetter, TRule dataStorageRule, bool logData, TimeSpan dataLoggingEvaluatorsBufferSize) : base(dataLoggingManager, controllerGetter, dataStorageRule, logData, dataLoggingEvaluatorsBufferSize)
        {
        }

        protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            // Data replayed from a buffer skips all condition handling; the handler id records
            // whether it came from the local data buffer or from another pre-logger.
            if (consumedData.DataCreationFlag.HasFlag(DataCreationFlag.PreBufferedData))
            {
                if (consumedData.HandlerIdentifier.Equals(LocalDataBufferDataHandlerIdentifier))
                {
                    dataToLog.PreLoggingHandlerId = DataBufferLoggerIdentifier;
                }
                else
                {
                    dataToLog.PreLoggingHandlerId = PreLoggerIdentifier;
                }

                AddDataItemsToLog(dataToLog, consumedData.Data);
                return;
            }

            // Without an enabled condition the rule behaves as always matching, but the delay, the
            // timeout and the first-logged bookkeeping are not applied.
            if (DataStorageRule.Condition == null || !DataStorageRule.ConditionEnabled)
            {
                // If OnConditionEnter returns false, the entry timestamp stays default, so entry
                // is attempted again with the next batch.
                if (ConditionEntryTimeStamp == default && OnConditionEnter())
                {
                    ConditionEntryTimeStamp = LastReceivedTimeStamp;
                }

                if (OnConditionMatching(consumedData.Data, out var dataItemsToLog))
                {
                    AddDataItemsToLog(dataToLog, dataItemsToLog);
                }
            }
            else
            {
                // The condition is evaluated on the latest known data and state items, not only on
                // the items of this batch.
                if (DataStorageRule.Condition.Evaluate(LastDataItems, LastStateItems) == LantariaConditionEvaluationResult.Matching)
                {
                    if (ConditionEntryTimeStamp == default && OnConditionEnter())
                    {
                        ConditionEntryTimeStamp = LastReceivedTimeStamp;
                        ConditionLeaveTimeStamp = default;
                    }

                    // Example: entry at 10:00:00 with a 2 s delay; data at 10:00:01 is dropped,
                    // while data at 10:00:02 passes on.
                    if (DataStorageRule.TimeDelayEnabled &&
                        LastReceivedTimeStamp.Subtract(ConditionEntryTimeStamp) < DataStorageRule.TimeDelay)
                    {
                        // Wait for the condition to stay true for the time delay
                        return;
                    }

                    // The timeout counts from entry and includes the delay. With a 10 s timeout
                    // and a 2 s delay, every batch later than 12 s after entry is dropped until
                    // the condition is left and entered again.
                    if (DataStorageRule.TimeoutEnabled)
                    {
                        var timeout = DataStorageRule.Timeout;
                        if (DataStorageRule.TimeDelayEnabled)
                        {
                            timeout += DataStorageRule.TimeDelay;
                        }

                        if (LastReceivedTimeStamp.Subtract(ConditionEntryTimeStamp) > timeout)
                        {
                            // Timeout expired
                            IsAfterTimeout = true;
                            return;
                        }
                    }

                    if (OnConditionMatching(consumedData.Data, out var dataItemsToLog))
                    {
                        AddDataItemsToLogInCondition(dataToLog, dataItemsToLog, consumedData.DataCreationFlag);
                    }
                }
                else
                {
                    // Clearing the entry and first-logged timestamps lets the next match start a
                    // fresh period and trigger OnFirstDataLoggedInCondition again.
                    if (ConditionEntryTimeStamp != default && OnConditionLeave())
                    {
                        ConditionLeaveTimeStamp = LastReceivedTimeStamp;
                        ConditionEntryTimeStamp = default;
                        FirstDataLoggedInConditionTimestamp = default;
                    }

                    // Here a false return means the subclass has items to log, the opposite of
                    // OnConditionMatching.
                    if (!OnConditionNotMatching(consumedData.Data, out var dataItemsToLog))
                    {
                        AddDataItemsToLog(dataToLog, dataItemsToLog);
                    }
                }
            }
        }

        protected void AddDataItemsToLogInCondition(DataLoggingEvaluationResult dataToLog, IEnumerable<ILantariaDataItem> data, DataCreationFlag dataCreationFlag)
        {
            // The first-logged timestamp is opened only for condition-driven data, never for
            // pre-buffered data.
            if (DataStorageRule.Condition != null && DataStorageRule.ConditionEnabled &&
                !dataCreationFlag.HasFlag(DataCreationFlag.PreBufferedData)) {
                
                    if (FirstDataLoggedInConditionTimestamp == default)
                    {
                        FirstDataLoggedInConditionTimestamp = LastReceivedTimeStamp;
                        OnFirstDataLoggedInCondition(data);
                    }
            }

            AddDataItemsToLog(dataToLog, data);
        }

        protected override void AddDataItemsToLog(DataLoggingEvaluationResult dataToLog, IEnumerable<ILantariaDataItem> data)
        {
            // Any logged data clears the timeout flag, including pre-buffered and not-matching
            // data.
            IsAfterTimeout = false;
            base.AddDataItemsToLog(dataToLog, data);
        }

        protected abstract bool OnConditionEnter();
        protected abstract bool OnConditionLeave();

        protected abstract bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog);

        protected abstract bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog);

        protected abstract void OnFirstDataLoggedInCondition(IEnumerable<ILantariaDataItem> loggedData);
    }
}
