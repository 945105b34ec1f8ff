/*
 * Detects run-ups and run-downs of a machine by comparing the amplitude of one limit-source item
 * against a lower and an upper reference value. Each call to AddPostProcessingDataToExistingData
 * handles one consumed data set. It keeps flags for which side of the band the signal was last on
 * and whether a run is in progress, and on each crossing it calls one of the change helpers. Those
 * helpers keep the current and previous item for each of the four transient states. They write
 * Addition, Update and Deletion state notifications and transition events back into the same
 * consumed data. The first sample that carries the limit source sets all four states to False, or
 * to Unknown if it lies inside the band.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.Services.MemoryManagementService
{
    internal class TransientMachineStateDetector
    {
        /// <summary>
        /// Stays true until the first consumed data set that contains the limit-source item
        /// arrives; calls without that item leave it unchanged.
        /// </summary>
        private bool _firstStart = true;
        private readonly string _machineUnitName;
        private readonly float _upperReferenceValue;
        private readonly float _lowerReferenceValue;
        /// <summary>
        /// Records the side of the band the last sample outside a run fell on. An inside-band
        /// sample uses these flags to decide whether a run-up or a run-down starts.
        /// </summary>
        private bool _isLowerThanLowerValue;
        private bool _isInRunUp;
        private bool _isHigherThanUpperValue;
        private bool _isInRunDown;
        /// <summary>
        /// Set when the first sample lies strictly inside the band. While it is set, samples are
        /// ignored until one reaches either limit.
        /// </summary>
        private bool _isInUnknownStateStart;
        /// <summary>
        /// The closed run-up item that preceded the current one. An aborted run-up deletes both and
        /// replaces them with one merged item.
        /// </summary>
        private ILantariaStateItem _previousRunUpState;
        private ILantariaStateItem _currentRunUpState;
        private ILantariaStateItem _previousRunDownState;
        private ILantariaStateItem _currentRunDownState;
        /// <summary>
        /// After ResetAllStatesToValue each of these holds an open False or Unknown item, which the
        /// abort helpers close at the start of the aborted attempt.
        /// </summary>
        private ILantariaStateItem _currentAbortedRunUpState;
        private ILantariaStateItem _currentAbortedRunDownState;
        private readonly ILantariaSystemGeneratedEventEntity _runUpEventEntity;
        private readonly ILantariaSystemGeneratedEventEntity _runDownEventEntity;
        private readonly ILantariaSystemGeneratedEventEntity _abortedRunUpEventEntity;
        private readonly ILantariaSystemGeneratedEventEntity _abortedRunDownEventEntity;
        private readonly ILantariaDataEntityIdentifier _limitSourceIdentifier;
        private readonly TransientMachineState _runUpState;
        private readonly TransientMachineState _runDownState;
        private readonly TransientMachineState _abortedRunUpState;
        private readonly TransientMachineState _abortedRunDownState;

        /// <summary>
        /// The four event entities plus all transient machine states of the configuration. Union
        /// drops duplicates.
        /// </summary>
        public IEnumerable<ILantariaEntity> ProvidedEntities { get; }

        /// <summary>
        /// Reads everything from a states group. The machine unit name is null when the group has
        /// no machine train, and that value goes into every event's argument list.
        /// </summary>
        internal TransientMachineStateDetector(TransientMachineStatesGroup transientMachineStateGroup)
        {
            if (transientMachineStateGroup == null)
            {
                throw new ArgumentNullException(nameof(transientMachineStateGroup));
            }
            _machineUnitName = transientMachineStateGroup.MachineStatesGroup.MachineTrain?.Name;
            _limitSourceIdentifier = transientMachineStateGroup.LimitSource.Identifier;
            List<TransientMachineState> transientMachineStates = transientMachineStateGroup.GetAllTransientMachineStates();
            _runUpState = transientMachineStateGroup.RunUpState;
            _runDownState = transientMachineStateGroup.RunDownState;
            _abortedRunUpState = transientMachineStateGroup.AbortedRunUpState;
            _abortedRunDownState = transientMachineStateGroup.AbortedRunDownState;
            // Each transient state supplies its event entity for the transient-state event
            // definition. The explicit cast throws InvalidCastException if that entity is not a
            // system-generated event entity.
            _runUpEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStateGroup.RunUpState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            _runDownEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStateGroup.RunDownState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            _abortedRunUpEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStateGroup.AbortedRunUpState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            _abortedRunDownEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStateGroup.AbortedRunDownState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            ProvidedEntities = new ILantariaEntity[] { _runUpEventEntity, _runDownEventEntity, _abortedRunUpEventEntity, _abortedRunDownEventEntity }.Union(transientMachineStates);
            // Both limits are stored as reference values and compared directly with the raw
            // amplitudes read from the limit-source item.
            _upperReferenceValue = transientMachineStateGroup.UpperLimit.ConvertToReference().Value;
            _lowerReferenceValue = transientMachineStateGroup.LowerLimit.ConvertToReference().Value;
        }

        /// <summary>
        /// Same setup as the group constructor, except that the machine unit name comes from the
        /// nearest MachineTrain parent of the states' container in the Machinery view.
        /// </summary>
        internal TransientMachineStateDetector(TransientMachineStates transientMachineStates)
        {
            if (transientMachineStates == null)
            {
                throw new ArgumentNullException(nameof(transientMachineStates));
            }
            var container = transientMachineStates.Container;
            
            _machineUnitName = container.FindClosestParentOfType<Lantaria.Common.Configuration.Machinery.MachineTrain>(Lantaria.Common.Configuration.ConfigurationView.Machinery).Name;
            _limitSourceIdentifier = transientMachineStates.LimitSource.Identifier;
            List<TransientMachineState> transientMachineStateList = transientMachineStates.GetAllTransientMachineStates();
            _runUpState = transientMachineStates.RunUpState;
            _runDownState = transientMachineStates.RunDownState;
            _abortedRunUpState = transientMachineStates.AbortedRunUpState;
            _abortedRunDownState = transientMachineStates.AbortedRunDownState;

            _runUpEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStates.RunUpState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            _runDownEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStates.RunDownState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            _abortedRunUpEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStates.AbortedRunUpState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);
            _abortedRunDownEventEntity = (ILantariaSystemGeneratedEventEntity)transientMachineStates.AbortedRunDownState.GetEventEntity(EventDefinitionsProvider.MachineTansientState.Id);

            ProvidedEntities = new ILantariaEntity[] { _runUpEventEntity, _runDownEventEntity, _abortedRunUpEventEntity, _abortedRunDownEventEntity }.Union(transientMachineStateList);
            _upperReferenceValue = transientMachineStates.UpperLimit.ConvertToReference().Value;
            _lowerReferenceValue = transientMachineStates.LowerLimit.ConvertToReference().Value;
        }

        /// <summary>
        /// Classifies the amplitude against the band. A value equal to the lower limit counts as
        /// below, a value equal to the upper limit counts as above, and only values strictly
        /// between count as inside. Example with lower 100 and upper 1000: samples 50, 500, 1200
        /// give run-up True at the 500 sample and run-up False at the 1200 sample, while samples
        /// 50, 500, 80 give an aborted run-up at the 80 sample.
        /// </summary>
        public void AddPostProcessingDataToExistingData(IConsumedData consumedData)
        {
            // Data sets without the limit-source item are ignored entirely, including the
            // first-start handling.
            if (consumedData.TryGetItem(_limitSourceIdentifier, out var item))
            {
                var amplitude = item.GetAmplitude();
                if (_firstStart)
                {
                    _firstStart = false;
                    // The side flags start false, so at most one of them is set here when lower is
                    // below upper.
                    if (amplitude <= _lowerReferenceValue)
                    {
                        _isLowerThanLowerValue = true;
                    }
                    if (amplitude >= _upperReferenceValue)
                    {
                        _isHigherThanUpperValue = true;
                    }

                    if (_isLowerThanLowerValue == false && _isHigherThanUpperValue == false)
                    {
                        _isInUnknownStateStart = true;
                    }

                    // Publishes the initial value for all four states. It is Unknown when the
                    // first sample lies inside the band, because the band alone then gives no
                    // direction.
                    ResetAllStatesToValue(consumedData, _isInUnknownStateStart == true ? StatesDefinitionProvider.MachineState.Unknown : StatesDefinitionProvider.MachineState.False);
                }

                // When the first sample was outside the band, execution falls through to the idle
                // branch below, which sets the same side flag again. Otherwise this branch ignores
                // inside-band samples until a limit is reached. It then switches all states from
                // Unknown to False, sets the side flag and ends processing for that sample.
                if (_isInUnknownStateStart == true)
                {
                    if (amplitude <= _lowerReferenceValue)
                    {
                        _isLowerThanLowerValue = true;
                        _isInUnknownStateStart = false;
                        ResetAllStatesToValue(consumedData, StatesDefinitionProvider.MachineState.False);
                    }

                    if (amplitude >= _upperReferenceValue)
                    {
                        _isHigherThanUpperValue = true;
                        _isInUnknownStateStart = false;
                        ResetAllStatesToValue(consumedData, StatesDefinitionProvider.MachineState.False);
                    }
                    return;
                }
                // During a run-down, reaching the lower limit completes it (run-down True to
                // False), and going back to the upper limit aborts it. Inside-band samples fall
                // through and change nothing.
                if (_isInRunDown == true)
                {
                    if (amplitude <= _lowerReferenceValue)
                    {
                        ChangeRunDownStatus(consumedData, StatesDefinitionProvider.MachineState.False);
                        _isInRunDown = false;
                        _isLowerThanLowerValue = true;
                        _isHigherThanUpperValue = false;
                        return;
                    }

                    if (amplitude >= _upperReferenceValue)
                    {
                        ChangeFromRunDownToAbortedRunDown(consumedData);
                        _isInRunDown = false;
                        _isLowerThanLowerValue = false;
                        _isHigherThanUpperValue = true;
                        return;
                    }
                }
                else if (_isInRunUp == true)
                {
                    // During a run-up the roles swap: falling back to the lower limit aborts it,
                    // and reaching the upper limit completes it.
                    if (amplitude <= _lowerReferenceValue)
                    {
                        ChangeFromRunUpToAbortedRunUp(consumedData);
                        _isInRunUp = false;
                        _isLowerThanLowerValue = true;
                        _isHigherThanUpperValue = false;
                        return;
                    }

                    if (amplitude >= _upperReferenceValue)
                    {
                        ChangeRunUpStatus(consumedData, StatesDefinitionProvider.MachineState.False);
                        _isInRunUp = false;
                        _isLowerThanLowerValue = false;
                        _isHigherThanUpperValue = true;
                        return;
                    }

                }
                else
                {
                    // Idle and now inside the band: a previous sample at or below lower starts a
                    // run-up, and one at or above upper starts a run-down. Both flags are then
                    // cleared because the signal is inside the band.
                    if (amplitude > _lowerReferenceValue && amplitude < _upperReferenceValue)
                    {
                        if (_isLowerThanLowerValue == true)
                        {
                            ChangeRunUpStatus(consumedData, StatesDefinitionProvider.MachineState.True);
                            _isInRunUp = true;
                        }
                        else if (_isHigherThanUpperValue == true)
                        {
                            ChangeRunDownStatus(consumedData, StatesDefinitionProvider.MachineState.True);
                            _isInRunDown = true;
                        }
                        _isLowerThanLowerValue = false;
                        _isHigherThanUpperValue = false;
                        return;
                    }
                    // Outside the band while idle, only the side flag is updated, so that a later
                    // inside-band sample starts a run in the right direction.
                    if (amplitude <= _lowerReferenceValue)
                    {
                        _isLowerThanLowerValue = true;
                        _isHigherThanUpperValue = false;
                        return;
                    }

                    if (amplitude >= _upperReferenceValue)
                    {
                        _isLowerThanLowerValue = false;
                        _isHigherThanUpperValue = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// For each existing current item whose value differs from stateValue, closes it, publishes
        /// an Update and publishes an event from its value to stateValue. It then opens fresh items
        /// with stateValue for all four states, publishes them as Additions and makes the new
        /// run-up and run-down items the previous items as well. On the very first call all current
        /// items are null, so only the four Additions are published.
        /// </summary>
        private void ResetAllStatesToValue(IConsumedData consumedData, LantariaStateValue stateValue)
        {
            // One millisecond-rounded timestamp both ends the old items and begins the new ones,
            // so they meet exactly.
            var st = consumedData.TimeStamp.RoundAtMillisecond();
            if (_currentRunUpState != null && !stateValue.Equals(_currentRunUpState.StateValue))
            {
                _currentRunUpState = _currentRunUpState.GetClosedState(st);
                AddUpdatedStateToConsumedData(_currentRunUpState, consumedData, true);
                AddAddedEventToConsumedData(GetEventItem(st, _runUpState, _runUpEventEntity, _currentRunUpState.StateValue, stateValue), consumedData);
            }

            if (_currentRunDownState != null && !stateValue.Equals(_currentRunDownState.StateValue))
            {
                _currentRunDownState = _currentRunDownState.GetClosedState(st);
                AddUpdatedStateToConsumedData(_currentRunDownState, consumedData, true);
                AddAddedEventToConsumedData(GetEventItem(st, _runDownState, _runDownEventEntity, _currentRunDownState.StateValue, stateValue), consumedData);
            }

            if (_currentAbortedRunUpState != null && !stateValue.Equals(_currentAbortedRunUpState.StateValue))
            {
                _currentAbortedRunUpState = _currentAbortedRunUpState.GetClosedState(st);
                AddUpdatedStateToConsumedData(_currentAbortedRunUpState, consumedData, true);
                AddAddedEventToConsumedData(GetEventItem(st, _abortedRunUpState, _abortedRunUpEventEntity, _currentAbortedRunUpState.StateValue, stateValue), consumedData);
            }

            if (_currentAbortedRunDownState != null && !stateValue.Equals(_currentAbortedRunDownState.StateValue))
            {
                _currentAbortedRunDownState = _currentAbortedRunDownState.GetClosedState(st);
                AddUpdatedStateToConsumedData(_currentAbortedRunDownState, consumedData, true);
                AddAddedEventToConsumedData(GetEventItem(st, _abortedRunDownState, _abortedRunDownEventEntity, _currentAbortedRunDownState.StateValue, stateValue), consumedData);
            }

            _currentRunUpState = new LantariaStateItem(_runUpState, stateValue, st);
            _currentRunDownState = new LantariaStateItem(_runDownState, stateValue, st);
            _currentAbortedRunUpState = new LantariaStateItem(_abortedRunUpState, stateValue, st);
            _currentAbortedRunDownState = new LantariaStateItem(_abortedRunDownState, stateValue, st);

            // ChangeRunUpStatus and ChangeRunDownStatus overwrite these with the closed item each
            // time a state changes.
            _previousRunUpState = _currentRunUpState;
            _previousRunDownState = _currentRunDownState;

            AddAddedStateToConsumedData(_currentRunUpState, consumedData);
            AddAddedStateToConsumedData(_currentRunDownState, consumedData);
            AddAddedStateToConsumedData(_currentAbortedRunUpState, consumedData);
            AddAddedStateToConsumedData(_currentAbortedRunDownState, consumedData);
        }

        /// <summary>
        /// Closes the current run-up item at the rounded timestamp and keeps it as previous. It
        /// then opens a new item with stateValue and publishes an Update, an Addition and an event
        /// from the old value to the new one. It is called with True when a run-up starts and with
        /// False when it completes. So when an abort happens, the previous item is the closed item
        /// from before the run-up.
        /// </summary>
        private void ChangeRunUpStatus(IConsumedData consumedData, ILantariaStateValue stateValue)
        {
            var st = consumedData.TimeStamp.RoundAtMillisecond();
            _currentRunUpState = _currentRunUpState.GetClosedState(st);
            _previousRunUpState = _currentRunUpState;//everything closed
            AddUpdatedStateToConsumedData(_currentRunUpState, consumedData, true);

            _currentRunUpState = new LantariaStateItem(_runUpState, stateValue, st);
            AddAddedStateToConsumedData(_currentRunUpState, consumedData);

            AddAddedEventToConsumedData(GetEventItem(st, _runUpState, _runUpEventEntity, _previousRunUpState.StateValue, stateValue), consumedData);
        }

        /// <summary>
        /// Moves the aborted attempt out of the run-up state and into the aborted run-up state. The
        /// preceding run-up item and the open True item are deleted and replaced by one run-up
        /// False item spanning from the preceding item's begin to now. The aborted run-up state
        /// gets a True item covering the attempt, followed by a new open False item. Example:
        /// run-up False from t0, True from t1 and an abort at t2 give run-up False t0..t2, then
        /// aborted run-up False closed at t1, True t1..t2 and False from t2.
        /// </summary>
        private void ChangeFromRunUpToAbortedRunUp(IConsumedData consumedData)
        {
            var st = consumedData.TimeStamp.RoundAtMillisecond();
            AddDeletedStateToConsumedData(_previousRunUpState, consumedData);
            AddDeletedStateToConsumedData(_currentRunUpState, consumedData);

            // Begin of the run-up attempt, captured before _currentRunUpState is replaced. It ends
            // the old aborted item and begins the aborted True item.
            DateTime dt = _currentRunUpState.TimeStampBegin;

            _currentRunUpState = new LantariaStateItem(_runUpState, StatesDefinitionProvider.MachineState.False, _previousRunUpState.TimeStampBegin, st, false);
            // The merged item becomes the previous item, so a following run-up start closes it and
            // records it as what came before.
            _previousRunUpState = _currentRunUpState;
            AddAddedStateToConsumedData(_currentRunUpState, consumedData);

            _currentAbortedRunUpState = _currentAbortedRunUpState.GetClosedState(dt);
            AddUpdatedStateToConsumedData(_currentAbortedRunUpState, consumedData, true);

            _currentAbortedRunUpState = new LantariaStateItem(_abortedRunUpState, StatesDefinitionProvider.MachineState.True, dt, st, true);
            AddAddedStateToConsumedData(_currentAbortedRunUpState, consumedData);

            // The aborted state returns to False immediately, leaving a closed True item that
            // marks only the span of the failed attempt.
            _currentAbortedRunUpState = new LantariaStateItem(_abortedRunUpState, StatesDefinitionProvider.MachineState.False, st);
            AddAddedStateToConsumedData(_currentAbortedRunUpState, consumedData);

            // Only the True-to-False transition of the aborted state is published as an event. It
            // is stamped at the new False item's begin, which is the current rounded timestamp.
            AddAddedEventToConsumedData(GetEventItem(_currentAbortedRunUpState.TimeStampBegin, _abortedRunUpState, _abortedRunUpEventEntity, StatesDefinitionProvider.MachineState.True, StatesDefinitionProvider.MachineState.False), consumedData);
        }

        /// <summary>
        /// Run-down counterpart of ChangeRunUpStatus: True when a run-down starts and False when it
        /// completes. The old item is kept as previous so that an abort can rebuild the history.
        /// </summary>
        private void ChangeRunDownStatus(IConsumedData consumedData, ILantariaStateValue stateValue)
        {
            var st = consumedData.TimeStamp.RoundAtMillisecond();
            _currentRunDownState = _currentRunDownState.GetClosedState(st);
            _previousRunDownState = _currentRunDownState;//everything closed
            AddUpdatedStateToConsumedData(_currentRunDownState, consumedData, true);

            _currentRunDownState = new LantariaStateItem(_runDownState, stateValue, st);
            AddAddedStateToConsumedData(_currentRunDownState, consumedData);

            AddAddedEventToConsumedData(GetEventItem(st, _runDownState, _runDownEventEntity, _previousRunDownState.StateValue, stateValue), consumedData);
        }

        /// <summary>
        /// Mirrors ChangeFromRunUpToAbortedRunUp for run-downs. The one difference is that the
        /// merged run-down item keeps the preceding item's value instead of a literal False.
        /// </summary>
        private void ChangeFromRunDownToAbortedRunDown(IConsumedData consumedData)
        {
            var st = consumedData.TimeStamp.RoundAtMillisecond();
            AddDeletedStateToConsumedData(_previousRunDownState, consumedData);
            AddDeletedStateToConsumedData(_currentRunDownState, consumedData);

            // Begin of the run-down attempt, read before the current item is replaced. It bounds
            // the aborted True item.
            DateTime dt = _currentRunDownState.TimeStampBegin;

            _currentRunDownState = new LantariaStateItem(_runDownState, _previousRunDownState.StateValue, _previousRunDownState.TimeStampBegin, st, false);
            _previousRunDownState = _currentRunDownState;
            AddAddedStateToConsumedData(_currentRunDownState, consumedData);

            _currentAbortedRunDownState = _currentAbortedRunDownState.GetClosedState(dt);
            AddUpdatedStateToConsumedData(_currentAbortedRunDownState, consumedData, true);

            _currentAbortedRunDownState = new LantariaStateItem(_abortedRunDownState, StatesDefinitionProvider.MachineState.True, dt, st, true);
            AddAddedStateToConsumedData(_currentAbortedRunDownState, consumedData);

            _currentAbortedRunDownState = new LantariaStateItem(_abortedRunDownState, StatesDefinitionProvider.MachineState.False, st);
            AddAddedStateToConsumedData(_currentAbortedRunDownState, consumedData);

            AddAddedEventToConsumedData(GetEventItem(_currentAbortedRunDownState.TimeStampBegin, _abortedRunDownState, _abortedRunDownEventEntity, StatesDefinitionProvider.MachineState.True, StatesDefinitionProvider.MachineState.False), consumedData);
        }

        /// <summary>
        /// Builds a transition event whose four arguments are, in order, the machine unit name, the
        /// state name, the old value name and the new value name.
        /// </summary>
        private LantariaSystemGeneratedEventItem GetEventItem(DateTime timestamp, TransientMachineState state, ILantariaSystemGeneratedEventEntity eventEntity, ILantariaStateValue fromStateValue, ILantariaStateValue toStateValue)
        {
            return new LantariaSystemGeneratedEventItem(eventEntity, timestamp, new[]
            {
                _machineUnitName,
                state.Name,
                fromStateValue.Name,
                toStateValue.Name
            });
        }

        /// <summary>
        /// Additions are always marked as changed.
        /// </summary>
        private void AddAddedStateToConsumedData(ILantariaStateItem item, IConsumedData consumedData)
        {
            consumedData.AddItem(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Addition, true), item));
        }

        /// <summary>
        /// The changed flag is passed through; every caller here passes true.
        /// </summary>
        private void AddUpdatedStateToConsumedData(ILantariaStateItem item, IConsumedData consumedData, bool changed)
        {
            consumedData.AddItem(new StateItemNotification(new StateItemNotificationInformation(LantariaItemNotificationType.Update, changed), item));
        }
        /// <summary>
        /// An item that is still open is first closed at the current rounded timestamp, so every
        /// Deletion notification carries an end time.
        /// </summary>
        private void AddDeletedStateToConsumedData(ILantariaStateItem item, IConsumedData consumedData)
        {
            consumedData.AddItem(new StateItemNotification(
                new StateItemNotificationInformation(LantariaItemNotificationType.Deletion, true),
                item.IsClosed ? item : item.GetClosedState(consumedData.TimeStamp.RoundAtMillisecond())
                ));
        }

        /// <summary>
        /// Events are only ever added here; no update or deletion of an event is published.
        /// </summary>
        private void AddAddedEventToConsumedData(ILantariaEventItem item, IConsumedData consumedData)
        {
            consumedData.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), item));
        }

    }
}
