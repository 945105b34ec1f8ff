/*
 * Watches one amplitude in each batch of consumed data against a lower and an upper reference
 * limit and records run-up, run-down, aborted run-up and aborted run-down periods as state items
 * and events. The constructor resolves the event entities and converts both limits once. Each call
 * to AddPostProcessingDataToExistingData reads the limit source item and updates a set of boolean
 * flags. When a transition happens, it calls a helper that closes, deletes or opens state items
 * and appends Addition, Update or Deletion notifications and events to the same consumed data. The
 * flags and current items live in fields between calls, so the order of calls decides the result.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Core.Data.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.Data
{
    /// <summary>
    /// Rising from at or below the lower limit into the band opens a run up, and reaching the upper
    /// limit ends it. Falling back to the lower limit instead turns it into an aborted run up; run
    /// down mirrors this from the top.
    /// </summary>
    internal class TransientMachineStatesProcessor
    {
        /// <summary>
        /// Taken with ?. from MachineUnit, so it is null when the group has no machine unit; it is
        /// then passed as the first event argument.
        /// </summary>
        private readonly string m_machineUnitName;
        private readonly TransientMachineStatesGroup m_transientMachineStateGroup;
        private readonly float m_upperReferenceValue;
        private readonly float m_lowerReferenceValue;

        /// <summary>
        /// Stays true until the first call that actually finds the limit source item, so batches
        /// without that item do not use up the initialisation.
        /// </summary>
        private bool m_firstStart = true;

        /// <summary>
        /// Position flags: at or below the lower limit, inside the band on the way up or down, at
        /// or above the upper limit, or still undecided after an in-band first value.
        /// </summary>
        private bool m_isLowerThanLowerValue;
        private bool m_isInRunUp;
        private bool m_isHigherThanUpperValue;
        private bool m_isInRunDown;
        private bool m_isInUnknownStateStart;

        /// <summary>
        /// The previous items are the closed segments that came right before the current run-up or
        /// run-down item; the aborted transitions delete and replace them.
        /// </summary>
        private ILantariaStateItem m_previousRunUpState;
        private ILantariaStateItem m_currentRunUpState;
        private ILantariaStateItem m_previousRunDownState;
        private ILantariaStateItem m_currentRunDownState;
        private ILantariaStateItem m_currentAbortedRunUpState;
        private ILantariaStateItem m_currentAbortedRunDownState;

        /// <summary>
        /// The four event entities are resolved once, so each event item reuses the same entity
        /// objects.
        /// </summary>
        private readonly ILantariaSystemGeneratedEventEntity m_runUpEventEntity;
        private readonly ILantariaSystemGeneratedEventEntity m_runDownEventEntity;
        private readonly ILantariaSystemGeneratedEventEntity m_abortedRunUpEventEntity;
        private readonly ILantariaSystemGeneratedEventEntity m_abortedRunDownEventEntity;

        /// <summary>
        /// Union is deferred and removes duplicates, so the four event entities and the transient
        /// states are combined again on each enumeration.
        /// </summary>
        public IEnumerable<ILantariaEntity> ProvidedEntities { get; }

        internal TransientMachineStatesProcessor(TransientMachineStatesGroup transientMachineStateGroup)
        {
            if (transientMachineStateGroup == null)
            {
                throw new ArgumentNullException(nameof(transientMachineStateGroup));
            }

            m_machineUnitName = transientMachineStateGroup.MachineStateGroup.MachineUnit?.Name;
            m_transientMachineStateGroup = transientMachineStateGroup;

            var transientStates = transientMachineStateGroup.GetAllTransientMachineStates();

            // The explicit cast throws InvalidCastException if the state returns an entity of
            // another type.
            m_runUpEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStateGroup.RunUpState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            m_runDownEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStateGroup.RunDownState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            m_abortedRunUpEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStateGroup.AbortedRunUpState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            m_abortedRunDownEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStateGroup.AbortedRunDownState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            ProvidedEntities = new ILantariaEntity[] { m_runUpEventEntity, m_runDownEventEntity, m_abortedRunUpEventEntity, m_abortedRunDownEventEntity }.Union(transientStates);

            // Both limits are converted to the reference unit once and then compared directly with
            // each GetAmplitude value.
            m_upperReferenceValue = transientMachineStateGroup.UpperLimit.ConvertToReference().Value;
            m_lowerReferenceValue = transientMachineStateGroup.LowerLimit.ConvertToReference().Value;
        }

        /// <summary>
        /// Does nothing when the batch lacks the limit source item, leaving every flag and item
        /// unchanged. A value equal to the lower limit counts as below, and one equal to the upper
        /// limit counts as above. Example with limits 10 and 100: 5 sets everything to False, 50
        /// starts a run up, 120 ends it, 50 starts a run down and 5 ends it. Dropping from 50 back
        /// to 5 during a run up records an aborted run up instead.
        /// </summary>
        public void AddPostProcessingDataToExistingData(IConsumedData consumedData)
        {
            if (consumedData.TryGetItem(m_transientMachineStateGroup.LimitSource.Identifier, out ILantariaDataItem item))
            {
                var value = item.GetAmplitude();

                // On the first usable value, both limit checks run on their own. An in-band value
                // sets neither flag and leads to Unknown instead of False.
                if (m_firstStart)
                {
                    m_firstStart = false;

                    if (value <= m_lowerReferenceValue)
                    {
                        m_isLowerThanLowerValue = true;
                    }

                    if (value >= m_upperReferenceValue)
                    {
                        m_isHigherThanUpperValue = true;
                    }

                    if (!m_isLowerThanLowerValue && !m_isHigherThanUpperValue)
                    {
                        m_isInUnknownStateStart = true;
                    }

                    // Opens all four state items for the first time. Execution then falls through
                    // to the checks below with the same value, and for an in-band value those
                    // checks change nothing.
                    ResetAllStatesToValue(consumedData, m_isInUnknownStateStart ? StatesDefinitionProvider.MachineState.Unknown : StatesDefinitionProvider.MachineState.False);
                }

                // While the start is undecided, in-band values are ignored. The first value at or
                // beyond a limit sets the matching flag and resets all four states from Unknown to
                // False.
                if (m_isInUnknownStateStart)
                {
                    if (value <= m_lowerReferenceValue)
                    {
                        m_isLowerThanLowerValue = true;
                        m_isInUnknownStateStart = false;
                        ResetAllStatesToValue(consumedData, StatesDefinitionProvider.MachineState.False);
                    }

                    if (value >= m_upperReferenceValue)
                    {
                        m_isHigherThanUpperValue = true;
                        m_isInUnknownStateStart = false;
                        ResetAllStatesToValue(consumedData, StatesDefinitionProvider.MachineState.False);
                    }
                }
                else if (m_isInRunDown)
                {
                    // The run down has finished: it closes with False, and the position moves to
                    // below the lower limit.
                    if (value <= m_lowerReferenceValue)
                    {
                        ChangeRunDownStatus(consumedData, StatesDefinitionProvider.MachineState.False);

                        m_isInRunDown = false;
                        m_isLowerThanLowerValue = true;
                        m_isHigherThanUpperValue = false;
                    }
                    else if (value >= m_upperReferenceValue)
                    {
                        // Rising back to the upper limit during a run down records the period as
                        // an aborted run down and leaves the position above the upper limit.
                        ChangeFromRunDownToAbortedRunDown(consumedData);

                        m_isInRunDown = false;
                        m_isLowerThanLowerValue = false;
                        m_isHigherThanUpperValue = true;
                    }
                }
                else if (m_isInRunUp)
                {
                    if (value <= m_lowerReferenceValue)
                    {
                        // Falling back to the lower limit before reaching the upper one turns the
                        // running run up into an aborted run up.
                        ChangeFromRunUpToAbortedRunUp(consumedData);

                        m_isInRunUp = false;
                        m_isLowerThanLowerValue = true;
                        m_isHigherThanUpperValue = false;
                    }
                    else if (value >= m_upperReferenceValue)
                    {
                        // The run up has finished: it closes with False, and the position moves to
                        // above the upper limit.
                        ChangeRunUpStatus(consumedData, StatesDefinitionProvider.MachineState.False);

                        m_isInRunUp = false;
                        m_isLowerThanLowerValue = false;
                        m_isHigherThanUpperValue = true;
                    }
                }
                else
                {
                    // Entering the band from below starts a run up, and entering from above starts
                    // a run down; the flag set by an earlier value decides which one.
                    if (value > m_lowerReferenceValue && value < m_upperReferenceValue)
                    {
                        if (m_isLowerThanLowerValue)
                        {
                            ChangeRunUpStatus(consumedData, StatesDefinitionProvider.MachineState.True);
                            m_isInRunUp = true;
                        }
                        else if (m_isHigherThanUpperValue)
                        {
                            ChangeRunDownStatus(consumedData, StatesDefinitionProvider.MachineState.True);
                            m_isInRunDown = true;
                        }

                        // Both position flags are cleared because the active transition flag now
                        // says where the value stands.
                        m_isLowerThanLowerValue = false;
                        m_isHigherThanUpperValue = false;
                    }
                    else if (value <= m_lowerReferenceValue)
                    {
                        m_isLowerThanLowerValue = true;
                        m_isHigherThanUpperValue = false;
                    }
                    else if (value >= m_upperReferenceValue)
                    {
                        m_isLowerThanLowerValue = false;
                        m_isHigherThanUpperValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// When a current item exists and has a different value, it is closed at the batch time, an
        /// Update is sent, and an event from its old value to stateValue is added. On the first
        /// call all four items are null, so only the Addition notifications below are produced.
        /// </summary>
        private void ResetAllStatesToValue(IConsumedData consumedData, LantariaStateValue stateValue)
        {
            // Rounding to the millisecond gives every item closed or opened in this call the same
            // timestamp.
            var timeOfOccurence = consumedData.TimeStamp.RoundAtMillisecond();
            if (m_currentRunUpState != null && !stateValue.Equals(m_currentRunUpState.StateValue))
            {
                m_currentRunUpState = m_currentRunUpState.GetClosedState(timeOfOccurence);
                AddUpdatedStateToConsumedData(m_currentRunUpState, consumedData, true);
                AddAddedEventToConsumedData(GetEventItem(timeOfOccurence, m_transientMachineStateGroup.RunUpState, m_runUpEventEntity, m_currentRunUpState.StateValue, stateValue), consumedData);
            }
            if (m_currentRunDownState != null && !stateValue.Equals(m_currentRunDownState.StateValue))
            {
                m_currentRunDownState = m_currentRunDownState.GetClosedState(timeOfOccurence);
                AddUpdatedStateToConsumedData(m_currentRunDownState, consumedData, true);
                AddAddedEventToConsumedData(GetEventItem(timeOfOccurence, m_transientMachineStateGroup.RunDownState, m_runDownEventEntity, m_currentRunDownState.StateValue, stateValue), consumedData);
            }
            if (m_currentAbortedRunUpState != null && !stateValue.Equals(m_currentAbortedRunUpState.StateValue))
            {
                m_currentAbortedRunUpState = m_currentAbortedRunUpState.GetClosedState(timeOfOccurence);
                AddUpdatedStateToConsumedData(m_currentAbortedRunUpState, consumedData, true);
                AddAddedEventToConsumedData(GetEventItem(timeOfOccurence, m_transientMachineStateGroup.AbortedRunUpState, m_abortedRunUpEventEntity, m_currentAbortedRunUpState.StateValue, stateValue), consumedData);
            }
            if (m_currentAbortedRunDownState != null && !stateValue.Equals(m_currentAbortedRunDownState.StateValue))
            {
                m_currentAbortedRunDownState = m_currentAbortedRunDownState.GetClosedState(timeOfOccurence);
                AddUpdatedStateToConsumedData(m_currentAbortedRunDownState, consumedData, true);
                AddAddedEventToConsumedData(GetEventItem(timeOfOccurence, m_transientMachineStateGroup.AbortedRunDownState, m_abortedRunDownEventEntity, m_currentAbortedRunDownState.StateValue, stateValue), consumedData);
            }

            // All four current items are replaced by new open items with stateValue, whether or
            // not the old item was closed above.
            m_currentRunUpState = new LantariaStateItem(m_transientMachineStateGroup.RunUpState, stateValue, timeOfOccurence);
            m_currentRunDownState = new LantariaStateItem(m_transientMachineStateGroup.RunDownState, stateValue, timeOfOccurence);
            m_currentAbortedRunUpState = new LantariaStateItem(m_transientMachineStateGroup.AbortedRunUpState, stateValue, timeOfOccurence);
            m_currentAbortedRunDownState = new LantariaStateItem(m_transientMachineStateGroup.AbortedRunDownState, stateValue, timeOfOccurence);

            // The new run-up and run-down items also become the previous items, so an aborted
            // transition always has a segment to delete.
            m_previousRunUpState = m_currentRunUpState;
            m_previousRunDownState = m_currentRunDownState;

            AddAddedStateToConsumedData(m_currentRunUpState, consumedData);
            AddAddedStateToConsumedData(m_currentRunDownState, consumedData);
            AddAddedStateToConsumedData(m_currentAbortedRunUpState, consumedData);
            AddAddedStateToConsumedData(m_currentAbortedRunDownState, consumedData);
        }

        /// <summary>
        /// Closes the open run-up item at the batch time and keeps it as the previous item. It then
        /// opens a new item with stateValue and adds an event from the closed item's value to the
        /// new one, for example False to True when a run up starts.
        /// </summary>
        private void ChangeRunUpStatus(IConsumedData consumedData, ILantariaStateValue stateValue)
        {
            var timeOfOccurence = consumedData.TimeStamp.RoundAtMillisecond();

            m_currentRunUpState = m_currentRunUpState.GetClosedState(timeOfOccurence);
            m_previousRunUpState = m_currentRunUpState;
            AddUpdatedStateToConsumedData(m_currentRunUpState, consumedData, true);

            m_currentRunUpState = new LantariaStateItem(m_transientMachineStateGroup.RunUpState, stateValue, timeOfOccurence);
            AddAddedStateToConsumedData(m_currentRunUpState, consumedData);

            // The event uses m_previousRunUpState, which at this point holds the item that was
            // just closed.
            AddAddedEventToConsumedData(GetEventItem(timeOfOccurence, m_transientMachineStateGroup.RunUpState, m_runUpEventEntity, m_previousRunUpState.StateValue, stateValue), consumedData);
        }

        /// <summary>
        /// Removes the run up as if it never happened and records it as an aborted run up instead.
        /// Example: a previous False item from t=0, a run up opened at t=5 and an abort at t=20
        /// produce a run-up False item from 0 to 20, an aborted True item from 5 to 20, and an open
        /// aborted False item from 20.
        /// </summary>
        private void ChangeFromRunUpToAbortedRunUp(IConsumedData consumedData)
        {
            var timeOfOccurence = consumedData.TimeStamp.RoundAtMillisecond();

            // Both the closed False segment and the open True segment are deleted; the run-up
            // False item added below replaces them.
            AddDeletedStateToConsumedData(m_previousRunUpState, consumedData);
            AddDeletedStateToConsumedData(m_currentRunUpState, consumedData);

            // The start of the run up is read before the current item is replaced, because it
            // becomes the start of the aborted period.
            var abortedRunUpStartedTimeStamp = m_currentRunUpState.TimeStampBegin;
            m_currentRunUpState = new LantariaStateItem(m_transientMachineStateGroup.RunUpState, StatesDefinitionProvider.MachineState.False, m_previousRunUpState.TimeStampBegin, timeOfOccurence, false);
            m_previousRunUpState = m_currentRunUpState;
            AddAddedStateToConsumedData(m_currentRunUpState, consumedData);

            // The aborted item that was open since before the run up is closed where the run up
            // began, so it does not overlap the True period.
            m_currentAbortedRunUpState = m_currentAbortedRunUpState.GetClosedState(abortedRunUpStartedTimeStamp);
            AddUpdatedStateToConsumedData(m_currentAbortedRunUpState, consumedData, true);

            m_currentAbortedRunUpState = new LantariaStateItem(m_transientMachineStateGroup.AbortedRunUpState, StatesDefinitionProvider.MachineState.True, abortedRunUpStartedTimeStamp, timeOfOccurence, true);
            AddAddedStateToConsumedData(m_currentAbortedRunUpState, consumedData);

            // A new open False item follows the aborted period. Only one event is added, True to
            // False, timed at this item's start.
            m_currentAbortedRunUpState = new LantariaStateItem(m_transientMachineStateGroup.AbortedRunUpState, StatesDefinitionProvider.MachineState.False, timeOfOccurence);
            AddAddedStateToConsumedData(m_currentAbortedRunUpState, consumedData);
            AddAddedEventToConsumedData(GetEventItem(m_currentAbortedRunUpState.TimeStampBegin, m_transientMachineStateGroup.AbortedRunUpState, m_abortedRunUpEventEntity, StatesDefinitionProvider.MachineState.True, StatesDefinitionProvider.MachineState.False), consumedData);
        }

        /// <summary>
        /// Same steps as ChangeRunUpStatus, applied to the run-down item.
        /// </summary>
        private void ChangeRunDownStatus(IConsumedData consumedData, ILantariaStateValue stateValue)
        {
            var timeOfOccurence = consumedData.TimeStamp.RoundAtMillisecond();

            m_currentRunDownState = m_currentRunDownState.GetClosedState(timeOfOccurence);
            m_previousRunDownState = m_currentRunDownState;
            AddUpdatedStateToConsumedData(m_currentRunDownState, consumedData, true);

            m_currentRunDownState = new LantariaStateItem(m_transientMachineStateGroup.RunDownState, stateValue, timeOfOccurence);
            AddAddedStateToConsumedData(m_currentRunDownState, consumedData);

            AddAddedEventToConsumedData(GetEventItem(timeOfOccurence, m_transientMachineStateGroup.RunDownState, m_runDownEventEntity, m_previousRunDownState.StateValue, stateValue), consumedData);
        }

        /// <summary>
        /// Mirrors ChangeFromRunUpToAbortedRunUp for a run down that rose back to the upper limit.
        /// </summary>
        private void ChangeFromRunDownToAbortedRunDown(IConsumedData consumedData)
        {
            var timeOfOccurence = consumedData.TimeStamp.RoundAtMillisecond();

            AddDeletedStateToConsumedData(m_previousRunDownState, consumedData);
            AddDeletedStateToConsumedData(m_currentRunDownState, consumedData);

            var abortedRunDownStartedTimeStamp = m_currentRunDownState.TimeStampBegin;
            // The merged run-down item takes its value from the previous closed segment rather
            // than a fixed False.
            m_currentRunDownState = new LantariaStateItem(m_transientMachineStateGroup.RunDownState, m_previousRunDownState.StateValue, m_previousRunDownState.TimeStampBegin, timeOfOccurence, false);
            m_previousRunDownState = m_currentRunDownState;
            AddAddedStateToConsumedData(m_currentRunDownState, consumedData);

            m_currentAbortedRunDownState = m_currentAbortedRunDownState.GetClosedState(abortedRunDownStartedTimeStamp);
            AddUpdatedStateToConsumedData(m_currentAbortedRunDownState, consumedData, true);

            m_currentAbortedRunDownState = new LantariaStateItem(m_transientMachineStateGroup.AbortedRunDownState, StatesDefinitionProvider.MachineState.True, abortedRunDownStartedTimeStamp, timeOfOccurence, true);
            AddAddedStateToConsumedData(m_currentAbortedRunDownState, consumedData);

            m_currentAbortedRunDownState = new LantariaStateItem(m_transientMachineStateGroup.AbortedRunDownState, StatesDefinitionProvider.MachineState.False, timeOfOccurence);
            AddAddedStateToConsumedData(m_currentAbortedRunDownState, consumedData);
            AddAddedEventToConsumedData(GetEventItem(m_currentAbortedRunDownState.TimeStampBegin, m_transientMachineStateGroup.AbortedRunDownState, m_abortedRunDownEventEntity, StatesDefinitionProvider.MachineState.True, StatesDefinitionProvider.MachineState.False), consumedData);
        }

        /// <summary>
        /// Event arguments follow the order: machine unit name, state name, source value name,
        /// target value name.
        /// </summary>
        private LantariaSystemGeneratedEventItem GetEventItem(DateTime timestamp, TransientMachineState state, ILantariaSystemGeneratedEventEntity eventEntity, ILantariaStateValue fromStateValue, ILantariaStateValue toStateValue)
        {
            return new LantariaSystemGeneratedEventItem(eventEntity, timestamp, new string[] { m_machineUnitName, state.Name, fromStateValue.Name, toStateValue.Name });
        }

        /// <summary>
        /// Additions are always sent with the changed flag set to true.
        /// </summary>
        private void AddAddedStateToConsumedData(ILantariaStateItem item, IConsumedData consumedData)
        {
            consumedData.AddItem(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Addition, true), item));
        }

        private void AddUpdatedStateToConsumedData(ILantariaStateItem item, IConsumedData consumedData, bool changed)
        {
            consumedData.AddItem(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Update, changed), item));
        }

        private void AddDeletedStateToConsumedData(ILantariaStateItem item, IConsumedData consumedData)
        {
            // A deletion always carries a closed item: an item that is still open is closed at the
            // batch time before it is sent.
            consumedData.AddItem(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Deletion, true), item.IsClosed ? item : item.GetClosedState(consumedData.TimeStamp.RoundAtMillisecond())));
        }

        private void AddAddedEventToConsumedData(ILantariaEventItem item, IConsumedData consumedData)
        {
            consumedData.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), item));
        }
    }
}
