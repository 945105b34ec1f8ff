/*
 * Shows the live state of one RLC16 relay by subscribing to the status of the logical functions
 * that drive it and combining those values into an input flag and a relay status. Setting Model or
 * DevicesDataInterface calls HandleChange, which stops any running watcher on the old interface
 * and starts one when both a relay and an interface are present. A watcher creates a live group,
 * registers identifiers, hooks LiveStatesReceived and starts the group; stopping undoes this and
 * resets RelayState to Unknown. Incoming values are cached per identifier in _lastValues, and each
 * accepted value makes UpdateRelayValue recompute the display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Vm600.States;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.LiveView.RelayStatus {
    public class RelayStatusViewModel : LantariaViewModelWithDependencies<Rlc16Relay> {
        public override Rlc16Relay Model {
            get => GetValue<Rlc16Relay>("Model");
            set => SetValue(value, "Model");
        }

        public DevicesDataInterface DevicesDataInterface {
            get => GetValue<DevicesDataInterface>("DevicesDataInterface");
            set => SetValue(value, "DevicesDataInterface");
        }

        public ILantariaStateValue? RelayState {
            get => GetValue<ILantariaStateValue?>("RelayState");
            set => SetValue(value, "RelayState");
        }

        public bool? InputState {
            get => GetValue<bool?>("InputState");
            set => SetValue(value, "InputState");
        }

        /// <summary>
        /// Serializes starting and stopping watchers, which HandleChange runs inside a monitored
        /// task.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Live group of the current watcher; OnLiveStatesReceived compares against it to ignore
        /// notifications for other groups on the same provider.
        /// </summary>
        private Guid _liveStatesGroupId;
        /// <summary>
        /// Set only after a watcher has fully started; StopsStatusWatcher returns early while it is
        /// false, so stopping without a running watcher does nothing.
        /// </summary>
        private bool _statusWatcherRunning;

        /// <summary>
        /// Latest state item per subscribed identifier, null until a value arrives. Its keys decide
        /// which notifications are accepted, and every entry must be known before a relay state is
        /// computed.
        /// </summary>
        private Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem?> _lastValues =
            new Dictionary<ILantariaStateEntityIdentifier, ILantariaStateItem?>();

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue) {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            switch (propertyName) {
                case "DevicesDataInterface":
                    // For an interface change, the previous interface is the one stopped and the
                    // current Model is kept.
                    HandleChange((DevicesDataInterface) (object) previousValue,
                        (DevicesDataInterface) (object) newValue, Model);
                    break;
                case "Model":
                    // For a model change, the same interface is stopped and restarted, so the
                    // watcher is rebuilt for the new relay.
                    HandleChange(DevicesDataInterface, DevicesDataInterface, (Rlc16Relay) (object) newValue);
                    break;
                default: return;
            }
        }

        private void HandleChange(DevicesDataInterface? oldDataInterface, DevicesDataInterface? newDataInterface,
            Rlc16Relay relay) {
            MonitoredTask.ExecuteTask(() => {
                // Stop and start run under one lock so no other change can come between them; the
                // nested locks in both methods are re-entered on the same thread.
                lock (_sync) {
                    // Relais-Kanal oder Daten-Interface hat sich geändert
                    StopsStatusWatcher(oldDataInterface);

                    if (relay != null && newDataInterface != null) {
                        // Es existiert ein Relais-Kanal und ein Daten-Interface (Situation ist korrekt) 
                        StartStatusWatcher(relay, newDataInterface);
                    }
                }
            }, "RelayStatus HandleChange");
        }

        private void StartStatusWatcher(Rlc16Relay relay, DevicesDataInterface devicesDataInterface) {
            lock (_sync) {
                // Model is checked here, while the relay argument is what gets subscribed;
                // HandleChange has already ensured that argument is non-null.
                if (Model == null || devicesDataInterface == null) {
                    return;
                }

                IEnumerable<ILantariaStateEntityIdentifier> stateIdentifiers = GetStateEntityIdentifiers(relay);
                // Resets the cache with one null entry per identifier, so UpdateRelayValue reports
                // Unknown until every identifier has delivered a value. Duplicate identifiers
                // would make ToDictionary throw.
                _lastValues = stateIdentifiers.ToDictionary(e => e, _ => (ILantariaStateItem?) null);

                // Group, identifiers, handler, then start: the handler is attached before the
                // group is started.
                _liveStatesGroupId = devicesDataInterface.StatesProvider.AddLiveGroup();

                // Entities zu der Gruppe hinzufügen
                devicesDataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId,
                    GetStateEntityIdentifiers(relay));

                // Handler für empfangene Live-Werte hinzufügen
                devicesDataInterface.StatesProvider.LiveStatesReceived += OnLiveStatesReceived;

                // Gruppe starten um Werte zu empfangen
                devicesDataInterface.StatesProvider.TryStartLiveGroup(_liveStatesGroupId, true);

                _statusWatcherRunning = true;
            }
        }

        private void StopsStatusWatcher(DevicesDataInterface? devicesDataInterface) {
            lock (_sync) {
                if (!_statusWatcherRunning || devicesDataInterface == null) {
                    // Watcher läuft gar nicht oder es ist kein Daten-Interface da, dies ist eine fehlerhafte Situation
                    return;
                }

                // Unsubscribes before stopping and removing the group, so the old provider stops
                // calling this instance.
                devicesDataInterface.StatesProvider.LiveStatesReceived -= OnLiveStatesReceived;
                devicesDataInterface.StatesProvider.TryStopLiveGroup(_liveStatesGroupId);
                devicesDataInterface.StatesProvider.RemoveLiveGroup(_liveStatesGroupId);

                _statusWatcherRunning = false;

                // The displayed state is no longer backed by live data, so it is reset; InputState
                // keeps its last value.
                RelayState = Vm600StatesDefinitionProvider.RelayStatus.Unknown;
            }
        }

        private IEnumerable<ILantariaStateEntityIdentifier> GetStateEntityIdentifiers(Rlc16Relay relay) {
            var stateEntityIdentifiersToSubscribe = new List<ILantariaStateEntityIdentifier>();

            // 1. Mögliche Fälle, wenn Relais verwendet wird:
            //    -> Verwendung von einer logischen Funktion
            //    -> Wenn Relais Alarm als Eingang hat  
            if (relay.Input != null) {
                // Only these two input node types are handled. With no input or any other node the
                // list stays empty, nothing is subscribed, and UpdateRelayValue is never reached.
                switch (relay.Input.ConfigurationNode) {
                    // 1. Verwendung von logische Funktionen
                    case Mpc4g2LogicalFunction lf: {
                        // Der Status von der logischen Funktion für das Relais herausfinden
                        var lfStateEntity = lf.GetStateEntities()
                            .SingleOrDefault(e => e.DefinitionId.Equals(Vm600StatesDefinitionProvider
                                .LogicalFunctionStatus.Definition.Id));
                        if (lfStateEntity != null) {
                            stateEntityIdentifiersToSubscribe.Add(lfStateEntity.Identifier);
                        }

                        break;
                    }
                    // 2. Wenn Relais Alarm als Eingang hat  
                    case Rlc16StandardLogicalFunction rlc16StandardLogicalFunction: {
                        // Takes the status entity of the logical function behind each input
                        // boolean entity and skips those without one; two inputs that both have
                        // status entities give two identifiers.
                        stateEntityIdentifiersToSubscribe.AddRange(rlc16StandardLogicalFunction
                            .InputBooleanEntities
                            .Select(b => b.LogicalFunction.GetStateEntities().SingleOrDefault(e =>
                                e.DefinitionId.Equals(Vm600StatesDefinitionProvider.LogicalFunctionStatus.Definition
                                    .Id)))
                            .Where(lf => lf != null)
                            .Select(lfse => lfse.Identifier));
                        break;
                    }
                }
            }

            return stateEntityIdentifiersToSubscribe;
        }

        private void OnLiveStatesReceived(object sender, LiveStatesReceivedEventArgs e) {
            // Notifications for groups of other watchers on the same provider are dropped.
            if (!e.GroupId.Equals(_liveStatesGroupId)) {
                // Livewerte sind nicht für die eigene Gruppe
                return;
            }

            // einzelen Notification durchlaufen von den Werten die sich geändert haben
            foreach (StateItemNotification notification in e.StateItemNotifications) {
                // Only additions and updates carry new values; other notification types are
                // ignored.
                switch (notification.NotificationInformation.NotificationType) {
                    case LantariaItemNotificationType.Addition:
                    case LantariaItemNotificationType.Update: {
                        // Neue Werte sind verfügbar
                        if (notification.Item.EntityIdentifier.DefinitionId.Equals(
                            Vm600StatesDefinitionProvider.LogicalFunctionStatus.Definition.Id)) {
                            // Logical Function Status für logische Funktion ergalten
                            HandleLogicalFunctionStatusReceived(notification.Item);
                        }

                        break;
                    }
                }
            }
        }

        private void HandleLogicalFunctionStatusReceived(ILantariaStateItem stateItem) {
            // Items whose identifier was not subscribed by the current watcher are ignored.
            if (_lastValues.ContainsKey(stateItem.EntityIdentifier)) {
                // Den erhaltenen Wert merken
                _lastValues[stateItem.EntityIdentifier] = stateItem;
                UpdateRelayValue();
            }
        }

        private void UpdateRelayValue() {
            // While any subscribed status is missing or Unknown, the relay shows Unknown and the
            // input shows no value.
            if (_lastValues.Any(v => v.Value == null || Equals(v.Value.StateValue,
                Vm600StatesDefinitionProvider.LogicalFunctionStatus.Unknown))) {
                RelayState = Vm600StatesDefinitionProvider.RelayStatus.Unknown;
                InputState = null;
            }
            else {
                // Logical OR over all inputs: one Activated status among two makes the input true,
                // whatever the other known value is.
                var inputState = _lastValues.Any(v =>
                    v.Value.StateValue.Equals(Vm600StatesDefinitionProvider.LogicalFunctionStatus.Activated));
                InputState = inputState;
                // InputState keeps the uninverted value. With NormallyEnergized, an active input
                // gives DeEnergized and an inactive one gives Energized. Other modes map an active
                // input to Energized.
                if (Model.RelayNormalMode == RelayNormalMode.NormallyEnergized) {
                    inputState = !inputState;
                }

                RelayState = inputState
                    ? Vm600StatesDefinitionProvider.RelayStatus.Energized
                    : Vm600StatesDefinitionProvider.RelayStatus.DeEnergized;
            }
        }
    }
}
