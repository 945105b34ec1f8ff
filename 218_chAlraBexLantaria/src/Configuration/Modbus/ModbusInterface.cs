using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public abstract class ModbusInterface : ConfigurationNode
    {
        public static readonly PersistedElementDefinition<ModbusInterface> PersistanceDefinition;

        public ModbusDevice Device => Parent as ModbusDevice;

        public override bool IsActive => Device.IsActive && Device.Mode == ModbusDeviceMode.Slave;

        protected ModbusInterface()
        {
        }

        protected ModbusInterface(Guid id) : base(id)
        {
        }

        public override bool AddChild(IConfigurationNode childObj)
        {
            return false;
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        static ModbusInterface()
        {
            PersistanceDefinition = new PersistedElementDefinition<ModbusInterface>("Interface",
                new IPropertyDefinition<ModbusInterface>[0],
                ConfigurationNode.PersistanceDefinition);
        }
    }
}
