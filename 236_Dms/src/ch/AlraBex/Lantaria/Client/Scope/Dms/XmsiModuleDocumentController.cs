using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.ComposedCommandEntity;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.States;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms
{
    public class XmsiModuleDocumentController : DocumentController<DmsXmsiModule>, IDsiStatusDocumentController, IDsiCommandsDocumentController
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmsiModuleDocumentController));
        private readonly CoreManager _coreManager = CoreManager.Instance;

        private readonly Dictionary<ILantariaStateEntityIdentifier, DmsLogicalFunction> _logicalFunctionsByStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, DmsLogicalFunction>();
        private readonly Dictionary<ILantariaStateEntityIdentifier, DmsRelay> _relaysByStateEntityIdentifier = new Dictionary<ILantariaStateEntityIdentifier, DmsRelay>();

        private readonly ILantariaStateEntityIdentifier? _deviceConnectionStateEntityIdentifier;

        private readonly Guid _liveStatesGroupId;
        private readonly ILantariaStateEntityIdentifier? _dsiStatusAlarmResetStateEntityIdentifier;
        private readonly ILantariaStateEntityIdentifier? _dsiStatusTripMultiplyStateEntityIdentifier;
        private readonly ILantariaStateEntityIdentifier? _dsiStatusAlarmBypassStateEntityIdentifier;
        private readonly ILantariaStateEntityIdentifier? _lockedStatusStateEntityIdentifier;

        private readonly DmsXmsiModule _module;

        #endregion

        #region Constructors

        public XmsiModuleDocumentController(DmsXmsiModule module) : base(module)
        {
            _module = module ?? throw new ArgumentNullException("module");

            if (_coreManager.DataInterface.IsStatesSupported)
            {
                _deviceConnectionStateEntityIdentifier = module.GetStateEntity(StatesDefinitionProvider.DeviceConnection.Definition.Id).Identifier;
                _dsiStatusAlarmResetStateEntityIdentifier = module.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmResetDefinition.Id).Identifier;
                _dsiStatusTripMultiplyStateEntityIdentifier = module.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id).Identifier;
                _dsiStatusAlarmBypassStateEntityIdentifier = module.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmBypassDefinition.Id).Identifier;
                _lockedStatusStateEntityIdentifier = module.GetStateEntity(DmsStatesDefinitionProvider.LockedStatus.Definition.Id).Identifier;

                if (_coreManager.DataInterface.StatesProvider != null)
                {
                    _liveStatesGroupId = _coreManager.DataInterface.StatesProvider.AddLiveGroup();
                    _coreManager.DataInterface.StatesProvider.LiveStatesReceived += OnLiveStateGroupCallback;

                    _coreManager.DataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId,
                        new ILantariaStateEntityIdentifier[]
                        {
                            _deviceConnectionStateEntityIdentifier,
                            _dsiStatusAlarmResetStateEntityIdentifier,
                            _dsiStatusTripMultiplyStateEntityIdentifier,
                            _dsiStatusAlarmBypassStateEntityIdentifier,
                            _lockedStatusStateEntityIdentifier
                        });

                    foreach (DmsLogicalFunction logicalFunction in module.LogicalFunctions)
                    {
                        ILantariaStateEntityIdentifier? identifier = logicalFunction.GetStateEntity(DmsStatesDefinitionProvider.LogicalFunctionStatus.Definition.Id).Identifier;
                        _coreManager.DataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId, new[] { identifier });
                        _logicalFunctionsByStateEntityIdentifier.Add(identifier, logicalFunction);
                    }

                    foreach (DmsRelay relay in module.Relays)
                    {
                        ILantariaStateEntityIdentifier? identifier = relay.GetStateEntity(DmsStatesDefinitionProvider.RelayStatus.Definition.Id).Identifier;
                        _coreManager.DataInterface.StatesProvider.AddLiveIdentifiers(_liveStatesGroupId, new[] { identifier });
                        _relaysByStateEntityIdentifier.Add(identifier, relay);
                    }
                }
                else
                {
                    _logger.Error("CoreManager.DataInterface.StatesProvider is not set");
                }
            }
        }

        #endregion

        #region Events

        public sealed override event EventHandler<IDocumentController, EventArgs<bool>>? ConnectionStateChanged;
        public event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>>? AlarmResetStatusChanged;
        public event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>>? TripMultiplyStatusChanged;
        public event EventHandler<IDsiStatusDocumentController, EventArgs<DsiStatus>>? AlarmBypassStatusChanged;
        public event EventHandler<IDsiStatusDocumentController, EventArgs<ILantariaStateValue>>? LockStatusChanged;
        public event EventHandler<IDocumentController, LogicalFunctionStateChangeEventArgs>? LogicalFunctionStatusChanged;
        public event EventHandler<IDocumentController, RelayStateChangeEventArgs>? RelayStatusChanged;
        public event EventHandler<IDocumentController, SensorBypassStateChangeEventArgs>? SensorBypassStatusChanged;

        #endregion

        #region Properties

        public override bool SupportsConnectionStateEvent => true;

        public override ch.AlraBex.Lantaria.Client.DataInterfaces.IDataInterface DataInterface => _coreManager.DataInterface;

        public override string ConnectionStatusText =>
            string.Format(Properties.Resources.XmsiModuleDocumentController_XmsiModuleConnectionStatus,
                string.IsNullOrEmpty(_module.SerialNumber) ? _module.HostNameOrAddress : _module.SerialNumber);

        #endregion

        #region Methods

        public override IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity> GetRequiredDataEntities()
        {
            return Enumerable.Empty<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>();
        }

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

        public void AlarmReset()
        {
            SendBooleanCommand(DmsCommandDefinitionsProvider.AlarmResetStatus, true);
        }

        public void EnableSensorBypass(byte channelId)
        {
            SendSensorBypassCommand(DmsCommandDefinitionsProvider.SensorBypassStatus, channelId, true);
        }

        public void DisableSensorBypass(byte channelId)
        {
            SendSensorBypassCommand(DmsCommandDefinitionsProvider.SensorBypassStatus, channelId, false);
        }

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
                _coreManager.DataInterface.StatesProvider.TryStopLiveGroup(_liveStatesGroupId);
            }
            else
            {
                _logger.Error("CoreManager.DataInterface.StatesProvider is not set");
            }
        }

        protected override void NotifyConnectionStateChanged(bool connected)
        {
            ConnectionStateChanged?.Invoke(this, new EventArgs<bool>(connected));
        }

        private void SendBooleanCommand(ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.CommandDefinition commandDefinition, bool value)
        {
            var booleanCommandEntity = ConfigurationNode.CommandEntities.FirstOrDefault(e => e.Definition == commandDefinition) as ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.BooleanCommandEntity;
            if (booleanCommandEntity == null)
            {
                throw new NotSupportedException("Cannot find the matching boolean command entity.");
            }

            _coreManager.DataInterface.CommandProvider.Send(booleanCommandEntity.CreateCommand(value));
        }

        private void SendSensorBypassCommand(ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.CommandDefinition commandDefinition, byte channelId, bool isActive)
        {
            var relayStatusCommandEntity = ConfigurationNode.CommandEntities.FirstOrDefault(e => e.Definition == commandDefinition) as ComposedCommandEntity;
            if (relayStatusCommandEntity == null)
            {
                throw new NotSupportedException("Cannot find the matching relay status command entity.");
            }

            _coreManager.DataInterface.CommandProvider.Send(relayStatusCommandEntity.CreateCommand(channelId, isActive));
        }

        private void OnLiveStateGroupCallback(object? sender, LiveStatesReceivedEventArgs args)
        {
            if (!_liveStatesGroupId.Equals(args.GroupId))
            {
                return;
            }

            foreach (StateItemNotification notification in args.StateItemNotifications)
            {
                ILantariaStateEntityIdentifier entityIdentifier = notification.Item.Identifier.EntityIdentifier;

                if (entityIdentifier.Equals(_deviceConnectionStateEntityIdentifier))
                {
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
                else if (_logicalFunctionsByStateEntityIdentifier.TryGetValue(entityIdentifier, out DmsLogicalFunction logicalFunction))
                {
                    LogicalFunctionStatusChanged?.Invoke(this, new LogicalFunctionStateChangeEventArgs(logicalFunction, Equals(notification.Item.StateValue, DmsStatesDefinitionProvider.LogicalFunctionStatus.Activated)));
                }
                else if (_relaysByStateEntityIdentifier.TryGetValue(entityIdentifier, out DmsRelay relay))
                {
                    var value = notification.Item.StateValue;
                    RelayStatusChanged?.Invoke(this, new RelayStateChangeEventArgs(relay, new RelayStatus(
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeNotLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.NotActivatedNdeLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.NotActivatedNdeNotLatched),
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.ActivatedNeLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.NotActivatedNdeLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.NotActivatedNeLatched),
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.ActivatedNdeNotLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.ActivatedNeLatched) ||
                        Equals(value, DmsStatesDefinitionProvider.RelayStatus.ActivatedNeNotLatched))));
                }
                else if (entityIdentifier.Equals(_lockedStatusStateEntityIdentifier))
                {
                    LockStatusChanged?.Invoke(this, new EventArgs<ILantariaStateValue>(notification.Item.StateValue));
                }
            }
        }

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

            if (dsiStatus.Equals(DmsStatesDefinitionProvider.DsiStatus.Unknown))
            {
                return DsiStatus.Unknown;
            }

            throw new NotSupportedException();
        }

        #endregion
    }
}
