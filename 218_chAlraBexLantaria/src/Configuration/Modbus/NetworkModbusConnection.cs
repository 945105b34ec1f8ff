using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public class NetworkModbusConnection : ModbusConnection
    {
        private static readonly TimeSpan _minimumReadWriteTimeout = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan _maximumReadWriteTimeout = TimeSpan.FromSeconds(120);

        public static readonly PersistedElementDefinition<NetworkModbusConnection> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.NetworkModbusConnection;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public NetworkModbusConnectionInfo PrimaryConnectionInfo
        {
            get => GetValue<NetworkModbusConnectionInfo>(nameof(PrimaryConnectionInfo));
            set => SetValue(value, nameof(PrimaryConnectionInfo));
        }

        public NetworkModbusConnectionInfo FallbackConnectionInfo
        {
            get => GetValue<NetworkModbusConnectionInfo>(nameof(FallbackConnectionInfo));
            set => SetValue(value, nameof(FallbackConnectionInfo));
        }

        public TimeSpan ReadWriteTimeout
        {
            get => GetValue<TimeSpan>(nameof(ReadWriteTimeout));
            set => SetValue(value, nameof(ReadWriteTimeout));
        }

        public NetworkModbusConnection()
        {
            Initialize();
        }

        public NetworkModbusConnection(Guid id) : base(id)
        {
            Initialize();
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            if (PrimaryConnectionInfo != null)
            {
                children.Add(PrimaryConnectionInfo);
            }

            if (FallbackConnectionInfo != null)
            {
                children.Add(FallbackConnectionInfo);
            }
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is NetworkModbusConnection source)
            {
                IsDisabled = source.IsDisabled;
                ReadWriteTimeout = source.ReadWriteTimeout;
                PrimaryConnectionInfo = cloneManager.GetClone(source.PrimaryConnectionInfo);
                FallbackConnectionInfo = cloneManager.GetClone(source.FallbackConnectionInfo);
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            this.ValidateProperty(connection => connection.ReadWriteTimeout, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.ReadWriteTimeoutRateOutOfRange, nameof(ReadWriteTimeout),
                new RangeValidator<NetworkModbusConnection, TimeSpan>(_minimumReadWriteTimeout, true, _maximumReadWriteTimeout, true), results);
        }

        private void Initialize()
        {
            ReadWriteTimeout = TimeSpan.FromSeconds(15);
            PrimaryConnectionInfo = new NetworkModbusConnectionInfo();
            FallbackConnectionInfo = new NetworkModbusConnectionInfo { IsDisabled = true };
        }

        static NetworkModbusConnection()
        {
            IPropertyDefinition<NetworkModbusConnection>[] propertyDefinitions =
            {
                new ObjectDefinition<NetworkModbusConnection, NetworkModbusConnectionInfo>(nameof(PrimaryConnectionInfo), nC => nC.PrimaryConnectionInfo, (nC, info) => nC.PrimaryConnectionInfo = info, true),
                new ObjectDefinition<NetworkModbusConnection, NetworkModbusConnectionInfo>(nameof(FallbackConnectionInfo), nC => nC.FallbackConnectionInfo, (nC, info) => nC.FallbackConnectionInfo = info, true),
                new ObjectDefinition<NetworkModbusConnection, TimeSpan>(nameof(ReadWriteTimeout), nC => nC.ReadWriteTimeout, (nC, timeout) => nC.ReadWriteTimeout = timeout, true)
            };

            PersistanceDefinition = new PersistedElementDefinition<NetworkModbusConnection>(nameof(NetworkModbusConnection), propertyDefinitions, nC => new NetworkModbusConnection(nC), ModbusConnection.PersistanceDefinition, null);
        }
    }
}
