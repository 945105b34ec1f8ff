using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    /// <summary>
    /// Base class for all data logging rules which contain a condition.
    /// </summary>
    /// <typeparam name="T">The used data storage rule.</typeparam>
    internal abstract class ConditionBasedDataLoggingRule<T> : DataLoggingRuleBase<T> where T : ConditionalLoggingRule
    {
        /// <summary>
        /// The timestamp of the first data which was logged inside the condition in current logging session.
        /// </summary>
        protected DateTime FirstDataLoggedInConditionTimestamp { get; private set; }

        // timestamp of the time when condition rising edge was detected on incoming data
        protected DateTime ConditionEntryTimeStamp { get; private set; }

        // timestamp of the time when condition falling edge was detected on incoming data
        protected DateTime ConditionLeaveTimeStamp { get; private set; }

        // memorizes the fact that a timeout has occurred after condition edge detection
        protected bool IsAfterTimeout { get; private set; }

        /// <inheritdoc />
        protected ConditionBasedDataLoggingRule(DataLoggingRuleControllerGetter controllerGetter, T dataStorageRule, bool logData) : base(controllerGetter, dataStorageRule, logData)
        {
        }

        /// <inheritdoc />
        protected override void AddDataToLog(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog)
        {
            //In any cases data must be logged because data creation is different than normal
            if (consumedData.DataCreationFlag == DataCreationFlag.Overflow)
            {
                // Overflow data bypasses the condition and does not touch the entry, leave or
                // first-logged timestamps.
                AddDataItemsToLog(dataToLog, consumedData.Data);
            }
            else if (DataStorageRule.Condition == null || !DataStorageRule.ConditionEnabled)
            {
                // Without an active condition every batch goes to OnConditionMatching, and no time
                // delay or timeout applies.
                if (OnConditionMatching(consumedData.Data, out var dataItemsToLog))
                {
                    AddDataItemsToLog(dataToLog, dataItemsToLog);
                }
            }
            else if (DataStorageRule.Condition.Evaluate(LastDataItems, LastStateItems) == LantariaConditionEvaluationResult.ConditionFulfilled)
            {
                // if condition leading edge is detected, memorizes actual time
                if (ConditionEntryTimeStamp == default(DateTime) && OnConditionEnter())
                {
                    // default(DateTime) marks the state outside the condition, so the entry time
                    // is set only on the first fulfilled evaluation, and only if OnConditionEnter
                    // agrees.
                    ConditionEntryTimeStamp = LastReceivedTimeStamp;
                    ConditionLeaveTimeStamp = default(DateTime);
                }

                // Checks condition time delay after rising edge
                if (DataStorageRule.TimeDelayEnabled && LastReceivedTimeStamp.Subtract(ConditionEntryTimeStamp) < DataStorageRule.TimeDelay)
                {
                    // Within the delay window nothing is logged, but the entry time is kept.
                    return;
                }

                // Checks condition timeout after rising edge
                if (DataStorageRule.TimeoutEnabled)
                {
                    var timeoutValue = DataStorageRule.Timeout;
                    if (DataStorageRule.TimeDelayEnabled)
                    {
                        // The timeout counts from the end of the delay. For example, a 5 s delay
                        // with a 30 s timeout stops logging 35 s after entry.
                        timeoutValue = timeoutValue.Add(DataStorageRule.TimeDelay);
                    }

                    // Rising edge detected but no significant input or a timeout has occurred
                    if (LastReceivedTimeStamp.Subtract(ConditionEntryTimeStamp) > timeoutValue)
                    {
                        // The flag is cleared again by the next AddDataItemsToLog call.
                        IsAfterTimeout = true;
                        return;
                    }
                }

                // On rising edge no significant input or new significant input coming
                if (OnConditionMatching(consumedData.Data, out var dataItemsToLog))
                {
                    AddDataItemsToLogInCondition(dataToLog, dataItemsToLog, consumedData.DataCreationFlag);
                }
            }
            else
            {
                // Condition transition from true to false
                if (!OnConditionNotMatching(consumedData.Data, out var dataItemsToLog))
                {
                    // The result is inverted here: false from OnConditionNotMatching means the
                    // items are logged.
                    AddDataItemsToLog(dataToLog, dataItemsToLog);
                }

                //If condition is leaving memorizes leaving time and resets start time to null
                if (ConditionEntryTimeStamp != default(DateTime) && OnConditionLeave())
                {
                    ConditionLeaveTimeStamp = LastReceivedTimeStamp;
                    ConditionEntryTimeStamp = default(DateTime);
                    // Resetting to default lets the next entry start a new session and fire
                    // OnFirstDataLoggedInCondition again.
                    FirstDataLoggedInConditionTimestamp = default(DateTime);
                }
            }
        }

        /// <summary>
        /// Gets called when the condition becomes true.
        /// </summary>
        /// <returns>Return true if any log entry should be added.</returns>
        protected abstract bool OnConditionEnter();

        /// <summary>
        /// Gets called when the condition is no longer true.
        /// </summary>
        /// <returns>Return true if any log entry should be added.</returns>
        protected abstract bool OnConditionLeave();

        /// <summary>
        /// Gets called when data shall be logged because the condition is true.
        /// </summary>
        /// <returns>Return true if any log entry should be added.</returns>
        protected abstract bool OnConditionMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog);

        /// <summary>
        /// Gets called when data shall be logged because the condition is false.
        /// </summary>
        /// <returns>Return false if the provided data items should be logged.</returns>
        protected abstract bool OnConditionNotMatching(IEnumerable<ILantariaDataItem> receivedDataItems, out IEnumerable<ILantariaDataItem> dataItemsToLog);

        /// <summary>
        /// This method is called when the first <see cref="ILantariaDataItem"/> is ready being logged in the condition is true or only after the timeout has passed.
        /// </summary>
        /// <remarks>Can be used in derived classes to add specific log entries into the monitoring log. The provided
        /// collection of <see cref="ILantariaDataItem"/> are also logged but in a separate step.</remarks>
        protected abstract void OnFirstDataLoggedInCondition();

        /// <summary>
        /// Add all submitted data item to the log.
        /// </summary>
        /// <remarks>Also handles timestamps and condition state.</remarks>
        protected void AddDataItemsToLogInCondition(DataLoggingEvaluationResult dataToLog, IEnumerable<ILantariaDataItem> data, DataCreationFlag dataCreationFlag)
        {
            if (DataStorageRule.Condition != null &&
                DataStorageRule.ConditionEnabled &&
                dataCreationFlag != DataCreationFlag.Overflow)
            {
                // OnFirstDataLoggedInCondition runs once per session, before the items themselves
                // are added.
                if (FirstDataLoggedInConditionTimestamp == default(DateTime))
                {
                    FirstDataLoggedInConditionTimestamp = LastReceivedTimeStamp;
                    OnFirstDataLoggedInCondition();
                }
            }

            AddDataItemsToLog(dataToLog, data);
        }

        /// <inheritdoc />
        protected override void AddDataItemsToLog(DataLoggingEvaluationResult dataToLog, IEnumerable<ILantariaDataItem> data)
        {
            // Any logged data clears the timeout flag, whatever path added it.
            IsAfterTimeout = false;
            base.AddDataItemsToLog(dataToLog, data);
        }
    }
}
