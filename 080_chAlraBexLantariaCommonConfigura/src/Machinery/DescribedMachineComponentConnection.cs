/*
 * DescribedMachineComponentConnection is a configuration node that records one link between two
 * described machine components. It stores the source component, the target component and the
 * descriptor slot used on each side. DescribedMachineComponent.ConnectMachineComponents creates
 * these objects and adds each one to the source's forward connections and the target's backward
 * connections. Persistence stores four fields, and the two descriptor entries pass an extra true
 * flag to ObjectDefinition. The instance factory uses the Guid constructor, and the parent
 * definition is the ConfigurationNode one. The node reports no children.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>   Machine component connection. </summary>
    public class DescribedMachineComponentConnection : ConfigurationNode
    {
        /// <summary>   Persistence definition. </summary>
        public static readonly Lantaria.Persistance.Definitions.PersistedElementDefinition<DescribedMachineComponentConnection> PersistanceDefinition =
            new Lantaria.Persistance.Definitions.PersistedElementDefinition<DescribedMachineComponentConnection>(
                "DescribedMachineComponentConnection",
                new Lantaria.Persistance.Definitions.ObjectDefinition<DescribedMachineComponentConnection, DescribedMachineComponent>(
                    "FromComponent",
                    n => n.FromComponent,
                    (n, v) => n.FromComponent = v),
                new Lantaria.Persistance.Definitions.ObjectDefinition<DescribedMachineComponentConnection, Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor>(
                    "FromCompConn",
                    n => n.FromComponentConnectionDescriptor,
                    (n, v) => n.FromComponentConnectionDescriptor = v,
                    true),
                new Lantaria.Persistance.Definitions.ObjectDefinition<DescribedMachineComponentConnection, DescribedMachineComponent>(
                    "ToComponent",
                    n => n.ToComponent,
                    (n, v) => n.ToComponent = v),
                new Lantaria.Persistance.Definitions.ObjectDefinition<DescribedMachineComponentConnection, Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor>(
                    "ToCompConn",
                    n => n.ToComponentConnectionDescriptor,
                    (n, v) => n.ToComponentConnectionDescriptor = v,
                    true),
                (id => new DescribedMachineComponentConnection(id)),
                parentDefinition: ConfigurationNode.PersistanceDefinition);

        /// <inheritdoc />
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>   Gets the from component. </summary>
        /// <value> The from component. </value>
        public DescribedMachineComponent FromComponent
        {
            // The component endpoints are stored under keys that match their persisted names,
            // "FromComponent" and "ToComponent".
            get { return GetValue<DescribedMachineComponent>("FromComponent"); }
            set { SetValue(value, "FromComponent"); }
        }

        /// <summary>   Gets the from component connection descriptor. </summary>
        /// <value> The from component connection descriptor. </value>
        public Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor FromComponentConnectionDescriptor
        {
            // The descriptor properties use the short keys "FromCompConn" and "ToCompConn", which
            // also serve as their persisted names. Getter and setter must keep the same key.
            get { return GetValue<Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor>("FromCompConn"); }
            set { SetValue(value, "FromCompConn"); }
        }

        /// <summary>   Gets the to component. </summary>
        /// <value> The to component. </value>
        public DescribedMachineComponent ToComponent
        {
            // DisconnectMachineComponents removes the connection from this component's backward
            // connections. If this is null when disconnecting, that step fails.
            get { return GetValue<DescribedMachineComponent>("ToComponent"); }
            set { SetValue(value, "ToComponent"); }
        }

        /// <summary>   Gets the to component connection descriptor. </summary>
        /// <value> The to component connection descriptor. </value>
        public Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor ToComponentConnectionDescriptor
        {
            // This is the slot on the target component. ConnectMachineComponents compares it
            // against existing backward connections to reject a second connection on the same
            // slot.
            get { return GetValue<Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor>("ToCompConn");}
            set { SetValue(value, "ToCompConn"); }
        }

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType=> ConfigurationNodeTypeProvider.DescribedMachineComponentConnection;

        /// <inheritdoc />
        public DescribedMachineComponentConnection(Guid id) : base(id) { }

        /// <inheritdoc />
        public DescribedMachineComponentConnection() { }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // The list is left unchanged, so the connected components are not listed again as
            // children of the connection.
            return;
        }
    }
}
