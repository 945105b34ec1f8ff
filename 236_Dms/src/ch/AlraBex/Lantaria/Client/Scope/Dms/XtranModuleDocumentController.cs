/*
 * Wraps one DmsXtranModule configuration node as a document controller that turns live state
 * notifications into typed events and sends commands back to the module. The constructor runs only
 * when states are supported and a states provider exists. It then creates a live group, subscribes
 * to LiveStatesReceived, registers the module's connection, DSI, lock, logical function, relay and
 * sensor state identifiers, and records dictionaries from identifier to configured item.
 * OnStarting and OnStopping start and stop that group, and Dispose removes it and unsubscribes.
 * OnLiveStateGroupCallback keeps only this group's notifications and routes each one by identifier
 * to a single event, while the command methods look up a command entity by its definition and hand
 * the built command to the CommandProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.ComposedCommandEntity;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.States;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
    public class XtranModuleDocumentController : DocumentController<DmsXtranModule>, IDsiStatusDocumentController, IDsiCommandsDocumentController
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XtranModuleDocumentController));
        /// <summary>
        /// The CoreManager singleton is read once at construction, and every later access to the
        /// data interface, states provider and command provider goes through this reference.
        /// </summary>
        private readonly CoreManager _coreManager = CoreManager.Instance;

        /// <summary>
        /// Maps each logical function's status identifier to its logical function so the callback
        /// can name the item a notification belongs to. Like the other maps, it is filled only in
        /// the constructor and only when a states provider exists, and Dictionary.Add throws if two
        /// items return the same identifier.
        /// </summary>
        private readonly Dictionary<ILantariaStateEntityIdentifier, DmsLogicalFunction> _logicalFunctionsByStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, DmsLogicalFunction>();
        private readonly Dictionary<ILantariaStateEntityIdentifier, DmsRelay> _relaysByStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, DmsRelay>();
        /// <summary>
        /// Holds the sensor bypass identifiers of the input channels. The same channel also appears
        /// in the sensor OK map below under its other identifier, so one channel yields two entries
        /// across the two maps.
        /// </summary>
        private readonly Dictionary<ILantariaStateEntityIdentifier, DmsXtranInputChannel> _sensorBypassByStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, DmsXtranInputChannel>();
        private readonly Dictionary<ILantariaStateEntityIdentifier, DmsXtranInputChannel>
            _sensorSensorOkStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, DmsXtranInputChannel>();

        /// <summary>
        /// Stays null when states are not supported, so the callback's Equals checks against it can
        /// never match in that case.
        /// </summary>
        private readonly ILantariaStateEntityIdentifier? _deviceConnectionStateEntityIdentifier;

        /// <summary>
        /// Set only when the constructor creates a live group. OnStarting, OnStopping and Dispose
        /// pass it to the provider whenever a provider is present, whether or not it was set here.
        /// </summary>
        private readonly Guid _liveStatesGroupId;
        private readonly ILantariaStateEntityIdentifier? _dsiStatusAlarmResetStateEntityIdentifier;
        private readonly ILantariaStateEntityIdentifier? _dsiStatusTripMultiplyStateEntityIdentifier;
        private readonly ILantariaStateEntityIdentifier? _dsiStatusAlarmBypassStateEntityIdentifier;
        private readonly ILantariaStateEntityIdentifier? _lockedStatusStateEntityIdentifier;

        private readonly DmsXtranModule _module;

        #endregion

        #region Constructors

        public XtranModuleDocumentController(DmsXtranModule module) : base(module)
        {
            // The null check runs after base(module), so the base constructor has already received
            // the argument by this point.
            _module = module ?? throw new ArgumentNullException("module");

            // When states are unsupported, no identifiers are resolved, no group is created and no
            // handler is attached, so none of the state events can ever be raised.
            if (_coreManager.DataInterface.IsStatesSupported)
            {
                _deviceConnectionStateEntityIdentifier = module.GetStateEntity(StatesDefinitionProvider.DeviceConnection.Definition.Id).Identifier;
                _dsiStatusAlarmResetStateEntityIdentifier = module.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmResetDefinition.Id).Identifier;
                _dsiStatusTripMultiplyStateEntityIdentifier = module.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id).Identifier;
                _dsiStatusAlarmBypassStateEntityIdentifier = module.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmBypassDefinition.Id).Identifier;
                _lockedStatusStateEntityIdentifier = module.GetStateEntity(DmsStatesDefinitionProvider.LockedStatus.Definition.Id).Identifier;

                if (_coreManager.DataInterface.StatesProvider != null)
                {
                    // The group is created and the handler attached before any identifiers are
                    // added. Because the handler receives notifications for every group, the
                    // callback filters on this id.
                    _liveStatesGroupId = _coreManager.DataInterface.StatesProvider.AddLiveGroup();
                    _coreManager.DataInterface.StatesProvider.LiveStatesReceived += OnLiveStateGroupCallback;

                    // The five module-level identifiers are registered together, and the callback
                    // later compares each incoming identifier against them one by one.
                    _coreManager.DataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId,
                        new ILantariaStateEntityIdentifier[]
                        {
                            _deviceConnectionStateEntityIdentifier,
                            _dsiStatusAlarmResetStateEntityIdentifier,
                            _dsiStatusTripMultiplyStateEntityIdentifier,
                            _dsiStatusAlarmBypassStateEntityIdentifier,
                            _lockedStatusStateEntityIdentifier
                        });

                    // The explicit cast to the Xtran-specific element type is checked at run time
                    // and throws InvalidCastException if the collection does not implement it.
                    // Each identifier is registered with the group and then remembered for lookup.
                    foreach (DmsXtranLogicalFunction logicalFunction in (IEnumerable<DmsXtranLogicalFunction>)module.LogicalFunctions)
                    {
                        ILantariaStateEntityIdentifier? identifier = logicalFunction.GetStateEntity(DmsStatesDefinitionProvider.LogicalFunctionStatus.Definition.Id).Identifier;
                        _coreManager.DataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId, new[] { identifier });
                        _logicalFunctionsByStateEntityIdentifier.Add(identifier, logicalFunction);
                    }

                    // The relays follow the same pattern as the logical functions, but use the
                    // relay status definition.
                    foreach (DmsXtranRelay relay in (IEnumerable<DmsXtranRelay>)module.Relays)
                    {
                        ILantariaStateEntityIdentifier? identifier = relay.GetStateEntity(DmsStatesDefinitionProvider.RelayStatus.Definition.Id).Identifier;
                        _coreManager.DataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId, new[] { identifier });
                        _relaysByStateEntityIdentifier.Add(identifier, relay);
                    }

                    // InputChannels is enumerated twice, here for the sensor bypass identifiers
                    // and in the next loop for the sensor OK identifiers.
                    foreach (DmsXtranInputChannel sensor in (IEnumerable<DmsXtranInputChannel>)module.InputChannels)
                    {
                        ILantariaStateEntityIdentifier? identifier = sensor.GetStateEntity(DmsStatesDefinitionProvider.SensorBypassStatus.Definition.Id).Identifier;
                        _coreManager.DataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId, new[] { identifier });
                        _sensorBypassByStateEntityIdentifier.Add(identifier, sensor);
                    }

                    foreach (DmsXtranInputChannel sensor in (IEnumerable<DmsXtranInputChannel>)module.InputChannels)
                    {
                        ILantariaStateEntityIdentifier? identifier = sensor.GetStateEntity(DmsStatesDefinitionProvider.SensorOkStatus.Definition.Id).Identifier;
                        _coreManager.DataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId, new[] { identifier });
                        _sensorSensorOkStateEntityIdentifier.Add(identifier, sensor);
                    }
                }
                else
                {
                    // Construction continues after the error is logged. The module identifiers
                    // above are set but never registered, and all four maps stay empty.
                    _logger.Error("CoreManager.DataInterface.StatesProvider is not set");
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// This event is raised only through NotifyConnectionStateChanged, which the callback calls
        /// for device connection notifications.
        /// </summary>
        public sealed override event EventHandler<IDocumentController, EventArgs<bool>>? ConnectionStateChanged;
        public event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>>? AlarmResetStatusChanged;
        public event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>>? TripMultiplyStatusChanged;
        public event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>>? AlarmBypassStatusChanged;
        /// <summary>
        /// Unlike the three DSI events, this event forwards the raw state value without converting
        /// it.
        /// </summary>
        public event EventHandler<IDsiStatusDocumentController, EventArgs<ILantariaStateValue>>? LockStatusChanged;
        public event EventHandler<IDocumentController, LogicalFunctionStateChangeEventArgs>? LogicalFunctionStatusChanged;
        public event EventHandler<IDocumentController, RelayStateChangeEventArgs>? RelayStatusChanged;
        public event EventHandler<IDocumentController, SensorBypassStateChangeEventArgs>? SensorBypassStatusChanged;
        public event EventHandler<IDocumentController, SensorOkStateChangeEventArgs>? SensorOkStatusChanged;

        #endregion

        #region Properties

        public override bool SupportsConnectionStateEvent => true;
        public override bool SupportsDataUpdateTimeEvent => true;

        public override ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface DataInterface => _coreManager.DataInterface;

        /// <summary>
        /// The format resource is chosen by a run-time type test for DmsXstatModule. The
        /// placeholder gets the serial number, or HostNameOrAddress when the serial number is null
        /// or empty.
        /// </summary>
        public override string ConnectionStatusText =>
            string.Format(_module is DmsXstatModule ? Properties.Resources.XtranModuleDocumentController_XstatModuleConnectionStatus : Properties.Resources.XtranModuleDocumentController_XtranModuleConnectionStatus,
                string.IsNullOrEmpty(_module.SerialNumber) ? _module.HostNameOrAddress : _module.SerialNumber);

        #endregion

        #region Methods

        /// <summary>
        /// Gathers the active DmsXtranStaticDataEntity values of every user processing block, then
        /// appends the three voltage channels DCCh1, DCCh2 and DCAux without any IsActive filter.
        /// For example, two blocks with three active entities in total return six entities.
        /// </summary>
        public override IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity> GetRequiredDataEntities()
        {
            List<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity> requiredDataEntities = new List<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>();

            foreach (ProcessingBlock upb in ConfigurationNode.UserProcessingBlocks)
            {
                requiredDataEntities.AddRange(upb.GetEntities<DmsXtranStaticDataEntity>().Values.Cast<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>().Where(e => e.IsActive));
            }

            requiredDataEntities.AddRange(new[]{
                       ConfigurationNode.VoltageProcessingBlock.DCCh1,
                       ConfigurationNode.VoltageProcessingBlock.DCCh2,
                       ConfigurationNode.VoltageProcessingBlock.DCAux});

            return requiredDataEntities;
        }

        /// <summary>
        /// Trip multiply and alarm bypass each share one command definition between enable and
        /// disable, and only the boolean value differs.
        /// </summary>
        public void EnableTripMultiply()
        {
            SendBooleanCommand(DmsCommandDefinitionsProvider.TripMultiplyStatus, true);
        }

        public void DisableTripMultiply()
        {
            SendBooleanCommand(DmsCommandDefinitionsProvider.TripMultiplyStatus, false);
        }

        public void EnableAlarmBypass()
        {
            SendBooleanCommand(DmsCommandDefinitionsProvider.AlarmBypassStatus, true);
        }

        public void DisableAlarmBypass()
        {
            SendBooleanCommand(DmsCommandDefinitionsProvider.AlarmBypassStatus, false);
        }

        /// <summary>
        /// Alarm reset has no counterpart, so it only ever sends true.
        /// </summary>
        public void AlarmReset()
        {
            SendBooleanCommand(DmsCommandDefinitionsProvider.AlarmResetStatus, true);
        }

        /// <summary>
        /// Enable and disable use the same sensor bypass definition and pass the channel id through
        /// unchanged to the composed command.
        /// </summary>
        public void EnableSensorBypass(byte channelId)
        {
            SendSensorBypassCommand(DmsCommandDefinitionsProvider.SensorBypassStatus, channelId, true);
        }

        public void DisableSensorBypass(byte channelId)
        {
            SendSensorBypassCommand(DmsCommandDefinitionsProvider.SensorBypassStatus, channelId, false);
        }

        /// <summary>
        /// The base class is disposed first. The group is then removed and the handler detached
        /// only if a provider is present at this moment.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (_coreManager.DataInterface.StatesProvider != null)
            {
                _coreManager.DataInterface.StatesProvider.RemoveLiveGroup(_liveStatesGroupId);
                _coreManager.DataInterface.StatesProvider.LiveStatesReceived -= OnLiveStateGroupCallback;
            }
        }

        protected override void OnStarting()
        {
            if (_coreManager.DataInterface.StatesProvider != null)
            {
                // Failures are not reported back to this caller: TryStartLiveGroup's result is
                // ignored.
                _coreManager.DataInterface.StatesProvider.TryStartLiveGroup(_liveStatesGroupId, true);
            }
            else
            {
                _logger.Error("CoreManager.DataInterface.StatesProvider is not set");
            }
        }

        protected override void OnStopping()
        {
            if (_coreManager.DataInterface.StatesProvider != null)
            {
                // As with starting, the result of TryStopLiveGroup is ignored.
                _coreManager.DataInterface.StatesProvider.TryStopLiveGroup(_liveStatesGroupId);
            }
            else
            {
                _logger.Error("CoreManager.DataInterface.StatesProvider is not set");
            }
        }

        protected override void NotifyConnectionStateChanged(bool connected)
        {
            // Raises the event synchronously on the thread that delivered the live states.
            ConnectionStateChanged?.Invoke(this, new EventArgs<bool>(connected));
        }

        private void SendBooleanCommand(ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.CommandDefinition commandDefinition, bool value)
        {
            // Takes the first command entity whose Definition equals the requested one. The `as`
            // cast turns a match of another entity type into null, so a missing entity and a
            // wrongly typed entity both end in the exception below, and no command is sent.
            var booleanCommandEntity = ConfigurationNode.CommandEntities.FirstOrDefault(e => e.Definition == commandDefinition) as ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.BooleanCommandEntity;
            if (booleanCommandEntity == null)
            {
                throw new NotSupportedException("Cannot find the matching boolean command entity.");
            }

            _coreManager.DataInterface.CommandProvider.Send(booleanCommandEntity.CreateCommand(value));
        }

        private void SendSensorBypassCommand(ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.CommandDefinition commandDefinition, byte channelId, bool isActive)
        {
            // The lookup works as in SendBooleanCommand, but expects a ComposedCommandEntity built
            // from the channel id and the active flag.
            var relayStatusCommandEntity = ConfigurationNode.CommandEntities.FirstOrDefault(e => e.Definition == commandDefinition) as ComposedCommandEntity;
            if (relayStatusCommandEntity == null)
            {
                throw new NotSupportedException("Cannot find the matching relay status command entity.");
            }

            _coreManager.DataInterface.CommandProvider.Send(relayStatusCommandEntity.CreateCommand(channelId, isActive));
        }

        /// <summary>
        /// Subscribers are invoked on the provider's event thread. Notifications for other live
        /// groups are skipped as a whole batch.
        /// </summary>
        private void OnLiveStateGroupCallback(object? sender, LiveStatesReceivedEventArgs args)
        {
            Guid identifier = args.GroupId;
            IEnumerable<StateItemNotification> notifications = args.StateItemNotifications;

            if (this._liveStatesGroupId.Equals(identifier))
            {
                foreach (StateItemNotification notification in notifications)
                {
                    // The branches are tried in a fixed order: connection, the three DSI states,
                    // logical functions, relays, lock, sensor bypass, then sensor OK. Only the
                    // first match fires an event, and identifiers matching nothing are ignored.
                    ILantariaStateEntityIdentifier entityIdentifier = notification.Item.Identifier.EntityIdentifier;

                    if (entityIdentifier.Equals(_deviceConnectionStateEntityIdentifier))
                    {
                        // Connected becomes true only for the Connected value; any other state
                        // value is reported as disconnected.
                        NotifyConnectionStateChanged(Equals(notification.Item.StateValue, StatesDefinitionProvider.DeviceConnection.Connected));
                    }
                    else if (entityIdentifier.Equals(_dsiStatusAlarmResetStateEntityIdentifier))
                    {
                        AlarmResetStatusChanged?.Invoke(this, new EventArgs<DsiStatus>(GetDsiStatus(notification.Item.StateValue)));
                    }
                    else if (entityIdentifier.Equals(_dsiStatusTripMultiplyStateEntityIdentifier))
                    {
                        TripMultiplyStatusChanged?.Invoke(this, new EventArgs<DsiStatus>(GetDsiStatus(notification.Item.StateValue)));
                    }
                    else if (entityIdentifier.Equals(_dsiStatusAlarmBypassStateEntityIdentifier))
                    {
                        AlarmBypassStatusChanged?.Invoke(this, new EventArgs<DsiStatus>(GetDsiStatus(notification.Item.StateValue)));
                    }
                    else if (this._logicalFunctionsByStateEntityIdentifier.ContainsKey(entityIdentifier))
                    {
                        if (this._logicalFunctionsByStateEntityIdentifier.TryGetValue(entityIdentifier, out DmsLogicalFunction logicalFunction))
                        {
                            // The flag is true only for the Activated value of the logical
                            // function status, and every other value gives false.
                            LogicalFunctionStatusChanged?.Invoke(this, new LogicalFunctionStateChangeEventArgs(logicalFunction, Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.LogicalFunctionStatus.Activated)));
                        }
                    }
                    else if (this._relaysByStateEntityIdentifier.ContainsKey(entityIdentifier))
                    {
                        if (this._relaysByStateEntityIdentifier.TryGetValue(entityIdentifier, out DmsRelay relay))
                        {
                            // The three RelayStatus arguments are derived from the eight named
                            // relay states. The first is true for the four Nde states, the second
                            // for the four Latched states, and the third for the four Activated
                            // states. For example, NotActivatedNdeLatched gives (true, true,
                            // false) and ActivatedNeNotLatched gives (false, false, true), while
                            // any unlisted value gives all false.
                            RelayStatusChanged?.Invoke(this, new RelayStateChangeEventArgs(relay, new RelayStatus(Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeNotLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.NotActivatedNdeLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.NotActivatedNdeNotLatched),

                                                                                                           Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.ActivatedNeLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.NotActivatedNdeLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.NotActivatedNeLatched),

                                                                                                           Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeNotLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.ActivatedNeLatched) ||
                                                                                                                     Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.RelayStatus.ActivatedNeNotLatched))));
                        }
                    }
                    else if (entityIdentifier.Equals(_lockedStatusStateEntityIdentifier))
                    {
                        LockStatusChanged?.Invoke(this, new EventArgs<ILantariaStateValue>(notification.Item.StateValue));
                    }
                    else if (this._sensorBypassByStateEntityIdentifier.TryGetValue(entityIdentifier, out DmsXtranInputChannel sensorBypass))
                    {
                        // Forwards the raw bypass state value together with its input channel.
                        SensorBypassStatusChanged?.Invoke(this, new SensorBypassStateChangeEventArgs(sensorBypass, 0, notification.Item.StateValue));
                    }
                    else if (this._sensorSensorOkStateEntityIdentifier.TryGetValue(entityIdentifier, out DmsXtranInputChannel sensorOk))
                    {
                        // Forwards the raw sensor OK state value together with its input channel.
                        SensorOkStatusChanged?.Invoke(this, new SensorOkStateChangeEventArgs(sensorOk, notification.Item.StateValue));
                    }
                }
            }
        }

        /// <summary>
        /// Maps a combined DSI state to four flags. The first is true for every CombinedStatus
        /// value and false for NotActive. The second is set when the value includes
        /// DsiMasterReceivedStatus, the third when it includes LocalContacts, and the fourth when
        /// it includes XnpCommands. For example, CombinedStatusLocalContactsXnpCommands gives
        /// (true, false, true, true).
        /// </summary>
        private static DsiStatus GetDsiStatus(ILantariaStateValue dsiStatus)
        {
            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.CombinedStatusDsiMasterReceivedStatus))
            {
                return new DsiStatus(true, true, false, false);
            }

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.CombinedStatusDsiMasterReceivedStatusLocalContacts))
            {
                return new DsiStatus(true, true, true, false);
            }

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.CombinedStatusDsiMasterReceivedStatusLocalContactsXnpCommands))
            {
                return new DsiStatus(true, true, true, true);
            }

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.CombinedStatusDsiMasterReceivedStatusXnpCommands))
            {
                return new DsiStatus(true, true, false, true);
            }

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.CombinedStatusLocalContacts))
            {
                return new DsiStatus(true, false, true, false);
            }

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.CombinedStatusLocalContactsXnpCommands))
            {
                return new DsiStatus(true, false, true, true);
            }

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.CombinedStatusXnpCommands))
            {
                return new DsiStatus(true, false, false, true);
            }

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.CombinedStatus))
            {
                return new DsiStatus(true, false, false, false);
            }

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.NotActive))
            {
                return new DsiStatus(false, false, false, false);
            }

            // Unknown returns the shared DsiStatus.Unknown value instead of a newly built
            // instance.
            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.Unknown))
            {
                return DsiStatus.Unknown;
            }

            // Any other value throws out of the callback. That aborts the remaining notifications
            // of the current batch and propagates into the provider that raised
            // LiveStatesReceived.
            throw new NotSupportedException();
        }
        #endregion
    }
}
