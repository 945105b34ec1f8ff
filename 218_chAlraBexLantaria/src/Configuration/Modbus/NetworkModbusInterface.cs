using System;
using System.Net;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public class NetworkModbusInterface : ModbusInterface
    {
        public static readonly PersistedElementDefinition<NetworkModbusInterface> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.NetworkModbusInterface;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public int Port
        {
            get => GetValue<int>(nameof(Port));
            set => SetValue(value, nameof(Port));
        }

        public IPAddress Address
        {
            get => GetValue<IPAddress>(nameof(Address));
            set => SetValue(value, nameof(Address));
        }

        public ProtocolType UsedProtocol
        {
            get => GetValue<ProtocolType>(nameof(UsedProtocol));
            set => SetValue(value, nameof(UsedProtocol));
        }

        public NetworkModbusInterface()
        {
            Initialize();
        }

        public NetworkModbusInterface(Guid id) : base(id)
        {
            Initialize();
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is NetworkModbusInterface networkInterface)
            {
                IsDisabled = networkInterface.IsDisabled;
                Port = networkInterface.Port;
                Address = networkInterface.Address;
                UsedProtocol = networkInterface.UsedProtocol;
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            this.ValidateProperty(networkInterface => networkInterface.Address, ValidationResultLevel.ActivationError, nameof(Address), new NotNullValidator<NetworkModbusInterface, IPAddress>(), results);
            this.ValidateProperty(networkInterface => networkInterface.Port, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortOutOfRange, nameof(Port), new RangeValidator<NetworkModbusInterface, int>(0, true, ushort.MaxValue, true), results);
        }

        private void Initialize()
        {
            Address = IPAddress.Any;
            Port = 502;
            UsedProtocol = ProtocolType.Tcp;
        }

        static NetworkModbusInterface()
        {
            IPropertyDefinition<NetworkModbusInterface>[] propertyDefinitions =
            {
                new ObjectDefinition<NetworkModbusInterface, int>(nameof(Port), nI => nI.Port, (nI, port) => nI.Port = port, true),
                new ObjectDefinition<NetworkModbusInterface, IPAddress>(nameof(Address), nI => nI.Address, (nI, address) => nI.Address = address, true),
                new ObjectDefinition<NetworkModbusInterface, ProtocolType>(nameof(UsedProtocol), nI => nI.UsedProtocol, (nI, protocol) => nI.UsedProtocol = protocol, true)
            };

            PersistanceDefinition = new PersistedElementDefinition<NetworkModbusInterface>(nameof(NetworkModbusInterface), propertyDefinitions, nI => new NetworkModbusInterface(nI), ModbusInterface.PersistanceDefinition, null);
        }
    }
}
