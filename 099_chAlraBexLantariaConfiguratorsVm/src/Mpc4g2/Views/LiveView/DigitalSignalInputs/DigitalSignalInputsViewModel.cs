/*
 * Mirrors an Mpc4g2 device's digital signal inputs (trip multiply, per-channel danger bypass and
 * the unlock button) from a live state group, and sends commands back when the user toggles them.
 * Setting Device or DevicesDataInterface restarts the watcher: it tears down the live group on the
 * old interface and builds a new one on the new interface. Incoming states are written to the
 * view-model properties while _isStateUpdate is true, so HandleAfterNewValueSet does not echo them
 * back to the device as commands. Each Enabled flag depends on IsCardUnlocked and on whether the
 * matching state is known. Every command goes through InvokeSafely, which shows a wait cursor and
 * reports failures in an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ReadBack;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using DevExpress.Mvvm;
using Application = System.Windows.Application;
using IDialogService = ch.AlraBex.Lantaria.Wpf.Services.Dialogs.IDialogService;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.DigitalSignalInputs
{
    public class DigitalSignalInputsViewModel : LantariaViewModel
    {
        /// <summary>
        /// Resolved once per instance from the shared Prism service provider; it is used only to
        /// show send failures.
        /// </summary>
        private readonly IDialogService _dialogService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)ch.AlraBex.Lantaria.Common.Windows.Service.PrismServiceProvider.Instance).GetService<IDialogService>();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2Module));

        public DevicesDataInterface DevicesDataInterface
        {
            get => GetValue<DevicesDataInterface>();
            set => SetValue(value);
        }

        public Mpc4g2Device? Device
        {
            get => GetValue<Mpc4g2Device>();
            set => SetValue(value);
        }

        public bool IsCardUnlocked
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Set from the unlock button state: true only for the Locked value, so an unknown button
        /// state leaves both this and IsCardUnlocked false.
        /// </summary>
        [DependsOnProperty(nameof(IsCardUnlocked))]
        public bool LockMessageVisible
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool TripMultiplyState
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool TripMultiplyEnabled
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassCh1State
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassCh1Enabled
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassCh2State
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassCh2Enabled
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassCh3State
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassCh3Enabled
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassCh4State
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassCh4Enabled
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassAux1State
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassAux1Enabled
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassAux2State
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool AlarmBypassAux2Enabled
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Sends an alarm reset; it can execute only once both a data interface and a device are
        /// set.
        /// </summary>
        public DelegateCommand AlarmResetCommand
        {
            get => GetValue<DelegateCommand>();
            set => SetValue(value);
        }

        /// <summary>
        /// Guards the start, stop and restart of the live group. Monitor locks are re-entrant, so
        /// the nested locks in StopStatusWatcher and StartStatusWatcher run inside
        /// RestartStatusWatcherAsync's lock, and each stop and start pair runs as one step.
        /// </summary>
        private readonly object _statusWatcherLock = new object();
        /// <summary>
        /// Id of the live group created in StartStatusWatcher; it filters incoming events and
        /// identifies the group to stop and remove.
        /// </summary>
        private Guid _liveStatesGroupId;
        private bool _statusWatcherRunning;
        /// <summary>
        /// True while code writes device state into properties, so HandleAfterNewValueSet does not
        /// turn those writes into outgoing commands.
        /// </summary>
        private bool _isStateUpdate;
        /// <summary>
        /// Last trip multiply value received, kept so an unlock button change can re-evaluate
        /// TripMultiplyEnabled without a new trip state.
        /// </summary>
        private ILantariaStateValue? _tripMultiplyStateValue;

        /// <summary>
        /// Pairs the reflected State and Enabled properties of one bypass input with the last state
        /// value received for it. Writing through PropertyInfo goes through the normal setters, so
        /// change notification still happens.
        /// </summary>
        private class AlarmBypassProperty
        {
            public PropertyInfo StateProperty { get; }
            public PropertyInfo EnabledProperty { get; }

            public ILantariaStateValue? StateValue { get; set; }

            /// <summary>
            /// False until a value arrives, and false while that value is Unknown;
            /// HandleUnlockButtonStateReceived uses it so that unlocking does not enable an input
            /// whose state is not known.
            /// </summary>
            public bool IsKnown => StateValue != null && !Mpc4g2StatesDefinitionProvider.DsiStatus.Unknown.Equals(StateValue);

            public AlarmBypassProperty(string stateProperty, string enabledProperty)
            {
                StateProperty = typeof(DigitalSignalInputsViewModel).GetProperty(stateProperty);
                EnabledProperty = typeof(DigitalSignalInputsViewModel).GetProperty(enabledProperty);
            }
        }

        /// <summary>
        /// Keyed by the channel slot index of the input channel that reports a danger bypass state:
        /// slots 0 to 3 map to Ch1 to Ch4 and slots 4 and 5 to Aux1 and Aux2. A state from any
        /// other slot is ignored.
        /// </summary>
        private readonly Dictionary<int, AlarmBypassProperty> _channelIndexToAlarmBypassProperty = new Dictionary<int, AlarmBypassProperty>
        {
            { 0, new AlarmBypassProperty(nameof(AlarmBypassCh1State), nameof(AlarmBypassCh1Enabled)) },
            { 1, new AlarmBypassProperty(nameof(AlarmBypassCh2State), nameof(AlarmBypassCh2Enabled)) },
            { 2, new AlarmBypassProperty(nameof(AlarmBypassCh3State), nameof(AlarmBypassCh3Enabled)) },
            { 3, new AlarmBypassProperty(nameof(AlarmBypassCh4State), nameof(AlarmBypassCh4Enabled)) },
            { 4, new AlarmBypassProperty(nameof(AlarmBypassAux1State), nameof(AlarmBypassAux1Enabled)) },
            { 5, new AlarmBypassProperty(nameof(AlarmBypassAux2State), nameof(AlarmBypassAux2Enabled)) },
        };

        public DigitalSignalInputsViewModel()
        {
            AlarmResetCommand = new DelegateCommand(AlarmReset, CanPerformAlarmReset);
        }

        /// <summary>
        /// Runs after every property change. User edits of bypass or trip states become device
        /// commands, and changes to the device or interface restart the live watcher.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // Suppresses every reaction below while device state is being applied; otherwise each
            // received bypass state would immediately be sent back to the device.
            if (_isStateUpdate)
            {
                return;
            }

            switch (propertyName)
            {
                case nameof(DevicesDataInterface):
                    {
                        Application.Current.Dispatcher?.Invoke(() => AlarmResetCommand.RaiseCanExecuteChanged());
                        // Runs without being awaited. The previous interface is taken from the
                        // change itself so the old live group is removed from the interface that
                        // owns it.
                        _ = RestartStatusWatcherAsync(Device, previousValue as DevicesDataInterface, newValue as DevicesDataInterface);
                        break;
                    }
                case nameof(Device):
                    {
                        Application.Current.Dispatcher?.Invoke(() => AlarmResetCommand.RaiseCanExecuteChanged());
                        // The interface has not changed, so it is passed as both old and new. The
                        // group is stopped and rebuilt on the same interface with the new device's
                        // state identifiers.
                        _ = RestartStatusWatcherAsync(newValue as Mpc4g2Device, DevicesDataInterface, DevicesDataInterface);
                        break;
                    }
                case nameof(AlarmBypassCh1State):
                case nameof(AlarmBypassCh2State):
                case nameof(AlarmBypassCh3State):
                case nameof(AlarmBypassCh4State):
                case nameof(AlarmBypassAux1State):
                case nameof(AlarmBypassAux2State):
                    {
                        // All six bypass inputs share one byte command. Any single toggle sends
                        // the full current mask built from every State property, not just the one
                        // that changed.
                        SendByteCommand(Mpc4g2CommandDefinitionsProvider.AlarmBypassStatus, GetAlarmBypassValue());
                        break;
                    }
                case nameof(TripMultiplyState):
                    {
                        SendBooleanCommand(Mpc4g2CommandDefinitionsProvider.TripMultiplyStatus, (bool)(object)newValue);
                        break;
                    }
            }
        }

        /// <summary>
        /// Combines the six bypass flags into one mask through the helper and narrows the result to
        /// the byte the command takes.
        /// </summary>
        private byte GetAlarmBypassValue()
        {
            var value = Mpc4g2AlarmBypassChannelIdMaskHelper.GetMask(AlarmBypassCh1State, AlarmBypassCh2State, AlarmBypassCh3State, AlarmBypassCh4State, AlarmBypassAux1State, AlarmBypassAux2State);
            return (byte)value;
        }

        /// <summary>
        /// Clears every state and enabled flag when the watcher stops, so stale device values are
        /// not shown. IsCardUnlocked is left unchanged.
        /// </summary>
        private void DisableAll()
        {
            try
            {
                // The flag is set before the synchronous dispatcher call, so it covers every
                // setter inside it and none of these false values is sent to the device.
                _isStateUpdate = true;

                Application.Current.Dispatcher?.Invoke(() =>
                {
                    TripMultiplyEnabled = false;
                    AlarmBypassCh1Enabled = false;
                    AlarmBypassCh2Enabled = false;
                    AlarmBypassCh3Enabled = false;
                    AlarmBypassCh4Enabled = false;
                    AlarmBypassAux1Enabled = false;
                    AlarmBypassAux2Enabled = false;
                    TripMultiplyState = false;
                    AlarmBypassCh1State = false;
                    AlarmBypassCh2State = false;
                    AlarmBypassCh3State = false;
                    AlarmBypassCh4State = false;
                    AlarmBypassAux1State = false;
                    AlarmBypassAux2State = false;
                    LockMessageVisible = false;
                });
            }
            finally
            {
                _isStateUpdate = false;
            }
        }

        private void AlarmReset()
        {
            SendBooleanCommand(Mpc4g2CommandDefinitionsProvider.AlarmResetStatus, true);
        }

        private bool CanPerformAlarmReset()
        {
            return DevicesDataInterface != null && Device != null;
        }

        /// <summary>
        /// Runs a send under a wait cursor and turns any exception into a log entry and an error
        /// dialog. Nothing is rethrown, so a failed toggle leaves the property at its new value.
        /// The previous cursor is restored in every case.
        /// </summary>
        private void InvokeSafely(Action sendCommand)
        {
            var cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                sendCommand();
            }
            catch (CommandExecutionException ex)
            {
                _logger.Error(ex);
                // Command execution failures carry a localized message, which is shown in place of
                // the raw exception text.
                _dialogService.ShowErrorBox(ex.LocalizedMessage, "Send command failed");
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                _dialogService.ShowErrorBox(ex.Message, "Send command failed");
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Looks up the device's single command entity for the definition and sends a boolean
        /// command built from it. If no entity of the boolean type matches, a NotSupportedException
        /// is thrown. If more than one entity matches, SingleOrDefault throws. Either exception
        /// ends up in InvokeSafely's error dialog.
        /// </summary>
        private void SendBooleanCommand(CommandDefinition commandDefinition, bool value)
        {
            InvokeSafely(() =>
            {
                var entity = Device.CommandEntities.SingleOrDefault(e => e.Definition.Equals(commandDefinition)) as BooleanCommandEntity;
                if (entity is null)
                {
                    throw new NotSupportedException("The device does not support this boolean command.");
                }
                DevicesDataInterface.CommandProvider.Send(entity.CreateCommand(value));
            });
        }

        /// <summary>
        /// Same lookup as SendBooleanCommand, but for byte command entities such as the alarm
        /// bypass mask.
        /// </summary>
        private void SendByteCommand(CommandDefinition commandDefinition, byte value)
        {
            InvokeSafely(() =>
            {
                var entity = Device.CommandEntities.SingleOrDefault(e => e.Definition.Equals(commandDefinition)) as ByteCommandEntity;
                if (entity is null)
                {
                    throw new NotSupportedException("The device does not support this byte command.");
                }
                DevicesDataInterface.CommandProvider.Send(entity.CreateCommand(value));
            });
        }

        /// <summary>
        /// Does nothing unless both a device and an interface are given, which leaves
        /// _statusWatcherRunning false.
        /// </summary>
        private void StartStatusWatcher(Mpc4g2Device module, DevicesDataInterface newDevicesDataInterface)
        {
            lock (_statusWatcherLock)
            {
                if (module is null || newDevicesDataInterface is null)
                {
                    return;
                }

                _liveStatesGroupId = newDevicesDataInterface.StatesProvider.AddLiveGroup();
                newDevicesDataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId, GetStateEntityIdentifiers(module));
                newDevicesDataInterface.StatesProvider.LiveStatesReceived += OnLiveStatesReceived;
                // Asking for the current states on start fills the view at once instead of waiting
                // for the next change on the device.
                newDevicesDataInterface.StatesProvider.TryStartLiveGroup(_liveStatesGroupId, notifyCurrentStates: true);

                _statusWatcherRunning = true;
            }
        }

        /// <summary>
        /// Moves the stop and start onto a monitored background task, so the property setter that
        /// triggered the restart does not block on the states provider.
        /// </summary>
        private async Task RestartStatusWatcherAsync(Mpc4g2Device module, DevicesDataInterface previousDataInterface, DevicesDataInterface newDevicesDataInterface)
        {
            await MonitoredTask.ExecuteTask(() =>
            {
                lock (_statusWatcherLock)
                {
                    StopStatusWatcher(previousDataInterface);
                    StartStatusWatcher(module, newDevicesDataInterface);
                }
            }, nameof(RestartStatusWatcherAsync));
        }

        private void StopStatusWatcher(DevicesDataInterface previousDataInterface)
        {
            lock (_statusWatcherLock)
            {
                if (previousDataInterface is null)
                {
                    return;
                }

                // Only a running watcher has a subscription and a group to remove. If it never
                // started, the previous interface is left untouched and the displayed values are
                // not cleared.
                if (_statusWatcherRunning)
                {
                    previousDataInterface.StatesProvider.LiveStatesReceived -= OnLiveStatesReceived;
                    previousDataInterface.StatesProvider.TryStopLiveGroup(_liveStatesGroupId);
                    previousDataInterface.StatesProvider.RemoveLiveGroup(_liveStatesGroupId);
                    _statusWatcherRunning = false;

                    // Runs after the group is removed, so no late live state can re-fill the
                    // cleared flags from this group.
                    DisableAll();
                }
            }
        }

        /// <summary>
        /// Builds the identifier list for the live group: one danger bypass state per active single
        /// channel that has an input channel and such a state entity, plus the module-level trip
        /// multiply and unlock button states when the module has them. The list can be empty.
        /// </summary>
        private IEnumerable<ILantariaStateEntityIdentifier> GetStateEntityIdentifiers(Mpc4g2Device module)
        {
            var list = new List<ILantariaStateEntityIdentifier>();
            list.AddRange(module.Channels.ActiveElements.OfType<Mpc4g2SingleChannel>().Select(c => c.InputChannel).Where(c => c != null).Select(c => c.GetStateEntity(Mpc4g2StatesDefinitionProvider.DsiStatus.DangerBypassDefinition.Id)).Where(se => se != null).Select(e => e.Identifier));

            var tripMultiplyStateEntity = module.GetStateEntity(Mpc4g2StatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id);
            if (tripMultiplyStateEntity is not null)
            {
                list.Add(tripMultiplyStateEntity.Identifier);
            }

            var unlockButtonStateEntity = module.GetStateEntity(Mpc4g2StatesDefinitionProvider.ButtonStatus.UnlockButtonDefinition.Id);
            if (unlockButtonStateEntity is not null)
            {
                list.Add(unlockButtonStateEntity.Identifier);
            }

            return list;
        }

        private void OnLiveStatesReceived(object sender, LiveStatesReceivedEventArgs e)
        {
            // The event can carry notifications for other live groups on the same provider; only
            // this view model's current group is handled.
            if (!e.GroupId.Equals(_liveStatesGroupId))
            {
                return;
            }
            foreach (var notification in e.StateItemNotifications)
            {
                // Only additions and updates change the display; any other notification type is
                // skipped.
                switch (notification.NotificationInformation.NotificationType)
                {
                    case LantariaItemNotificationType.Addition:
                    case LantariaItemNotificationType.Update:
                        {
                            if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id))
                            {
                                HandleTripMultiplyStateReceived(notification.Item);
                            }
                            else if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatesDefinitionProvider.DsiStatus.DangerBypassDefinition.Id))
                            {
                                HandleDangerBypassStateReceived(notification.Item);
                            }
                            else if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatesDefinitionProvider.ButtonStatus.UnlockButtonDefinition.Id))
                            {
                                HandleUnlockButtonStateReceived(notification.Item);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Active maps to checked and NotActive to unchecked. In both cases the toggle is enabled
        /// only if the card is unlocked. Any other value, such as Unknown, shows it unchecked and
        /// disabled. For example, NotActive while locked gives unchecked and disabled.
        /// </summary>
        private void HandleTripMultiplyStateReceived(ILantariaStateItem stateItem)
        {
            try
            {
                _isStateUpdate = true;

                // Stored before the branches so that a later unlock button change sees this value,
                // including Unknown.
                _tripMultiplyStateValue = stateItem.StateValue;

                if (stateItem.StateValue.Equals(Mpc4g2StatesDefinitionProvider.DsiStatus.Active))
                {
                    TripMultiplyState = true;
                    TripMultiplyEnabled = IsCardUnlocked;
                }
                else if (stateItem.StateValue.Equals(Mpc4g2StatesDefinitionProvider.DsiStatus.NotActive))
                {
                    TripMultiplyState = false;
                    TripMultiplyEnabled = IsCardUnlocked;
                }
                else
                {
                    TripMultiplyState = false;
                    TripMultiplyEnabled = false;
                }
            }
            finally
            {
                _isStateUpdate = false;
            }
        }

        /// <summary>
        /// Finds the bypass input through the state's parent input channel and its slot index. For
        /// example, an Active state from slot 1 checks AlarmBypassCh2State and enables it only
        /// while the card is unlocked. States whose parent is not an input channel, or whose slot
        /// is not in the map, are ignored.
        /// </summary>
        private void HandleDangerBypassStateReceived(ILantariaStateItem stateItem)
        {
            var config = stateItem.Configuration.Parent as IMpc4g2InputChannel;
            if (config is not null && _channelIndexToAlarmBypassProperty.TryGetValue(config.Channel.Slot.Index, out var alarmBypassProperty))
            {
                try
                {
                    _isStateUpdate = true;

                    // Recorded even for Unknown, so IsKnown turns false and a later unlock keeps
                    // this input disabled.
                    alarmBypassProperty.StateValue = stateItem.StateValue;

                    if (stateItem.StateValue.Equals(Mpc4g2StatesDefinitionProvider.DsiStatus.Active))
                    {
                        alarmBypassProperty.StateProperty.SetValue(this, true);
                        alarmBypassProperty.EnabledProperty.SetValue(this, IsCardUnlocked);
                    }
                    else if (stateItem.StateValue.Equals(Mpc4g2StatesDefinitionProvider.DsiStatus.NotActive))
                    {
                        alarmBypassProperty.StateProperty.SetValue(this, false);
                        alarmBypassProperty.EnabledProperty.SetValue(this, IsCardUnlocked);
                    }
                    else
                    {
                        alarmBypassProperty.StateProperty.SetValue(this, false);
                        alarmBypassProperty.EnabledProperty.SetValue(this, false);
                    }
                }
                finally
                {
                    _isStateUpdate = false;
                }
            }
        }

        /// <summary>
        /// Re-evaluates every Enabled flag against the new lock state and leaves the State flags
        /// untouched. For example, when the card locks, all toggles become disabled and
        /// LockMessageVisible turns true. These writes need no _isStateUpdate guard because
        /// HandleAfterNewValueSet only reacts to State, Device and interface properties.
        /// </summary>
        private void HandleUnlockButtonStateReceived(ILantariaStateItem stateItem)
        {
            IsCardUnlocked = Mpc4g2StatesDefinitionProvider.ButtonStatus.Unlocked.Equals(stateItem.StateValue);
            LockMessageVisible = Mpc4g2StatesDefinitionProvider.ButtonStatus.Locked.Equals(stateItem.StateValue);

            // Compared against the last stored trip value, so an Unknown trip state stays disabled
            // even when the card is unlocked.
            TripMultiplyEnabled = IsCardUnlocked && !Mpc4g2StatesDefinitionProvider.DsiStatus.Unknown.Equals(_tripMultiplyStateValue);

            foreach (var alarmBypassProperty in _channelIndexToAlarmBypassProperty.Values)
            {
                alarmBypassProperty.EnabledProperty.SetValue(this, IsCardUnlocked && alarmBypassProperty.IsKnown);
            }

            // The unlock state does not enter CanPerformAlarmReset; raising the notification here
            // makes bound controls query it again.
            AlarmResetCommand.RaiseCanExecuteChanged();
        }
    }
}
