/*
 * DescribedMachineComponent is a machine component built from a MachineComponentDescriptor. It
 * keeps three observable collections (backward connections, forward connections and point
 * locations) in the inherited value store, and each constructor creates them first through
 * Initialize. ConnectMachineComponents links two components by creating one
 * DescribedMachineComponentConnection and adding that same object to the source's forward list and
 * the target's backward list. DisconnectMachineComponents removes it from both lists. Setting the
 * descriptor fills in a blank Name from the descriptor, and the point locations are reported as
 * child nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>   Machine component. </summary>
    public class DescribedMachineComponent : MachineComponent
    {
        /// <summary>   Persistence definition. </summary>
        public static readonly Lantaria.Persistance.Definitions.PersistedElementDefinition<DescribedMachineComponent> PersistanceDefinition =
            new Lantaria.Persistance.Definitions.PersistedElementDefinition<DescribedMachineComponent>(
                "DescribedMachineComponent",
                new Lantaria.Persistance.Definitions.ObjectDefinition<DescribedMachineComponent,Common.Configuration.MachineComponents.MachineComponentDescriptor>(
                    "Descriptor",
                    n=> n.Descriptor,
                    (n,v)=>n.Descriptor=v),
                new Lantaria.Persistance.Definitions.CollectionDefinition<DescribedMachineComponent, DescribedMachineComponentConnection>(
                    "BackFwdConnections",
                    (n => n.BackwardConnections),
                    (n, v) => n.BackwardConnections.Add(v),
                    (n, v) => n.BackwardConnections.Remove(v)),
                new Lantaria.Persistance.Definitions.CollectionDefinition<DescribedMachineComponent, DescribedMachineComponentConnection>(
                    "FwdConnections",
                    (n => n.ForwardConnections),
                    (n, v) => n.ForwardConnections.Add(v),
                    (n, v) => n.ForwardConnections.Remove(v),
                    true),
                new Lantaria.Persistance.Definitions.CollectionDefinition<DescribedMachineComponent, MachineComponentPointLocation>(
                    "PointLocations",
                    (n => n.PointLocations),
                    (n, v) => n.PointLocations.Add(v),
                    (n, v) => n.PointLocations.Remove(v),
                    true),
                (id => new DescribedMachineComponent(id)),
                parentDefinition: MachineComponent.PersistanceDefinition);
        /// <inheritdoc />
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>   Gets the descriptor. </summary>
        /// <value> The descriptor. </value>
        public Common.Configuration.MachineComponents.MachineComponentDescriptor Descriptor
        {
            // The setter is protected, so from outside the descriptor is only set through the
            // constructor or by persistence through the definition above. Assigning it also
            // triggers the name update in HandleAfterNewValueSet.
            get { return GetValue<Common.Configuration.MachineComponents.MachineComponentDescriptor>("Descriptor"); }
            protected set { SetValue(value, "Descriptor"); }
        }

        /// <summary>   Gets the backward connections. </summary>
        /// <value> The backward connections. </value>
        public LantariaObservableCollection<DescribedMachineComponentConnection> BackwardConnections
        {
            // The store key here is "BackwardConnections", while the persisted name is
            // "BackFwdConnections". Persistence reaches the collection through the property
            // lambdas, so the two names are independent.
            get { return GetValue<LantariaObservableCollection<DescribedMachineComponentConnection>>("BackwardConnections"); }
            private set { SetValue(value, "BackwardConnections"); }
        }

        /// <summary>   Gets the forward connections. </summary>
        /// <value> The forward connections. </value>
        public LantariaObservableCollection<DescribedMachineComponentConnection> ForwardConnections
        {
            get { return GetValue<LantariaObservableCollection<DescribedMachineComponentConnection>>("ForwardConnections"); }
            private set { SetValue(value, "ForwardConnections"); }
        }

        /// <summary>   Gets the point locations. </summary>
        /// <value> The point locations. </value>
        public LantariaObservableCollection<MachineComponentPointLocation> PointLocations
        {
            get { return GetValue<LantariaObservableCollection<MachineComponentPointLocation>>("PointLocations"); }
            set { SetValue(value, "PointLocations"); }
        }

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType=> ConfigurationNodeTypeProvider.DescribedMachineComponent;

        /// <inheritdoc />
        public DescribedMachineComponent(Common.Configuration.MachineComponents.MachineComponentDescriptor descriptor)
        {
            // Initialize has to run before the loop below, because the loop adds to PointLocations
            // and that collection is created in Initialize.
            Initialize();

            Descriptor = descriptor;

            // Each processing location of the descriptor gets one point location. For example, a
            // descriptor with three processing locations starts with three entries in
            // PointLocations.
            foreach (var processingCapabilityDescriptor in Descriptor.ProcessingLocations)
                PointLocations.Add(new MachineComponentPointLocation(processingCapabilityDescriptor));
        }

        /// <inheritdoc />
        public DescribedMachineComponent(Guid id) : base(id) { Initialize(); }

        /// <inheritdoc />
        public DescribedMachineComponent() { Initialize(); }

        /// <summary>   Connects the machine components. </summary>
        /// <param name="fromComponent">                    From component. </param>
        /// <param name="fromComponentToConnectionDescriptor">    The descriptor for the from component to
        ///  connection. </param>
        /// <param name="toComponent">                      To component. </param>
        /// <param name="toComponentFromConnectionDescriptor"> The descriptor for the to component from
        ///  connection. </param>
        public static void ConnectMachineComponents(DescribedMachineComponent fromComponent, Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor fromComponentToConnectionDescriptor,
                                           DescribedMachineComponent toComponent, Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor toComponentFromConnectionDescriptor)
        {
            // SingleOrDefault returns null when no descriptor equals the given one, which is the
            // "not part of" case. If more than one descriptor is equal, it throws
            // InvalidOperationException instead.
            if (fromComponent.Descriptor.ForwardConnections.SingleOrDefault(d => d.Equals(fromComponentToConnectionDescriptor)) == null)
                throw new ArgumentException("Connection descriptor is not part of fromComponent");

            if (toComponent.Descriptor.BackwardConnections.SingleOrDefault(d => d.Equals(toComponentFromConnectionDescriptor)) == null)
                throw new ArgumentException("Connection descriptor is not part of toComponent");

            // A connection descriptor slot can carry at most one connection. If the source slot is
            // already used by an existing forward connection, the call fails before anything is
            // changed.
            if(fromComponent.ForwardConnections.Any(c=>fromComponentToConnectionDescriptor.Equals(c.FromComponentConnectionDescriptor)))
                throw new InvalidOperationException("Connection on fromComponent is already busy.");

            // This applies the same one-connection rule to the target's backward slot.
            if(toComponent.BackwardConnections.Any(c=>toComponentFromConnectionDescriptor.Equals(c.ToComponentConnectionDescriptor)))
                throw new InvalidOperationException("Connection on toComponent is already busy.");

            // One shared connection object holds both ends. DisconnectMachineComponents depends on
            // this to remove the same instance from both components.
            var connection = new DescribedMachineComponentConnection
                             {
                                 FromComponent = fromComponent,
                                 ToComponent = toComponent,
                                 FromComponentConnectionDescriptor = fromComponentToConnectionDescriptor,
                                 ToComponentConnectionDescriptor = toComponentFromConnectionDescriptor
                             };

            // The connection is added to both sides only after every check has passed. A rejected
            // call therefore leaves both components unchanged.
            fromComponent.ForwardConnections.Add(connection);
            toComponent.BackwardConnections.Add(connection);
        }

        /// <summary>   Disconnect machine components. </summary>
        /// <param name="connection">   Connection to disconnect. </param>
        public static void DisconnectMachineComponents(DescribedMachineComponentConnection connection)
        {
            if(connection==null)
                throw new ArgumentNullException(nameof(connection));

            // This relies on FromComponent and ToComponent being set on the connection, as
            // ConnectMachineComponents does.
            connection.FromComponent.ForwardConnections.Remove(connection);
            connection.ToComponent.BackwardConnections.Remove(connection);
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Point locations already in the list are skipped, so calling this on a list that is
            // already filled adds no duplicates. This overload does not call the base
            // implementation.
            foreach (var pointLocation in PointLocations.Where(pl => !children.Contains(pl)))
                children.Add(pointLocation);
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            base.GetChildren(children, view);

            // Point locations are added as children only in the Machinery view. The Contains
            // filter keeps out any that the base call already added.
            if (view.Equals(ConfigurationView.Machinery))
            {
                foreach (var pointLocation in PointLocations.Where(pl => !children.Contains(pl)))
                    children.Add(pointLocation);
            }
        }

        /// <inheritdoc />
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base handling runs first, and only a change of "Descriptor" triggers renaming
            // here.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // handle naming of machine component
            if (propertyName == "Descriptor")
            {
                UpdateNameIfRequired();
            }
        }

        /// <summary>
        /// Every constructor calls this, including the Guid constructor used by the persistence
        /// factory. As a result, the collection adders in the persistence definition always find an
        /// existing collection.
        /// </summary>
        private void Initialize()
        {
            BackwardConnections = new LantariaObservableCollection<DescribedMachineComponentConnection>();
            ForwardConnections = new LantariaObservableCollection<DescribedMachineComponentConnection>();
            PointLocations = new LantariaObservableCollection<MachineComponentPointLocation>();
        }

        private void UpdateNameIfRequired()
        {
            // A name that is already set is kept. Only a null, empty or whitespace Name is
            // replaced with the descriptor's name, and nothing happens while Descriptor is null.
            if (Descriptor != null && string.IsNullOrWhiteSpace(Name))
                Name = Descriptor.Name;
        }
    }
}
