/*
 * Defines the abstract base for communication interface configuration nodes. It registers a
 * persistence definition that adds no properties of its own on top of ConfigurationNode's, and
 * exposes the owning DmsXmsiModule. Each subclass decides whether it is used on the real-time
 * network.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface
{
    public abstract partial class CommunicationInterface : ConfigurationNode
    {

        public static readonly PersistedElementDefinition<CommunicationInterface> PersistanceDefinition;

        static CommunicationInterface()
        {
            // The definition is keyed by the namespace-qualified type name, declares an empty
            // property array here, and is chained to ConfigurationNode's definition.
            PersistanceDefinition = new PersistedElementDefinition<CommunicationInterface>(
                typeof(CommunicationInterface).FullName,
                new IPropertyDefinition<CommunicationInterface>[0],
                ConfigurationNode.PersistanceDefinition);
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        [DependsOnProperty("Parent")]
        public DmsXmsiModule Module { get { return GetValue<DmsXmsiModule>("Module"); } }

        protected CommunicationInterface() { }
        protected CommunicationInterface(Guid id)
            : base(id)
        {
        }

        internal abstract bool IsUsedOnRealTimeNetwork(Lantaria.Configuration.Dms.IDmsScalarComponent scalarComponent);

    }
}
