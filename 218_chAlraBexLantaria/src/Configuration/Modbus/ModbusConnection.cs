/*
 * Base class for the connection node under a Modbus device. It is a leaf in the configuration
 * tree, and it counts as active only while its parent device is active and running as master. It
 * persists under the element name "Connection", chained to the base node's definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public abstract class ModbusConnection : ConfigurationNode
    {
        public static readonly PersistedElementDefinition<ModbusInterface> PersistanceDefinition;

        public ModbusDevice Device => Parent as ModbusDevice;
        /// <summary>
        /// Activity is gated by Master mode. A device in any other mode leaves its connection
        /// inactive even while the device itself is active.
        /// </summary>
        public override bool IsActive => Device.IsActive && Device.Mode == ModbusDeviceMode.Master;

        protected ModbusConnection()
        {
        }

        protected ModbusConnection(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Every child is refused, which keeps connections as leaves, and GetChildren
        /// correspondingly reports none.
        /// </summary>
        public override bool AddChild(IConfigurationNode childObj)
        {
            return false;
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        static ModbusConnection()
        {
            // The empty property array means this element adds no persisted properties beyond
            // those of the ConfigurationNode definition it chains to.
            PersistanceDefinition = new PersistedElementDefinition<ModbusInterface>("Connection", 
                new IPropertyDefinition<ModbusInterface>[0],
                ConfigurationNode.PersistanceDefinition);
        }
    }
}
