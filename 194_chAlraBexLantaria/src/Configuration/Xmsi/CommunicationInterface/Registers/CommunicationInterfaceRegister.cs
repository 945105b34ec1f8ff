/*
 * Defines the abstract base for fieldbus register nodes, each identified by an integer
 * DestinationAddress. That address is persisted, copied when a register is cloned, and used to
 * build the register's display name. The static constructor registers a persistence definition
 * holding that one property, chained to ConfigurationNode's definition, and ElementDefinition
 * returns it. Registers report no children. Subclasses supply the configured item, the referenced
 * module and the real-time network check.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers
{
    public abstract class CommunicationInterfaceRegister : ConfigurationNode, ICommunicationInterfaceRegister
    {
        public static readonly PersistedElementDefinition<CommunicationInterfaceRegister> PersistanceDefinition;

        static CommunicationInterfaceRegister()
        {
            // nameof yields only the simple class name without its namespace, so that is the key
            // this definition is stored under.
            const string fullName = nameof(CommunicationInterfaceRegister);
            // Alongside its getter and setter, DestinationAddress is the only property this class
            // adds to the inherited persisted ones.
            var definition =
                new PersistedElementDefinition<CommunicationInterfaceRegister>(
                    fullName,
                    new IPropertyDefinition<CommunicationInterfaceRegister>[]
                    {
                        new ObjectDefinition<CommunicationInterfaceRegister, int>(
                            nameof(DestinationAddress),
                            register => register.DestinationAddress,
                            (register, destinationAddress) => register.DestinationAddress = destinationAddress,
                            true),
                    },
                    ConfigurationNode.PersistanceDefinition);

            PersistanceDefinition = definition;
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IConfigurationNode Parent
        {
            get => GetValue<IConfigurationNode>();
            set => SetValue(value);
        }

        public CommunicationInterfaceRegister Configuration { get; protected set; }

        public override string Name
        {
            // The name is always derived, so a register with DestinationAddress 5 gets the
            // FieldbusRegister_Name resource formatted with 5. The empty setter discards any
            // assigned name.
            get { return string.Format(Properties.Resources.FieldbusRegister_Name, this.DestinationAddress); }
            set { }
        }

        public int DestinationAddress { get; set; }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // A source of another node type is accepted here, and then only the fields copied by
            // the base call are taken.
            if (sourceNode is CommunicationInterfaceRegister sourceRegister)
            {
                DestinationAddress = sourceRegister.DestinationAddress;
            }
        }

        /// <summary>
        /// Registers are leaf nodes, so nothing is added to the list.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXmsiFieldbusRegister;

        public abstract object ConfigurationItem { get; }
        public abstract DmsModule ReferencedModule { get; }

        protected CommunicationInterfaceRegister()
        {
        }

        protected CommunicationInterfaceRegister(Guid id) : base(id)
        {
        }

        internal abstract bool IsUsedOnRealTimeNetwork(Lantaria.Configuration.Dms.IDmsScalarComponent scalarComponent);
    }
}
